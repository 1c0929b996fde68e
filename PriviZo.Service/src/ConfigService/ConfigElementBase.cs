/*
 * Base for configuration elements identified by a Name attribute.
 */
using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    public class ConfigElementBase:ConfigurationElement
    {
        public ConfigElementBase(){}

        /// <summary>
        /// Lowercases the name, so a null name throws here; the Name setter keeps whatever case it
        /// is given.
        /// </summary>
        public ConfigElementBase(string name):this()
        {
            this.Name = name.ToLower();
        }

        [ConfigurationProperty("Name")]
        public string Name 
        {
            get { return (string)this["Name"]; }
            set { this["Name"] = value; } 
        }
    }
}
