/*
 * Builds registry requests in a shared ByteWriter and sends them to the device under
 * Function.RegistryWork. Each Add_ method appends one record to the current buffer: the operation
 * constant, the hive as an Int32, the path, then operation-specific fields. Several records can
 * therefore be queued and sent together with Achieve. Each single-operation method instead
 * replaces the buffer, appends its one record and sends it at once through IsSucceed, discarding
 * anything queued before. Success is judged only by whether the reply has any bytes.
 */
using System;

namespace WindowsMobile
{
    public class RegistryBatch
    {
        #region 批量任务操作
        /// <summary>
        /// 键操作
        /// </summary>
        ByteWriter write = new ByteWriter();

        /// <summary>
        /// 键操作
        /// </summary>
        public const int REGSETTYPE_AddKey = 1; // 增加键
        public const int REGSETTYPE_EditKey = 2; // 编辑键
        public const int REGSETTYPE_MoveKey = 3; // 移动键
        public const int REGSETTYPE_DelKey = 4; // 删除键
        public const int REGSETTYPE_ExistsKey = 5; // 键是否存在
        public const int REGSETTYPE_RanameKey = 6; // 重命名键
        /// <summary>
        /// 值操作
        /// </summary>
        public const int REGSETTYPE_AddValue = 11; // 增加键值
        public const int REGSETTYPE_EditValue = 12; // 编辑键值
        public const int REGSETTYPE_MoveValue = 13; // 移动键值
        public const int REGSETTYPE_DelValue = 14; // 删除键值
        public const int REGSETTYPE_ExistsValue = 15; // 键值是否存在
        public const int REGSETTYPE_RenameValue = 16; // 重命名键值
        /// <summary>
        /// 执行所有的操作
        /// </summary>
        /// <returns></returns>
        public byte[] Achieve()
        {
            // Sends everything queued since the buffer was last replaced and returns the raw
            // reply, which may be null.
            return Device.Instance.Command.Invoke(Function.RegistryWork, write.Buffer);
        }
        /// <summary>
        /// 成功
        /// </summary>
        private bool IsSucceed
        {
            // Each read sends the buffer again. True means the reply is non-null and non-empty;
            // its contents are not examined, so for ExistsKey and ExistsValue the result shows
            // only that a reply came back.
            get
            {
                byte[] readBuffer = this.Achieve();
                if (readBuffer != null && readBuffer.Length > 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 键操作
        /// 增加一个键
        /// </summary>
        /// <param name="ki">KeyItem</param>
        /// <returns></returns>
        public bool AddKey(KeyItem ki)
        {
            // Replacing the writer makes this a one-record request; any pending Add_ records are
            // lost.
            write = new ByteWriter();
            this.Add_AddKey(ki);
            return this.IsSucceed;
        }

        /// <summary>
        /// Record: REGSETTYPE_AddKey, the hive, then the full path of the key to create.
        /// </summary>
        public void Add_AddKey(KeyItem ki)
        {
            write.Write(REGSETTYPE_AddKey);
            write.Write((int)ki.Key);
            write.Write(ki.FullPath);
        }
        /// <summary>
        /// 编辑一个键名
        /// </summary>
        /// <param name="iKeyIndex">匹配键的顶级键标识</param>
        /// <param name="strSubKey">匹配目标 要修改的子键</param>
        /// <param name="strNewSubKeyName">匹配目标 要修改的目标名</param>
        /// <returns></returns>
        public bool EditKey(int iKeyIndex, string strSubKey, string strNewSubKeyName)
        {
            write = new ByteWriter();
            this.Add_EditKey(iKeyIndex, strSubKey, strNewSubKeyName);
            return this.IsSucceed;
        }
        /// <summary>
        /// Unlike the other key records, this takes the hive as a raw int plus separate sub-key and
        /// new-name strings instead of a KeyItem.
        /// </summary>
        public void Add_EditKey(int iKeyIndex, string strSubKey, string strNewSubKeyName)
        {
            write.Write(REGSETTYPE_EditKey);
            write.Write(iKeyIndex);
            write.Write(strSubKey);
            write.Write(strNewSubKeyName);
        }
        /// <summary>
        /// 删除一个键
        /// </summary>
        /// <param name="ki">KeyItem</param>
        /// <returns></returns>
        public bool DelKey(KeyItem ki)
        {
            write = new ByteWriter();
            this.Add_DelKey(ki);
            return this.IsSucceed;
        }
        /// <summary>
        /// Same layout as Add_AddKey, differing only in the operation constant.
        /// </summary>
        public void Add_DelKey(KeyItem ki)
        {
            write.Write(REGSETTYPE_DelKey);
            write.Write((int)ki.Key);
            write.Write(ki.FullPath);
        }
        /// <summary>
        /// 判断一个键名称是否存在
        /// </summary>
        /// <param name="ki"></param>
        /// <returns></returns>
        public bool ExistsKey(KeyItem ki)
        {
            write = new ByteWriter();
            this.Add_ExistsKey(ki);
            return this.IsSucceed;
        }
        public void Add_ExistsKey(KeyItem ki)
        {
            write.Write(REGSETTYPE_ExistsKey);
            write.Write((int)ki.Key);
            write.Write(ki.FullPath);
        }
        /// <summary>
        /// 重命名键
        /// </summary>
        /// <param name="ki"></param>
        /// <param name="newki"></param>
        /// <returns></returns>
        public bool RenameKey(KeyItem ki, KeyItem newki)
        {
            write = new ByteWriter();
            this.Add_RenameKey(ki, newki);
            return this.IsSucceed;
        }
        /// <summary>
        /// Writes the source hive and path, then the target hive and path, so the target may name a
        /// different hive.
        /// </summary>
        public void Add_RenameKey(KeyItem ki, KeyItem newki)
        {
            write.Write(REGSETTYPE_RanameKey);
            write.Write((int)ki.Key);
            write.Write(ki.FullPath);
            write.Write((int)newki.Key);
            write.Write(newki.FullPath);
        }

        /// <summary>
        /// 值操作
        /// 编辑键值
        /// </summary>
        /// <param name="vi">ValueItem</param>
        /// <returns></returns>
        public bool EditValue(ValueItem vi)
        {
            write = new ByteWriter();
            this.Add_EditValue(vi);
            return this.IsSucceed;
        }
        /// <summary>
        /// Record: operation, hive, key path, value name, value type as an Int32, then the raw data
        /// bytes.
        /// </summary>
        public void Add_EditValue(ValueItem vi)
        {
            write.Write(REGSETTYPE_EditValue);
            write.Write((int)vi.Key);
            write.Write(vi.FullPath);
            write.Write(vi.ValueName);
            write.Write((int)vi.ValueType);
            write.Write(vi.ValueData);
        }

        /// <summary>
        /// Follows the same reset, append and send pattern as the key methods.
        /// </summary>
        public bool MoveValue(ValueItem vi, KeyItem newkey)
        {
            write = new ByteWriter();
            this.Add_MoveValue(vi, newkey);
            return this.IsSucceed;
        }
        public void Add_MoveValue(ValueItem vi, KeyItem newkey)
        {
            // Move record: source hive, source path and value name, then destination hive and
            // path; the value name itself is kept.
            write.Write(REGSETTYPE_MoveValue);
            write.Write((int)vi.Key);
            write.Write(vi.FullPath);
            write.Write(vi.ValueName);
            write.Write((int)newkey.Key);
            write.Write(newkey.FullPath);
        }


        public bool DelValue(ValueItem vi)
        {
            write = new ByteWriter();
            this.Add_DelValue(vi);
            return this.IsSucceed;
        }
        public void Add_DelValue(ValueItem vi)
        {
            // The delete and exists records share one layout: hive, key path, value name.
            write.Write(REGSETTYPE_DelValue);
            write.Write((int)vi.Key);
            write.Write(vi.FullPath);
            write.Write(vi.ValueName);
        }

        public bool ExistsValue(ValueItem vi)
        {
            write = new ByteWriter();
            this.Add_ExistsValue(vi);
            return this.IsSucceed;
        }
        public void Add_ExistsValue(ValueItem vi)
        {
            write.Write(REGSETTYPE_ExistsValue);
            write.Write((int)vi.Key);
            write.Write(vi.FullPath);
            write.Write(vi.ValueName);
        }

        public bool RenameValue(ValueItem vi, string strNewValueName)
        {
            write = new ByteWriter();
            this.Add_RenameValue(vi, strNewValueName);
            return this.IsSucceed;
        }
        /// <summary>
        /// Same prefix as the delete record, with the new value name appended.
        /// </summary>
        public void Add_RenameValue(ValueItem vi, string strNewValueName)
        {
            write.Write(REGSETTYPE_RenameValue);
            write.Write((int)vi.Key);
            write.Write(vi.FullPath);
            write.Write(vi.ValueName);
            write.Write(strNewValueName);
        }
        #endregion
    }
}
