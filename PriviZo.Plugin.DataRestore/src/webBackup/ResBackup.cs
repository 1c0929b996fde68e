namespace PriviZo.Plugin.webBackup {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ResBackupServiceSoap", Namespace="http://backup.example/service")]
    public class ResBackupService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ExistNeedBackupOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExistCanBackupOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExistSuccessBackupOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public ResBackupService() {
            this.Url = global::PriviZo.Plugin.Properties.Settings.Default.DataRestore_webBackup_ResBackupService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ExistNeedBackupCompletedEventHandler ExistNeedBackupCompleted;
        
        /// <remarks/>
        public event ExistCanBackupCompletedEventHandler ExistCanBackupCompleted;
        
        /// <remarks/>
        public event ExistSuccessBackupCompletedEventHandler ExistSuccessBackupCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://backup.example/service/ExistNeedBackup", RequestNamespace="http://backup.example/service", ResponseNamespace="http://backup.example/service", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ExistNeedBackup(string imei) {
            object[] results = this.Invoke("ExistNeedBackup", new object[] {
                        imei});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ExistNeedBackupAsync(string imei) {
            this.ExistNeedBackupAsync(imei, null);
        }
        
        /// <remarks/>
        public void ExistNeedBackupAsync(string imei, object userState) {
            if ((this.ExistNeedBackupOperationCompleted == null)) {
                this.ExistNeedBackupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExistNeedBackupOperationCompleted);
            }
            this.InvokeAsync("ExistNeedBackup", new object[] {
                        imei}, this.ExistNeedBackupOperationCompleted, userState);
        }
        
        private void OnExistNeedBackupOperationCompleted(object arg) {
            if ((this.ExistNeedBackupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExistNeedBackupCompleted(this, new ExistNeedBackupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://backup.example/service/ExistCanBackup", RequestNamespace="http://backup.example/service", ResponseNamespace="http://backup.example/service", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ExistCanBackup(string imei) {
            object[] results = this.Invoke("ExistCanBackup", new object[] {
                        imei});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ExistCanBackupAsync(string imei) {
            this.ExistCanBackupAsync(imei, null);
        }
        
        /// <remarks/>
        public void ExistCanBackupAsync(string imei, object userState) {
            if ((this.ExistCanBackupOperationCompleted == null)) {
                this.ExistCanBackupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExistCanBackupOperationCompleted);
            }
            this.InvokeAsync("ExistCanBackup", new object[] {
                        imei}, this.ExistCanBackupOperationCompleted, userState);
        }
        
        private void OnExistCanBackupOperationCompleted(object arg) {
            if ((this.ExistCanBackupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExistCanBackupCompleted(this, new ExistCanBackupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://backup.example/service/ExistSuccessBackup", RequestNamespace="http://backup.example/service", ResponseNamespace="http://backup.example/service", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ExistSuccessBackup(string filePath) {
            object[] results = this.Invoke("ExistSuccessBackup", new object[] {
                        filePath});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ExistSuccessBackupAsync(string filePath) {
            this.ExistSuccessBackupAsync(filePath, null);
        }
        
        /// <remarks/>
        public void ExistSuccessBackupAsync(string filePath, object userState) {
            if ((this.ExistSuccessBackupOperationCompleted == null)) {
                this.ExistSuccessBackupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExistSuccessBackupOperationCompleted);
            }
            this.InvokeAsync("ExistSuccessBackup", new object[] {
                        filePath}, this.ExistSuccessBackupOperationCompleted, userState);
        }
        
        private void OnExistSuccessBackupOperationCompleted(object arg) {
            if ((this.ExistSuccessBackupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExistSuccessBackupCompleted(this, new ExistSuccessBackupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ExistNeedBackupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ExistNeedBackupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ExistCanBackupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ExistCanBackupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ExistSuccessBackupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ExistSuccessBackupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
