/*
 * Represents one key/value entry of an AttachSections collection, with constructors that set the
 * key alone or the key and value together.
 */
using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    public partial class AttachSection : ConfigurationElement
    {
        public AttachSection(){}

        public AttachSection(string key)
            : this()
        {
            this.Key = key;
        }

        public AttachSection(string key, string value)
            : this()
        {
            this.Key = key;
            this.Value = value;
        }

        [ConfigurationProperty("Key")]
        public string Key
        {
            get { return (string)this["Key"]; }
            set { this["Key"] = value; }
        }

        [ConfigurationProperty("Value")]
        public string Value
        {
            // Reads go through GetValue instead of returning the stored Value attribute directly,
            // while the setter writes that attribute unchanged.
            get
            {
                return this.GetValue();
            }
            set { this["Value"] = value; }
        }
    }
}
