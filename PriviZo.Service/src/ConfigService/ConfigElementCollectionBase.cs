/*
 * Generic keyed collection of ConfigElementBase elements that creates new T instances while the
 * configuration is read and keys each one by its lowercased Name. Lookups and removals by string
 * lowercase their argument the same way, so names that differ only in case refer to the same
 * entry.
 */
using System.Configuration;
namespace PriviZo.Service.ConfigService
{
    public class ConfigElementCollectionBase<T> : ConfigurationElementCollection where T : ConfigElementBase, new()
    {
        public ConfigElementCollectionBase()
        {
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        /// <summary>
        /// Example: elements named "Main" and "main" both get the key "main", and a null Name
        /// throws here.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            T configElement = (T)element;
            return configElement.Name.ToLower();
        }

        protected override void BaseAdd(ConfigurationElement element)
        {
            this.BaseAdd(element, false);
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
        }

        public new T this[int index]
        {
            get { return (T)this.BaseGet(index); }
            // Any element already at the index is removed first, then value is inserted at that
            // same position.
            set
            {
                if (this.BaseGet(index) != null)
                {
                    this.BaseRemoveAt(index);
                }
                this.BaseAdd(index, value);
            }
        }

        public new T this[string name]
        {
            get { return (T)this.BaseGet(name.ToLower()); }
        }

        public int IndexOf(T element)
        {
            return this.BaseIndexOf(element);
        }

        public void Add(T element)
        {
            this.BaseAdd(element);
        }

        /// <summary>
        /// Does nothing when the element is not in the collection; otherwise removes it by its Name
        /// as stored.
        /// </summary>
        public void Remove(T element)
        {
            if (this.BaseIndexOf(element) >= 0)
            {
                this.BaseRemove(element.Name);
            }
        }

        public void RemoveAt(int index)
        {
            this.BaseRemoveAt(index);
        }

        public void Remove(string name)
        {
            this.BaseRemove(name.ToLower());
        }

        public void Clear()
        {
            this.BaseClear();
        }
    }
}
