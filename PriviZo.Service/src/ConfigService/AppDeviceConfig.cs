/*
 * Defines a configuration section for a device's settings: a For string, one Skin element, a keyed
 * Plugin collection and a collection of attached key/value sections. AttachSections has only a
 * getter, so callers change it in place through its Add, Remove and Clear methods.
 */
using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    public class AppDeviceConfig : ConfigurationSection
    {
        public AppDeviceConfig(){}

        [ConfigurationProperty("For")]
        public string For
        {
            get { return (string)this["For"]; }
            set { this["For"] = value; }
        }

        [ConfigurationProperty("Skin")]
        public Skin Skin
        {
            get { return (Skin)this["Skin"]; }
            set { this["Skin"] = value; }
        }

        [ConfigurationProperty("Plugins")]
        public PluginCollection Plugins
        {
            get { return (PluginCollection)this["Plugins"]; }
            set { this["Plugins"] = value; }
        }

        [ConfigurationProperty("AttachSections")]
        public AttachSectionCollection AttachSections
        {
            get { return (AttachSectionCollection)this["AttachSections"]; }
        }
    }

    /// <summary>
    /// Plugin entries appear as Plugin elements, and the generic base keys them by lowercased Name.
    /// </summary>
    public class PluginCollection : ConfigElementCollectionBase<PluginElement>
    {
        public PluginCollection()
        {
            this.AddElementName = "Plugin";
        }
    }

    public partial class AttachSectionCollection : ConfigurationElementCollection
    {
        public AttachSectionCollection()
        {
            this.AddElementName = "Section";
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new AttachSection();
        }

        /// <summary>
        /// Passing false means that adding an element whose key already exists does not throw.
        /// </summary>
        protected override void BaseAdd(ConfigurationElement element)
        {
            this.BaseAdd(element, false);
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
        }

        public new AttachSection this[int index]
        {
            get { return (AttachSection)this.BaseGet(index); }
        }

        public int IndexOf(AttachSection element)
        {
            return this.BaseIndexOf(element);
        }

        public void Add(AttachSection element)
        {
            this.BaseAdd(element);
        }

        public void RemoveAt(int index)
        {
            this.BaseRemoveAt(index);
        }

        /// <summary>
        /// The key is lowercased before lookup, so removal finds only an element stored under the
        /// lowercased string; for example, Remove("Theme") looks for "theme".
        /// </summary>
        public void Remove(string key)
        {
            this.BaseRemove(key.ToLower());
        }

        public void Clear()
        {
            this.BaseClear();
        }
    }
}
