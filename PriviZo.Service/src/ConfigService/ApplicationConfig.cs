/*
 * Defines the application-wide configuration section: runtime assembly-binding settings, the
 * device list, the current and default language, the language packs and attached key/value
 * sections.
 */
using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    public class ApplicationConfig : ConfigurationSection
    {
        public ApplicationConfig()
        {}

        [ConfigurationProperty("Runtime")]
        public Runtime Runtime
        {
            get { return (Runtime)this["Runtime"]; }
            set { this["Runtime"] = value; }
        }

        /// <summary>
        /// Devices, LangPacks and AttachSections have no setters, so they change only through their
        /// own collection methods.
        /// </summary>
        [ConfigurationProperty("Devices")]
        public DeviceCollection Devices
        {
            get { return (DeviceCollection)this["Devices"]; }
        }

        [ConfigurationProperty("Language")]
        public Language Language
        {
            get { return (Language)this["Language"]; }
            set { this["Language"] = value; }
        }

        [ConfigurationProperty("LangPacks")]
        public LangPackCollection LangPacks
        {
            get { return (LangPackCollection)this["LangPacks"]; }
        }

        [ConfigurationProperty("AttachSections")]
        public AttachSectionCollection AttachSections
        {
            get { return (AttachSectionCollection)this["AttachSections"]; }
        }
    }

}
