/*
 * Reads, writes and deletes SIM contacts through device commands. GetContact asks for all contacts
 * and builds a SortedList keyed by ID that has an empty slot for every position up to the reported
 * capacity, so free positions appear alongside filled ones. Edit and Delete take a batch and send
 * one request: an operation code followed by the records. They return whatever records or IDs the
 * device sends back. Their single-item overloads wrap a one-element batch and treat exactly one
 * returned entry as success.
 */
using System;
using System.Collections.Generic;

namespace WindowsMobile
{
    #region 联系人
    /// <summary>
    /// SMS原始联系人加载管理模块
    /// </summary>
    public class ContactSIM
    {
        #region 常量
        /// <summary>
        /// SMS原始联系人操作管理常量值
        /// </summary>
        private enum ContactSIMWork
        {
            /// <summary>
            /// 创建或编辑联系人
            /// </summary>
            CreateOrEdit = 0x1,
            /// <summary>
            /// 删除联系人
            /// </summary>
            Delete = 0x2,
        }
        #endregion

        #region 读取
        /// <summary>
        /// 读联系人
        /// </summary>
        /// <returns></returns>
        public static SortedList<int, ContactSIMItem> GetContact()
        {
            SortedList<int, ContactSIMItem> iSortedList = new SortedList<int, ContactSIMItem>();
            byte[] readBuffer = Device.Instance.Command.Invoke(Function.FindAllContactSIM, null, true);
            if (readBuffer != null && readBuffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref readBuffer);
                // The first Int32 is the capacity, and slots 1 through capacity are pre-created
                // empty. With a capacity of 3 and one stored contact at ID 2, the result holds IDs
                // 1, 2 and 3, with only 2 filled. A capacity of 0 or less creates no slots.
                int capcacity = reader.ReadInt32();
                int index = 1;
                while (index <= capcacity)
                {
                    ContactSIMItem item = new ContactSIMItem();
                    item.ID = index;
                    iSortedList.Add(index, item);
                    index++;
                }

                // The remaining records are ID, name and address triples, read until the reader is
                // exhausted.
                while (!reader.IsEnd)
                {
                    int id = reader.ReadInt32();
                    string name = reader.ReadString();
                    string address = reader.ReadString();
                    // Updating in place instead of calling Add keeps a repeated ID from throwing;
                    // the later record wins. IDs outside 1..capacity, such as 0, are added as new
                    // entries.
                    if (iSortedList.ContainsKey(id))
                    {
                        iSortedList[id].Name = name;
                        iSortedList[id].Address = address;
                    }
                    else
                    {
                        ContactSIMItem item = new ContactSIMItem();
                        item.ID = id;
                        item.Name = name;
                        item.Address = address;
                        iSortedList.Add(id, item);
                    }
                }
            }

            return iSortedList;
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 编辑联系人
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static ContactSIMItem Edit(ContactSIMItem item)
        {
            List<ContactSIMItem> iList = new List<ContactSIMItem>();
            iList.Add(item);
            List<ContactSIMItem> lstResult = Edit(iList);
            // Exactly one returned contact means the edit went through; an empty or longer reply
            // yields null.
            if (lstResult.Count == 1)
            {
                return lstResult[0];
            }
            return null;
        }

        /// <summary>
        /// 编辑联系人
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public static List<ContactSIMItem> Edit(List<ContactSIMItem> itemList)
        {
            List<ContactSIMItem> lstResult = new List<ContactSIMItem>();
            ByteWriter writer = new ByteWriter();
            // Request layout: the CreateOrEdit code, then ID, name and address for each item. An
            // empty list sends only the code.
            writer.Write((int)ContactSIMWork.CreateOrEdit);
            foreach (ContactSIMItem item in itemList)
            {
                writer.Write(item.ID);
                writer.Write(item.Name);
                writer.Write(item.Address);
            }

            byte[] readBuffer = Device.Instance.Command.Invoke(Function.ContactSIMWork, writer.Buffer);
            if (readBuffer != null && readBuffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref readBuffer);
                // The reply uses the same triple layout. The returned items are new objects, not
                // the ones passed in.
                while (!reader.IsEnd)
                {
                    ContactSIMItem item = new ContactSIMItem();
                    item.ID = reader.ReadInt32();
                    item.Name = reader.ReadString();
                    item.Address = reader.ReadString();
                    lstResult.Add(item);
                }
            }
            return lstResult;
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除联系人
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool Delete(int id)
        {
            IntCollection delIntList = new IntCollection();
            delIntList.Add(id);
            IntCollection intDelList = Delete(delIntList);
            // True only when the reply lists exactly one ID; that ID is not compared with the one
            // requested.
            if (intDelList.Count == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除联系人
        /// </summary>
        /// <param name="IDList"></param>
        /// <returns></returns>
        public static IntCollection Delete(IntCollection IDList)
        {
            IntCollection intDelList = new IntCollection();
            ByteWriter writer = new ByteWriter();
            writer.Write((int)ContactSIMWork.Delete);
            foreach (int id in IDList)
            {
                // IDs are written back to back after the Delete code, with no count in front.
                writer.Write(id);
            }

            byte[] readBuffer = Device.Instance.Command.Invoke(Function.ContactSIMWork, writer.Buffer);
            if (readBuffer != null && readBuffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref readBuffer);
                while (!reader.IsEnd)
                {
                    // The reply is a plain run of Int32 IDs, read until the end.
                    intDelList.Add(reader.ReadInt32());
                }
            }
            return intDelList;
        }

        #endregion
    }
    #endregion
}
