/*
 * Pairs a lowercased name with a path, and the collection lists these pairs as DeviceConfigInfo
 * elements keyed by that name.
 */
using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    public class DeviceConfigInfo : ConfigElementBase
    {
        public DeviceConfigInfo(){}

        public DeviceConfigInfo(string name): base(name){}

        /// <summary>
        /// Only the name is lowercased; the path is kept as given.
        /// </summary>
        public DeviceConfigInfo(string name, string path)
            :base(name)
        {
            this.Path = path;
        }

        [ConfigurationProperty("Path")]
        public string Path
        {
            get { return (string)this["Path"]; }
            set { this["Path"] = value; }
        }
    }

    public class DeviceConfigInfoCollection:ConfigElementCollectionBase<DeviceConfigInfo>
    {
        public DeviceConfigInfoCollection()
        {
            this.AddElementName = "DeviceConfigInfo";
        }
    }
}
