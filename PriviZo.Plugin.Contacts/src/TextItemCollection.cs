/*
 * Wraps a List<TextItem> and offers lookup, count and indexing. These are available both typed and
 * through the non-generic IList and ICollection interfaces. The typed indexer is get-only;
 * replacing an element goes through the IList indexer, which casts the incoming object to
 * TextItem. Through the interfaces the collection reports itself as neither fixed-size, read-only
 * nor synchronized, and it uses the instance itself as SyncRoot.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace PriviZo.Plugin
{
    /// <summary>
    /// TextItem的集合。
    /// </summary>
    public partial class TextItemCollection : IList, INotifyPropertyChanged
    {
        /// <summary>
        /// The constructor replaces this null with an empty list.
        /// </summary>
        private List<TextItem> mTextItemList = null;
        public TextItemCollection()
        {
            this.mTextItemList = new List<TextItem>();
        }

        /// <summary>
        /// 确定集合是否包含指定 items 对象。
        /// </summary>
        /// <param name="item">要检查的 TextItem 对象。</param>
        /// <returns>如果 List(Of TextItem) 包含指定 items 值，则为 true；否则为 false。</returns>
        public bool Contains(TextItem item)
        {
            // TextItem does not override Equals, so this only matches the very same instance, not
            // another item with equal text.
            return mTextItemList.Contains(item);
        }
        /// <summary>
        /// 返回TextItem对象在集合中的索引位置。
        /// </summary>
        /// <param name="item">TextItem对象。</param>
        /// <returns>TextItem对象在集合中的索引位置，如不存在则为-1。</returns>
        public int IndexOf(TextItem item)
        {
            return mTextItemList.IndexOf(item);
        }
        /// <summary>
        /// 返回集合中元素的个数。
        /// </summary>
        public int Count
        {
            get
            {
                return this.mTextItemList.Count;
            }
        }

        #region InterFace IList
        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }
        object IList.this[int index]
        {
            set
            {
                // A value that is not a TextItem throws InvalidCastException. An index outside
                // 0..Count-1 throws ArgumentOutOfRangeException. A null value casts without error
                // and is stored.
                mTextItemList[index] = (TextItem)value;
            }
            get
            {
                return mTextItemList[index];
            }
        }
        public TextItem this[int index]
        {
            get
            {
                return mTextItemList[index];
            }
        }
        #endregion

        #region InterFace ICollection
        int ICollection.Count
        {
            get
            {
                return this.mTextItemList.Count;
            }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get
            {
                // IsSynchronized is false, so callers that share the collection across threads
                // have to lock on this object themselves.
                return (this);
            }
        }
        #endregion

        #region Event PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        
    }
}
