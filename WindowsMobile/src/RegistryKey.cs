/*
 * Represents one registry key on the device and lists its sub-keys and values by asking the device
 * through Function.FindAllRegs. The path is normalized to start and end with a single backslash.
 * Results go into two SortedLists keyed by lower-cased name, so GetSubKey and GetSubValue match
 * names regardless of case. Both collections load lazily: reading KeyCollection or ValueCollection
 * while its list is empty triggers a device query, so a key that really has no entries is queried
 * again on every access.
 */
using System;
using System.Collections.Generic;

namespace WindowsMobile
{
    public class RegistryKey
    {
        #region 私有变量
        private Registry hKey; // 顶级键序号
        private SortedList<string, KeyItem> KeyList = new SortedList<string, KeyItem>();
        private SortedList<string, ValueItem> ValueList = new SortedList<string, ValueItem>();
        private string sName = @"\";
        #endregion
        #region + RegistryKey():void 构造函数
        public RegistryKey(Registry key, string path)
        {
            // 构造函数
            this.hKey = key;//顶级键
            // Example: Software\Microsoft\ becomes \Software\Microsoft\, with extra slashes at
            // either end trimmed first. An empty path gives two backslashes, which EnumRegs
            // collapses to one.
            this.sName = @"\" + path.TrimStart('\\').TrimEnd('\\') + @"\"; // 路径
        }

        public RegistryKey(Registry key, string path, RegistryType ReadType)
        {
            this.hKey = key;
            this.sName = @"\" + path.TrimStart('\\').TrimEnd('\\') + @"\";
            // Loads eagerly with the given type. Any exception, including a duplicate name during
            // Add, is written to the console and the lists stay partly or wholly empty, after
            // which the lazy getters may query again.
            try
            {
                this.EnumRegs(ReadType);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
        }

        #endregion
        #region + KeyCollection:SortedList<string,KeyItem>
        /// <summary>
        /// 子键集合
        /// </summary>
        public SortedList<string, KeyItem> KeyCollection
        {
            get
            {
                if (KeyList == null)
                {
                    KeyList = new SortedList<string, KeyItem>();
                }
                // An empty list is treated as not loaded; EnumRegs with Key clears and refills
                // only the key list.
                if (KeyList.Count == 0)
                {
                    this.EnumRegs(RegistryType.Key);
                }
                return this.KeyList;
            }
        }
        #endregion
        #region + ValueCollection:SortedList<string,ValueItem>
        /// <summary>
        /// 键值集合
        /// </summary>
        public SortedList<string, ValueItem> ValueCollection
        {
            get
            {
                if (this.ValueList == null)
                {
                    this.ValueList = new SortedList<string, ValueItem>();
                }
                if (this.ValueList.Count == 0)
                {
                    this.EnumRegs(RegistryType.Value);
                }
                return this.ValueList;
            }
        }
        #endregion
        #region + GetSubKey(string):KeyItem
        /// <summary>
        /// 选择子键
        /// </summary>
        /// <param name="keyname">键名</param>
        /// <returns></returns>
        public KeyItem GetSubKey(string keyname)
        {
            // Lowercases the name to match how EnumRegs stores keys; a null name throws.
            if (this.KeyCollection.ContainsKey(keyname.ToLower()))
            {
                return this.KeyCollection[keyname.ToLower()];
            }
            else
            {
                return null;
            }
        }
        #endregion
        #region + GetSubValue(string):ValueItem
        /// <summary>
        /// 读取键值
        /// </summary>
        /// <returns></returns>
        public ValueItem GetSubValue(string valuename)
        {
            if (this.ValueCollection.ContainsKey(valuename.ToLower()))
            {
                return this.ValueCollection[valuename.ToLower()];
            }
            else
            {
                return null;
            }
        }
        #endregion
        #region - EnumRegs():bool
        /// <summary>
        /// 枚举注册表
        /// </summary>
        /// <returns></returns>
        private bool EnumRegs(RegistryType ReadType)
        {
            // Only the lists that ReadType asks for are cleared; String reads both.
            if (this.KeyList != null && ReadType != RegistryType.Value)
            {
                if (this.KeyList.Count > 0)
                {
                    this.KeyList.Clear();
                }
            }
            if (this.ValueList != null && ReadType != RegistryType.Key)
            {
                if (this.ValueList.Count > 0)
                {
                    this.ValueList.Clear();
                }
            }
            string fullPath;//完整路径 包含键名+路径
            // fullPath is sName rebuilt with exactly one leading and one trailing backslash; for
            // the root path, the doubled backslash becomes a single one.
            fullPath = this.sName.TrimEnd('\\') + @"\";//路径加键名
            fullPath = @"\" + fullPath.TrimStart('\\');

            ByteWriter writer = new ByteWriter();
            // Request: the hive as an Int32, the full path, then the read type.
            writer.Write((int)this.hKey);//发送顶级键编号
            writer.Write(fullPath);//发送完整路径
            writer.Write((int)ReadType); //发送读取类型

            byte[] readBuffer = Device.Instance.Command.Invoke(Function.FindAllRegs, writer.Buffer, true);
            if (readBuffer != null && readBuffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref readBuffer);
                while (!reader.IsEnd)
                {
                    // Each reply record starts with its type. Key records carry a name and a
                    // sub-key flag; Value records carry a name, a type and data.
                    RegistryType iType = (RegistryType)reader.ReadInt32(); // 读取类型

                    switch (iType)
                    {
                        case RegistryType.Key:
                            KeyItem key = new KeyItem();
                            key.Key = this.hKey;
                            key.KeyName = reader.ReadString();//读取注册表主键或子键中的每一项的名字
                            // Any non-zero flag counts as having sub-keys.
                            key.IsSubKey = (reader.ReadInt32() == 0) ? false : true;
                            // The child path is the parent path plus the name and a trailing
                            // backslash: \Software\ plus Microsoft gives \Software\Microsoft\.
                            key.FullPath = fullPath + key.KeyName + @"\";//完整路径加上项名
                            // SortedList.Add throws if two names differ only by case, since both
                            // map to the same lower-cased key.
                            this.KeyList.Add(key.KeyName.ToLower(), key);
                            break;
                        case RegistryType.Value:

                            ValueItem value = new ValueItem();
                            value.Key = this.hKey;
                            // A value's FullPath is the containing key's path; the value's name is
                            // kept apart in ValueName.
                            value.FullPath = fullPath;
                            value.ValueName = reader.ReadString();
                            value.ValueType = (RegistryValueType)reader.ReadInt32();
                            value.ValueData = reader.ReadByteArray();
                            value.FullPath = fullPath;
                            this.ValueList.Add(value.ValueName.ToLower(), value);
                            break;
                    }
                }
                // True when any reply came back, even one with no records.
                return true;
            }
            return false;
        }
        #endregion
    }
}
