using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Layout;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 联系人视图项集合。
    /// </summary>
    [Editor(typeof(ContactViewEditor), typeof(UITypeEditor))]
    public class ContactCollectionBase<T> : IList where T : IContactViewItemBase
    {
        /// <summary>
        /// Backing store; every public and IList member delegates to it, so order is insertion
        /// order unless Insert or the index setter is used.
        /// </summary>
        private List<T> list;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public ContactCollectionBase()
        {
            list = new List<T>();
        }

        /// <summary>
        /// 内部集合里的项的属性修改时触发的方法。
        /// </summary>
        /// <param name="sender">触发的对象。</param>
        /// <param name="e">包含事件相关的参数。</param>
        private void info_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a Key change is checked; other property changes on an item are ignored here.
            if (e.PropertyName == "Key")
            {
                string key = ((T)sender).Key;
                if (string.IsNullOrEmpty(key))
                {
                    // An empty or null Key assigned after the item was added is rejected by
                    // throwing from inside the property-change notification.
                    throw new Exception("Key不能为空!");
                }

                // The new key is checked against the whole collection, including the item that
                // just changed.
                OnKeyChange(key);
            }
        }

        /// <summary>
        /// 当内部属性<see cref="IContactViewItemBase.Key"/>的值修改时执行。
        /// </summary>
        /// <param name="key"></param>
        protected virtual void OnKeyChange(string key)
        {
            int cout = 0;
            // Counts matches rather than looking for one, because the item being checked is itself
            // in the collection and always matches once.
            foreach (T info in this)
            {
                if (key == info.Key)
                {
                    cout++;
                    // A second match means a duplicate; the item keeps the duplicate key because
                    // the check runs after it is already stored.
                    if (cout > 1)
                    {
                        throw new Exception("" + key + "已存在!");
                    }
                }
            }
        }

        /// <summary>
        /// 产生一个默认的Key。
        /// <para>比如：key=Name，那么可以将“Name+1、Name+2..Name+数量”作为一个Key。</para>
        /// </summary>
        /// <param name="defaultName">基本Key值。比如：Name。</param>
        protected virtual void BuildDefaultName(ref string defaultName)
        {
            int cout = 0;
            foreach (T item in this)
            {
                // Items without a key cannot carry a numbered suffix, so they are skipped.
                if (string.IsNullOrEmpty(item.Key))
                {
                    continue;
                }

                // Any occurrence counts, but the suffix below is always cut at defaultName.Length,
                // so a base found later in the key yields a suffix that usually fails to parse.
                int id = item.Key.IndexOf(defaultName);
                if (id < 0)
                {
                    continue;
                }

                // A key equal to the base has no suffix to read.
                if (item.Key.Length <= defaultName.Length)
                {
                    continue;
                }

                try
                {
                    // Keys whose tail is not an integer (for example "Name1a") throw here and are
                    // ignored by the empty catch.
                    int index = System.Convert.ToInt32(item.Key.Substring(defaultName.Length));
                    if (index > cout)
                    {
                        cout = index;
                    }
                }
                catch
                {
                }
            }

            // One past the highest suffix seen: with keys Name1 and Name3 the result is Name4;
            // with none it is Name1.
            cout++;
            defaultName = defaultName + cout.ToString();
        }

        /// <summary>
        /// 增加一个项时执行。
        /// </summary>
        /// <param name="item">新增的项。</param>
        protected virtual void DoAdd(T item)
        {
        }

        #region IList 成员

        /// <summary>
        /// 将项添加到集合的末尾，并且如果<paramref name="item"/>的<see cref="IContactViewItemBase.Key"/>属性
        /// 的值是空或null，默认为<paramref name="item"/>类型名+“数字值（从1开始）"，如果<paramref name="item"/>
        /// 的<see cref="IContactViewItemBase.Key"/>属性的值不是null，但和集合里其中一项的值相同，那么会触发异常。
        /// 当<paramref name="item"/>是null，或<paramref name="item"/>已经存在于集合里，则不增加。
        /// <para>方法触发<see cref="DoAdd"/>方法。</para>
        /// </summary>
        /// <param name="item">要添加到集合末尾的值。</param>
        public void Add(T item)
        {
            // Null and duplicate references are ignored silently rather than throwing.
            if (item == null) { return; }
            if (list.Contains(item)) { return; }

            // The item is stored before its key is checked, so OnKeyChange sees it; a duplicate
            // key removes it again before the exception propagates.
            list.Add(item);
            if (string.IsNullOrEmpty(item.Key))
            {
                // Default keys use the runtime type name, so items of different subtypes are
                // numbered separately.
                string name = item.GetType().Name;
                BuildDefaultName(ref name);
                // This assignment happens before the handler is attached below, so it raises no
                // key check here.
                item.Key = name;
            }
            else
            {
                try
                {
                    OnKeyChange(item.Key);
                }
                catch
                {
                    list.Remove(item);
                    throw;
                }
            }

            DoAdd(item);
            // The handler is attached only once the key is settled; Insert and the index setters
            // never attach it, so items added that way are not key-checked.
            item.PropertyChanged += new PropertyChangedEventHandler(info_PropertyChanged);
        }

        /// <summary>
        /// 从 <see cref="T:System.Collections.IList" /> 移除所有项。
        /// </summary>
        /// <exception cref="T:System.NotSupportedException">
        /// <see cref="T:System.Collections.IList" /> 为只读。
        /// </exception>
        public void Clear()
        {
            // Items removed here or by Remove keep the PropertyChanged handler and can still throw
            // on a later key change.
            list.Clear();
        }

        /// <summary>
        /// 确定集合是否包含特定值。
        /// </summary>
        /// <param name="value"><see cref="T:System.Object" /> 是否位于<see cref="T:System.Collections.IList" /> 中。</param>
        /// <returns>
        /// 如果在 <see cref="T:System.Collections.IList" /> 中找到 <see cref="T:System.Object" />，则为 true；否则为 false。
        /// </returns>
        public bool Contains(T value)
        {
            return list.Contains(value);
        }

        /// <summary>
        /// 确定 <see cref="T:System.Collections.IList" /> 中特定项的索引。
        /// </summary>
        /// <param name="value">要在 <see cref="T:System.Collections.IList" /> 中定位的对象。</param>
        /// <returns>如果在列表中找到，则为value的索引；否则为 -1。</returns>
        public int IndexOf(T value)
        {
            return list.IndexOf(value);
        }

        /// <summary>
        /// 将一个项插入指定索引的 <see cref="T:System.Collections.IList" />。
        /// </summary>
        /// <param name="index">从零开始的索引，应在该位置插入 <paramref name="info" />。</param>
        /// <param name="info">要插入到 <see cref="T:System.Collections.IList" /> 中的对象。</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index" />不是 <see cref="T:System.Collections.IList" /> 中的有效索引。
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// <see cref="T:System.Collections.IList" /> 为只读。-或- <see cref="T:System.Collections.IList" /> 的大小是固定的。
        /// </exception>
        /// <exception cref="T:System.NullReferenceException">
        /// <paramref name="info" /> 为 null 引用（在 Visual Basic 中为 Nothing），并且 <see cref="T:System.Collections.IList" /> 中的该参数的相应类型为值类型。
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// <paramref name="info" /> 与分配给此实例的类型不同。
        /// </exception>
        public void Insert(int index, T info)
        {
            list.Insert(index, info);
        }

        /// <summary>
        /// 移除特定对象的第一个匹配项。
        /// </summary>
        /// <param name="info"><see cref="T:System.Collections.IList" /> 中要移除的第一个实例。</param>
        public void Remove(T info)
        {
            list.Remove(info);
        }

        /// <summary>
        /// 移除 <see cref="T:System.Collections.IList" /> 指定索引处的项。
        /// </summary>
        /// <param name="index">要移除的项的从零开始的索引。</param>
        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        /// <summary>
        /// 获取<see cref="ICollection"/> 中包含的元素数。
        /// </summary>
        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// 获取或设置指定索引处的元素。
        /// </summary>
        /// <param name="index">要获得或设置的从零开始的索引。</param>
        public T this[int index]
        {
            get
            {
                return list[index];
            }
            set
            {
                list[index] = value;
            }
        }

        /// <summary>
        /// 获取指定键的元素。
        /// </summary>
        /// <param name="key">要获得的键。</param>
        public T this[string key]
        {
            get
            {
                foreach (T item in this)
                {
                    // Case-sensitive ordinal-style comparison; a null key matches an item whose
                    // Key is null.
                    if (string.Compare(key, item.Key, false) == 0)
                    {
                        return item;
                    }
                }

                // Returns default(T), which is null for reference types, when no key matches.
                return default(T);
            }
        }

        /// <summary>
        /// Non-generic path, used by designers and editors: unlike Add(T) it always overwrites the
        /// item's Key with a fresh default name and never calls DoAdd.
        /// </summary>
        int IList.Add(object value)
        {
            // The cast runs before the null check, so a value of the wrong type throws
            // InvalidCastException.
            T item = (T)value;
            if (value != null && !list.Contains(item))
            {
                string name = item.GetType().Name;
                BuildDefaultName(ref name);
                item.Key = name;
                list.Add(item);
                item.PropertyChanged += new PropertyChangedEventHandler(info_PropertyChanged);
                return list.Count - 1;
            }

            // -1 signals that nothing was added, for null or an already-present item.
            return -1;
        }

        void IList.Clear()
        {
            list.Clear();
        }

        bool IList.Contains(object value)
        {
            // Values of other types report false instead of throwing.
            return value is T && list.Contains((T)value);
        }

        int IList.IndexOf(object value)
        {
            if (value is T)
            {
                return list.IndexOf((T)value);
            }

            return -1;
        }

        void IList.Insert(int index, object value)
        {
            if (value is T)
            {
                // A value of the wrong type is dropped without an error.
                list.Insert(index, (T)value);
            }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        void IList.Remove(object value)
        {
            if (value is T)
            {
                list.Remove((T)value);
            }
        }

        void IList.RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        object IList.this[int index]
        {
            get
            {
                return list[index];
            }
            set
            {
                // Assigning a value of the wrong type is ignored and the slot keeps its old item.
                if (value is T)
                {
                    list[index] = (T)value;
                }
            }
        }

        #endregion

        #region ICollection 成员

        void ICollection.CopyTo(Array array, int index)
        {
            // Nothing is copied, and the target array is not validated, when the collection is
            // empty.
            if (list.Count > 0)
            {
                Array.Copy(list.ToArray(), 0, array, index, list.Count);
            }
        }

        int ICollection.Count
        {
            get { return list.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            // The collection itself is the lock object; it is not synchronized internally.
            get { return this; }
        }

        #endregion

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)list.GetEnumerator();
        }

        #endregion

    }
}
