/*
 * Data holders for registry operations. ValueItem describes one value (hive, key path, name, type,
 * raw bytes) as RegistryKey fills it and RegistryBatch serializes it, while MoveKeyItem and
 * EditValueItem carry target or replacement fields. ValueItem.Clone copies every public property
 * through reflection.
 */
using System;

namespace WindowsMobile
{
    #region PROCESS

    /// <summary>
    /// 键值类
    /// </summary>
    public class ValueItem
    {
        #region 私有变量

        private Registry iKey; // 顶级键序号
        /// <summary>
        /// RegistryKey.EnumRegs sets this to the containing key's path, ending in a backslash. The
        /// value's own name is kept in ValueName, and RegistryBatch writes the two separately.
        /// </summary>
        private string strFullPath = string.Empty; // 完整的路径 包括键值名称
        private string strValueName = string.Empty; // 键值名称
        private RegistryValueType iValueType; // 键值类型
        /// <summary>
        /// Raw value bytes; Hard.Model decodes them as UTF-16 text.
        /// </summary>
        private byte[] bValueData; // 键值数据
        #endregion

        #region + ValueItem():void 构造函数
        public ValueItem()
        {
        }
        #endregion

        #region + Clone():ValueItem 克隆对象
        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns></returns>
        public ValueItem Clone()
        {
            // Copies by reading each public property and setting it on the new item, so every
            // property needs a setter. The copy is shallow: ValueData refers to the same byte
            // array, so changing its bytes affects both items.
            ValueItem value = new ValueItem();
            System.Collections.ArrayList al = new System.Collections.ArrayList(); al.Add(value);
            foreach (System.Reflection.PropertyInfo property in this.GetType().GetProperties())
            {
                System.Reflection.PropertyInfo tempProperty = al[0].GetType().GetProperty(property.Name);
                tempProperty.SetValue(al[0], property.GetValue(this, null), null);
                tempProperty = value.GetType().GetProperty(property.Name);
                tempProperty.SetValue(value, property.GetValue(this, null), null);

            }
            return value;
        }
        #endregion

        #region  + Key:Registry
        /// <summary>
        /// 键句柄
        /// </summary>
        public Registry Key
        {
            // Cast to Int32 when RegistryBatch writes a record.
            get { return this.iKey; }
            set { this.iKey = value; }
        }
        #endregion

        #region  + FullPath:string
        /// <summary>
        /// 全称路径
        /// </summary>
        public string FullPath
        {
            get { return this.strFullPath; }
            set { this.strFullPath = value; }
        }
        #endregion

        #region   + ValueName:string
        /// <summary>
        /// 键值名如Path
        /// </summary>
        public string ValueName
        {
            get { return this.strValueName; }
            set { this.strValueName = value; }
        }
        #endregion

        #region + ValueType:RegistryValueType
        /// <summary>
        /// 键值类型
        /// </summary>
        public RegistryValueType ValueType
        {
            // Written as an Int32 by RegistryBatch.Add_EditValue.
            get { return this.iValueType; }
            set { this.iValueType = value; }
        }
        #endregion

        #region  + ValueData:byte[]
        /// <summary>
        /// 键值数据
        /// </summary>
        public byte[] ValueData
        {
            get { return this.bValueData; }
            set { this.bValueData = value; }
        }
        #endregion
    }


    /// <summary>
    /// 移动键类
    /// </summary>
    public class MoveKeyItem
    {
        /// <summary>
        /// Target hive for a move; NewFullPath gives the target path and KeyName the key being
        /// moved.
        /// </summary>
        private Registry newKey;
        private string strKeyName = string.Empty;
        private string newFullPath = string.Empty;

        public string KeyName
        {
            get { return this.strKeyName; }
            set { this.strKeyName = value; }
        }

        public Registry NewKey
        {
            get { return this.newKey; }
            set { this.newKey = value; }
        }

        public string NewFullPath
        {
            get { return this.newFullPath; }
            set { this.newFullPath = value; }
        }
    }

    /// <summary>
    /// 编辑键值类
    /// </summary>
    public class EditValueItem
    {
        private string strValueName = string.Empty;
        private RegistryValueType iValueType;
        private byte[] bValueData; // 键值数据
        private string strValue = string.Empty;

        public string ValueName
        {
            get { return this.strValueName; }
            set { this.strValueName = value; }
        }

        public RegistryValueType ValueType
        {
            get { return this.iValueType; }
            set { this.iValueType = value; }
        }

        /// <summary>
        /// Raw replacement bytes, stored as given.
        /// </summary>
        public byte[] ValueData
        {
            get { return this.bValueData; }
            set { this.bValueData = value; }
        }
    }
    #endregion


}
