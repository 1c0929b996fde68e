/*
 * Describes a skin as a name, a path and a collection of resource mappings.
 */
using System.Configuration;

namespace PriviZo.Service.ConfigService
{
    public class Skin : ConfigElementBase
    {
        public Skin(){}

        /// <summary>
        /// The base constructor lowercases the name; ResourceMappings has no setter, so it changes
        /// only in place.
        /// </summary>
        public Skin(string name, string path)
            : base(name)
        {
            this.Path = path;
        }

        [ConfigurationProperty("Path")]
        public string Path
        {
            get { return (string)this["Path"]; }
            set { this["Path"] = value; }
        }
        [ConfigurationProperty("ResourceMappings")]
        public ResourceMappingCollection ResourceMappings
        {
            get { return (ResourceMappingCollection)this["ResourceMappings"]; }
        }
    }
}
