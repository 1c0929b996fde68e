/*
 * Describes a plugin: a lowercased name, a path and a keyed collection of entry points, each with
 * an icon, container, event handler name and index. Construction links the entry-point collection
 * back to its plugin through a plain field, which is not written to the configuration file.
 */
using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    public class PluginElement : ConfigElementBase
    {
        /// <summary>
        /// Chains through the name constructor with an empty name, so elements created by
        /// CreateNewElement also get the collection back-reference.
        /// </summary>
        public PluginElement()
            : this(string.Empty)
        { }

        public PluginElement(string name)
            : base(name)
        { 
            this.EntryPoints.Plugin = this;
        }

        public PluginElement(string name, string path)
            :this(name)
        {
            this.Path = path;
        }

        [ConfigurationProperty("Path")]
        public string Path
        {
            get { return (string)this["Path"]; }
            set { this["Path"] = value; }
        }

        /// <summary>
        /// Assigning a new collection here does not set that collection's Plugin reference.
        /// </summary>
        [ConfigurationProperty("EntryPoints")]
        public EntryPointCollection EntryPoints
        {
            get { return (EntryPointCollection)this["EntryPoints"]; }
            set { this["EntryPoints"] = value; }
        }
    }

    public class EntryPointCollection : ConfigElementCollectionBase<EntryPoint>
    {
        private PluginElement plugin;
        public EntryPointCollection()
        {
            this.AddElementName = "EntryPoint";
        }

        public PluginElement Plugin
        {
            get { return this.plugin; }
            set { this.plugin = value; }
        }
    }

    public class EntryPoint : ConfigElementBase
    {
        private PluginElement plugin;

        public EntryPoint(){}

        public EntryPoint(string name)
            :base(name)
        {}

        public EntryPoint(string name, string container)
            :base(name)
        {
            this.Container = container;
        }

        /// <summary>
        /// This is a plain field outside the configuration properties, so it is neither read from
        /// nor saved to the configuration file.
        /// </summary>
        public PluginElement PrentPlugin
        {
            get { return this.plugin; }
            set { this.plugin = value; }
        }

        [ConfigurationProperty("Icon")]
        public string Icon
        {
            get { return (string)this["Icon"]; }
            set { this["Icon"] = value; }
        }

        [ConfigurationProperty("Container")]
        public string Container
        {
            get { return (string)this["Container"]; }
            set { this["Container"] = value; }
        }

        /// <summary>
        /// Falls back to "default" when the attribute is absent; Index below is kept as text, not a
        /// number.
        /// </summary>
        [ConfigurationProperty("Eventhandler", DefaultValue = "default")]
        public string Eventhandler
        {
            get { return (string)this["Eventhandler"]; }
            set { this["Eventhandler"] = value; }
        }

        [ConfigurationProperty("Index")]
        public string Index
        {
            get { return (string)this["Index"]; }
            set { this["Index"] = value; }
        }
    }
}
