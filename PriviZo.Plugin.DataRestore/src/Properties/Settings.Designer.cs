namespace PriviZo.Plugin.Properties {

    /// <summary>
    /// The backup plug-in's settings: the address of the backup site's SOAP service, which the
    /// host's configuration can set.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://backup.example/service/ResBackupService.asmx")]
        public string DataRestore_webBackup_ResBackupService {
            get {
                return ((string)(this["DataRestore_webBackup_ResBackupService"]));
            }
        }
    }
}
