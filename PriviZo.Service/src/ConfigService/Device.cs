/*
 * Describes one device entry: a lowercased name, a path, a CurrentDeviceConfig string and a keyed
 * collection of DeviceConfigInfo elements. DeviceCollection lists these entries as Device
 * elements.
 */
using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    public class Device : ConfigElementBase
    {
        public Device(){}

        public Device(string name): base(name){}

        /// <summary>
        /// The base constructor lowercases the name, while the path and current configuration are
        /// stored as given.
        /// </summary>
        public Device(string name, string path, string deviceconfig)
            :base(name)
        {
            this.Path = path;
            this.CurrentDeviceConfig = deviceconfig;
        }

        [ConfigurationProperty("Path")]
        public string Path
        {
            get { return (string)this["Path"]; }
            set { this["Path"] = value; }
        }

        [ConfigurationProperty("CurrentDeviceConfig")]
        public string CurrentDeviceConfig
        {
            get { return (string)this["CurrentDeviceConfig"]; }
            set { this["CurrentDeviceConfig"] = value; }
        }

        [ConfigurationProperty("DeviceConfigInfos")]
        public DeviceConfigInfoCollection DeviceConfigInfos
        {
            get { return (DeviceConfigInfoCollection)this["DeviceConfigInfos"]; }
            set { this["DeviceConfigInfos"] = value; }
        }
    }

    /// <summary>
    /// Keys are lowercased names, so two devices whose names differ only in case share one key.
    /// </summary>
    public class DeviceCollection : ConfigElementCollectionBase<Device>
    {
        public DeviceCollection()
        {
            this.AddElementName = "Device";
        }
    }
}
