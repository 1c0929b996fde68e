namespace FeedbackService.com._91.sj.space {
    using System.ComponentModel;
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Client of the space SOAP service (document/literal, namespace http://tempuri.org/). Its
    /// address comes from the application settings, as generated proxies read it.
    /// </summary>
    [WebServiceBinding(Name = "PhoneServiceSoap", Namespace = "http://tempuri.org/")]
    [DesignerCategory("code")]
    public class PhoneService : SoapHttpClientProtocol {

        /// <summary>
        /// The address comes from the settings for each new client. Every method below posts to
        /// that one address.
        /// </summary>
        public PhoneService() {
            this.Url = global::FeedbackService.Properties.Settings.Default.FeedbackService_com_91_sj_space_PhoneService;
        }

        [SoapDocumentMethod("http://tempuri.org/CheckLogin", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckLogin() {
            // A method without parameters still sends an empty wrapper element, so the array is
            // empty, not null.
            object[] results = this.Invoke("CheckLogin", new object[] {  });
            return ((bool)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/AddPic", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddPic(DataSet ds) {
            // The DataSet is serialized as XML into the request. Whatever the server reads from it
            // has to be in the tables and columns sent.
            object[] results = this.Invoke("AddPic", new object[] { ds });
            return ((int)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/AddPicAlbum", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddPicAlbum(string albumName, int accessType) {
            // The order here is albumName, then accessType, and must stay in step with the
            // signature.
            object[] results = this.Invoke("AddPicAlbum", new object[] { albumName, accessType });
            return ((int)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/LoadPicAlbum", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet LoadPicAlbum() {
            object[] results = this.Invoke("LoadPicAlbum", new object[] {  });
            return ((DataSet)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/AddMusicHistory", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddMusicHistory(string imei, DataSet ds) {
            // The imei goes first, then the DataSet, matching the parameter order.
            object[] results = this.Invoke("AddMusicHistory", new object[] { imei, ds });
            return ((int)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/AddBookReadHistory", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddBookReadHistory(string imei, DataSet ds) {
            object[] results = this.Invoke("AddBookReadHistory", new object[] { imei, ds });
            return ((int)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/AddDownNovelHistory", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void AddDownNovelHistory(long bookId) {
            // This action has no return value, so the results are ignored. A SOAP fault is still
            // thrown as an exception.
            this.Invoke("AddDownNovelHistory", new object[] { bookId });
        }

        [SoapDocumentMethod("http://tempuri.org/AddDownMusicHistory", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void AddDownMusicHistory(string songname, string singername, string albumname) {
            // Song, singer and album are sent in that order. Swapping them in a caller is not
            // caught, because all three are strings.
            this.Invoke("AddDownMusicHistory", new object[] { songname, singername, albumname });
        }

        [SoapDocumentMethod("http://tempuri.org/GetCalendarData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetCalendarData() {
            object[] results = this.Invoke("GetCalendarData", new object[] {  });
            return ((DataSet)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/ExportMyCalDatas", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet ExportMyCalDatas() {
            object[] results = this.Invoke("ExportMyCalDatas", new object[] {  });
            return ((DataSet)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/ExportSpecifyCalDatas", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet ExportSpecifyCalDatas(System.DateTime dt1, System.DateTime dt2, int calendarId, string key) {
            // Both dates travel as XML dateTime values. dt1 and dt2 are passed in their order,
            // with no check here that dt1 comes before dt2.
            object[] results = this.Invoke("ExportSpecifyCalDatas", new object[] { dt1, dt2, calendarId, key });
            return ((DataSet)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/ImportMyCalDatas", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ImportMyCalDatas(DataSet ds) {
            // The bool result is the server's answer about the import. A fault arrives as an
            // exception instead.
            object[] results = this.Invoke("ImportMyCalDatas", new object[] { ds });
            return ((bool)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/ImportOneWord", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int ImportOneWord(DataSet ds) {
            object[] results = this.Invoke("ImportOneWord", new object[] { ds });
            return ((int)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/ExportOneWord", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet ExportOneWord(string key) {
            object[] results = this.Invoke("ExportOneWord", new object[] { key });
            return ((DataSet)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/InviteStatic", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int InviteStatic(int num, string key) {
            // num and key are sent as they are. No range check is made on num here.
            object[] results = this.Invoke("InviteStatic", new object[] { num, key });
            return ((int)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/GetBookDownloadAddress", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetBookDownloadAddress(string bookids) {
            // bookids is sent as one string. Any splitting of it into ids is left to the server.
            object[] results = this.Invoke("GetBookDownloadAddress", new object[] { bookids });
            return ((DataSet)(results[0]));
        }
    }

    /// <summary>
    /// These args classes all follow one pattern. They keep the raw results, and Result throws the
    /// stored error, or reports cancellation, before it reads element zero.
    /// </summary>
    public class CheckLoginCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal CheckLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public bool Result {
            get {
                // Reading Result after a failed or cancelled call throws here instead of touching
                // results, which may not hold a value.
                this.RaiseExceptionIfNecessary();
                // The first element is unboxed to bool, the same type as the synchronous method
                // returns.
                return ((bool)(this.results[0]));
            }
        }
    }

    public class AddPicCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal AddPicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public class AddPicAlbumCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal AddPicAlbumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public class LoadPicAlbumCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal LoadPicAlbumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// For DataSet results, the object returned is whatever the deserializer built from the
        /// response. It can be null if the response carried none.
        /// </summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    public class AddMusicHistoryCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal AddMusicHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public class AddBookReadHistoryCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal AddBookReadHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public class GetCalendarDataCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetCalendarDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    public class ExportMyCalDatasCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal ExportMyCalDatasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    public class ExportSpecifyCalDatasCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal ExportSpecifyCalDatasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    public class ImportMyCalDatasCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal ImportMyCalDatasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public class ImportOneWordCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal ImportOneWordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public class ExportOneWordCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal ExportOneWordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    public class InviteStaticCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal InviteStaticCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public class GetBookDownloadAddressCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetBookDownloadAddressCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }
}
