using System;
using System.Collections;
using System.ComponentModel;

namespace PriviZo.Plugin
{
    public partial class NdSideBar
    {
        /// <summary>
        /// The font is disposed only if one was made. Disposed is raised on every call, a repeated
        /// one included.
        /// </summary>
        public void Dispose()
        {
            if (mFont != null)
            {
                mFont.Dispose();
            }
            Disposed?.Invoke(this, EventArgs.Empty);
        }
    }

    internal partial class PropertyGridSite
    {
        /// <summary>
        /// Asks the grid's provider; a request that comes back while one is asked gets nothing.
        /// </summary>
        public object GetService(Type t)
        {
            // The flag stops a provider that asks this site back from recursing without end. The
            // finally clears it even when the provider throws.
            if (!inGetService && sp != null)
            {
                try
                {
                    inGetService = true;
                    return sp.GetService(t);
                }
                finally
                {
                    inGetService = false;
                }
            }
            return null;
        }
    }

    public partial class TextItemCollection
    {
        /// <summary>
        /// Every change reports the property name "Items".
        /// </summary>
        private void Changed()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Items"));
        }

        /// <summary>
        /// A value that is not a TextItem throws on the cast. The return is the new item's index,
        /// always the last.
        /// </summary>
        public int Add(object value)
        {
            mTextItemList.Add((TextItem)value);
            Changed();
            return mTextItemList.Count - 1;
        }

        public void Clear()
        {
            mTextItemList.Clear();
            Changed();
        }

        /// <summary>
        /// Anything that is not a TextItem gives false here and -1 from IndexOf, rather than
        /// throwing.
        /// </summary>
        public bool Contains(object value)
        {
            return value is TextItem && mTextItemList.Contains((TextItem)value);
        }

        public int IndexOf(object value)
        {
            return value is TextItem ? mTextItemList.IndexOf((TextItem)value) : -1;
        }

        public void Insert(int index, object value)
        {
            mTextItemList.Insert(index, (TextItem)value);
            Changed();
        }

        public void Remove(object value)
        {
            // A value that is not a TextItem becomes null and is not found. Changed is raised only
            // when an item was removed.
            if (mTextItemList.Remove(value as TextItem))
            {
                Changed();
            }
        }

        public void RemoveAt(int index)
        {
            mTextItemList.RemoveAt(index);
            Changed();
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)mTextItemList).CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return mTextItemList.GetEnumerator();
        }
    }
}
