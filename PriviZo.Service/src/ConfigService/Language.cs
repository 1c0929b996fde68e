/*
 * Holds the current and default language names, and each falls back to "zh-CN" when its attribute
 * is absent.
 */
using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    public class Language : ConfigurationElement
    {
        public Language(){}

        /// <summary>
        /// Sets only Current, so Default keeps its declared default value.
        /// </summary>
        public Language(string current) 
        {
            this.Current = current;
        }

        /// <summary>
        /// Sets both values without checking either string.
        /// </summary>
        public Language(string current , string defaultVaue)
        {
            this.Current = current;
            this.Default = defaultVaue;
        }

        [ConfigurationProperty("Current", DefaultValue = "zh-CN")]
        public string Current
        {
            get { return (string)this["Current"]; }
            set { this["Current"] = value; }
        }

        [ConfigurationProperty("Default", DefaultValue = "zh-CN")]
        public string Default
        {
            get { return (string)this["Default"]; }
            set { this["Default"] = value; }
        }
    }
}
