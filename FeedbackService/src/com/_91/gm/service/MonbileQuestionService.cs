namespace FeedbackService.com._91.gm.service {
    using System.ComponentModel;
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Client of the question SOAP service (document/literal, namespace http://tempuri.org/). Its
    /// address comes from the application settings, as generated proxies read it.
    /// </summary>
    [WebServiceBinding(Name = "MonbileQuestionServiceSoap", Namespace = "http://tempuri.org/")]
    [DesignerCategory("code")]
    public class MonbileQuestionService : SoapHttpClientProtocol {

        public MonbileQuestionService() {
            // The address is read from the settings each time a client is built, so pointing at
            // another server needs only the setting changed.
            this.Url = global::FeedbackService.Properties.Settings.Default.FeedbackService_com_91_gm_service_MonbileQuestionService;
        }

        /// <summary>
        /// The action, namespaces, literal use and wrapped style must match the service's contract.
        /// In wrapped document/literal each parameter name becomes an element name, so renaming a
        /// parameter changes the request the server sees.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/MobileQuestionAdd_91ZS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int MobileQuestionAdd_91ZS(int itemCode, string itemName, string addAccount, string phoneModelName, string softVersion, string phoneVersion, string linkman, string linkTelNo, string linkEmail, string remark, string ip, string sign) {
            // Invoke maps the array to the method's parameters by position, so this order must
            // stay the same as the signature. A SOAP fault from the server comes back as an
            // exception here, not as a result.
            object[] results = this.Invoke("MobileQuestionAdd_91ZS", new object[] { itemCode, itemName, addAccount, phoneModelName, softVersion, phoneVersion, linkman, linkTelNo, linkEmail, remark, ip, sign });
            // The first result is the return value, unboxed to int.
            return ((int)(results[0]));
        }
    }

    /// <summary>
    /// Each of these args classes holds the raw results of one call. Result reads the first
    /// element.
    /// </summary>
    public class MobileQuestionAddCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal MobileQuestionAddCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public int Result {
            get {
                // If the call failed or was cancelled, this throws before the results are read, so
                // Result never returns a value from a failed call.
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public class MobileQuestionAdd_91ZSCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal MobileQuestionAdd_91ZSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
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

    public class MobileQuestionAddV2CompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal MobileQuestionAddV2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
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

    public class MobileQuestionAddByIdentityCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal MobileQuestionAddByIdentityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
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

    public class NewMobileQuestionAddCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal NewMobileQuestionAddCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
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

    public class FindQuestionProcessDetailsInfosCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal FindQuestionProcessDetailsInfosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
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

    public class FindQuestionProcessDetailsInfosByIdentityCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal FindQuestionProcessDetailsInfosByIdentityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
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
