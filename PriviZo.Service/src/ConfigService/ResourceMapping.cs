/*
 * Holds the key/value element and the collection that store a skin's resource mappings in the
 * configuration file. The reader builds each "Resource" child through CreateNewElement and adds it
 * through the overridden BaseAdd. The typed indexer, IndexOf, Add, RemoveAt, Remove and Clear wrap
 * the base collection's protected members. Because the collection type is AddRemoveClearMap, add,
 * remove and clear directives in the file are applied in the order they appear.
 */
using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    /// <summary>
    /// A key/value pair read from a "Resource" element under a skin.
    /// </summary>
    public class ResourceMapping : ConfigurationElement
    {
        public ResourceMapping(){}

        public ResourceMapping(string key)
            : this()
        {
            this.Key = key;
        }

        public ResourceMapping(string key, string value)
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
            get { return (string)this["Value"]; }
            set { this["Value"] = value; }
        }
    }

    public partial class ResourceMappingCollection : ConfigurationElementCollection
    {
        public ResourceMappingCollection()
        {
            // Only child elements named "Resource" are read as additions to this collection.
            this.AddElementName = "Resource";
        }

        protected override ConfigurationElement CreateNewElement()
        {
            // Returns an empty mapping for the configuration reader to fill from the element's
            // attributes.
            return new ResourceMapping();
        }

        /// <summary>
        /// Passing false means a duplicate key replaces the earlier mapping instead of throwing.
        /// </summary>
        protected override void BaseAdd(ConfigurationElement element)
        {
            this.BaseAdd(element, false);
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
        }

        /// <summary>
        /// Hides the base indexer so callers get a typed mapping without casting.
        /// </summary>
        public new ResourceMapping this[int index]
        {
            get { return (ResourceMapping)this.BaseGet(index); }
        }

        public int IndexOf(ResourceMapping element)
        {
            return this.BaseIndexOf(element);
        }

        public void Add(ResourceMapping element)
        {
            // Goes through the override above, so adding a mapping whose key already exists
            // replaces the earlier one.
            this.BaseAdd(element);
        }

        public void RemoveAt(int index)
        {
            this.BaseRemoveAt(index);
        }

        public void Remove(string key)
        {
            // The key is lowercased, so removal only matches keys stored in lowercase.
            this.BaseRemove(key.ToLower());
        }

        public void Clear()
        {
            this.BaseClear();
        }
    }
}
