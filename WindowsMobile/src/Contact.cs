/*
 * Reads and changes device contacts through Device.Instance.Command.Invoke, building requests with
 * ByteWriter and decoding replies with ByteReader. Listing fetches every contact as a sequence of
 * byte arrays, and each array is decoded as property tag and value pairs. Delete and CreateOrEdit
 * both use the ContactWork function, told apart by a leading Work code. The single-item overloads
 * succeed only when exactly one OID comes back.
 */
using System;
using System.Collections.Generic;

namespace WindowsMobile
{
  ///<summary>联系人</summary>
  public class Contact
  {
    /// <summary>
    /// 获取联系人列表
    /// </summary>
    /// <returns></returns>
    public static List<ContactItem> GetContact()
    {
      List<ContactItem> listContactItem = new List<ContactItem>();
      byte[] result = Device.Instance.Command.Invoke(Function.FindAllContact, null, true);
      if (result != null && result.Length > 0)
      {
        ByteReader br = new ByteReader(ref result);
        while (!br.IsEnd)
        {
          // Null or empty entries are skipped, so the list can be shorter than the number of
          // entries received.
          byte[] content = br.ReadByteArray();
          if (content != null && content.Length > 0)
          {
            listContactItem.Add(GetContact(content));
          }
        }
      }
      return listContactItem;
    }
    public static ContactItem GetContact(byte[] result)
    {
      ByteReader br = new ByteReader(ref result);
      ContactItem ci = new ContactItem();
      while (!br.IsEnd)
      {
        // Each pair is an Int32 tag followed by a value whose type depends on the tag, and any tag
        // not listed here is read as a string. Reads must match how the device writes each tag, or
        // the rest of the record is misread.
        PIMPR_CONTACT pr = (PIMPR_CONTACT)br.ReadInt32();
        switch (pr)
        {
          case PIMPR_CONTACT.ITEM_TYPE:
            ci.ItemType = (OlItemType)br.ReadInt32();
            break;
          case PIMPR_CONTACT.OID:
            ci.OID = br.ReadInt32();
            break;
          case PIMPR_CONTACT.PICTURE:
            ci.Picture = br.ReadByteArray();
            break;
          case PIMPR_CONTACT.SMARTPROP:
            ci.SmartProp = br.ReadUInt64();
            break;
          default:
            string unicodeValue = br.ReadString();
            ci.AddItem(pr, unicodeValue);
            break;
        }
      }

      return ci;
    }
    /// <summary>
    /// 删除指定联系人
    /// </summary>
    /// <param name="oid"></param>
    /// <returns></returns>
    public static bool Delete(int oid)
    {
      IntCollection icOid = new IntCollection();
      icOid.Add(oid);
      IntCollection result = Delete(icOid);
      return result.Count == 1;
    }
    /// <summary>
    /// 删除指定联系人
    /// </summary>
    /// <param name="oidList">OID列表</param>
    /// <returns>删除项的OID列表</returns>
    public static IntCollection Delete(IntCollection oidList)
    {
      IntCollection listContactSu = new IntCollection();
      ByteWriter bw = new ByteWriter();
      // The request is Work.Delete followed by each OID as an Int32. The reply lists the deleted
      // OIDs as Int32s. An empty list still sends the command.
      bw.Write((int)Work.Delete);
      foreach (int oid in oidList)
      {
        bw.Write(oid);
      }
      byte[] result = Device.Instance.Command.Invoke(Function.ContactWork, bw.Buffer);
      if (result != null && result.Length > 0)
      {
        ByteReader br = new ByteReader(ref result);
        while (!br.IsEnd)
        {
          listContactSu.Add(br.ReadInt32());
        }
      }
      return listContactSu;
    }
    /// <summary>
    /// 添加联系人
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool Add(ContactItem item)
    {
      List<ContactItem> contactList = new List<ContactItem>();
      contactList.Add(item);
      IntCollection result = Add(contactList);
      return result.Count == 1;
    }
    /// <summary>
    /// 增加联系人 
    /// </summary>
    /// <returns>被成功增加的联系人OID列表</returns>
    public static IntCollection Add(List<ContactItem> contactList)
    {
      return CreateOrEdit(contactList, true);
    }
    /// <summary>
    /// 编辑联系人
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool Edit(ContactItem item)
    {
      List<ContactItem> contactList = new List<ContactItem>();
      contactList.Add(item);
      IntCollection result = Edit(contactList);
      return result.Count == 1;
    }
    /// <summary>
    /// 编辑联系人
    /// </summary>
    /// <returns>被成功编辑的联系人OID列表</returns>
    public static IntCollection Edit(List<ContactItem> contactList)
    {
      return CreateOrEdit(contactList, false);
    }
    /// <summary>
    /// 增加或者更新联系人
    /// </summary>
    /// <param name="contactList"></param>
    /// <param name="bCreate"></param>
    /// <returns></returns>
    private static IntCollection CreateOrEdit(List<ContactItem> contactList, bool bCreate)
    {
      IntCollection listContactSu = new IntCollection();

      ByteWriter bwSend = new ByteWriter();
      bwSend.Write((int)Work.CreateOrEdit);

      foreach (ContactItem item in contactList)
      {
        ByteWriter bwValue = new ByteWriter();

        // Each record starts with the table number, then OID 0 when creating or the existing OID
        // when editing.
        bwValue.Write(0x00001000);//表号

        if (bCreate)
        {
          bwValue.Write(0);
        }
        else
        {
          bwValue.Write(item.OID);
        }

        //循环文本对像属性
        for (int itemType = 0x0080; itemType <= 0x101F; itemType++)
        {
          if (((int)PIMPR_CONTACT.SMARTPROP) != itemType)
          {
            string name = Enum.GetName(typeof(PIMPR_CONTACT), itemType);
            if (!string.IsNullOrEmpty(name))
            {
              string value = item.GetItem((PIMPR_CONTACT)itemType);
              if (value != null)
              {
                if (!bCreate || value.Length > 0)
                {
                  bwValue.Write(itemType);
                  bwValue.Write(value);
                }
              }
            }
          }
        }
        // Edit always sends SmartProp and Picture, using an empty array when there is no picture.
        // Create sends them only when SmartProp is non-zero or the picture has bytes.
        if (!bCreate || item.SmartProp!=0)
        {
          bwValue.Write((int)PIMPR_CONTACT.SMARTPROP);
          bwValue.Write(item.SmartProp);
        }

        if (!bCreate || (item.Picture != null && item.Picture.Length > 0))
        {
          bwValue.Write((int)PIMPR_CONTACT.PICTURE);
          if (item.Picture != null)
          {
            bwValue.Write(item.Picture);
          }
          else
          {
            bwValue.Write(new byte[0]);
          }
        }

        // The record's position in the list precedes it so the reply can be matched back. IndexOf
        // gives the first position, so a contact listed twice gets the same index both times.
        bwSend.Write(contactList.IndexOf(item));
        bwSend.Write(bwValue.Buffer);

      }

      byte[] result = Device.Instance.Command.Invoke(Function.ContactWork, bwSend.Buffer);

      if (result != null && result.Length > 0)
      {
        ByteReader br = new ByteReader(ref result);
        while (!br.IsEnd)
        {
          // The reply is (index, OID) pairs. For example, (1, 42) sets contactList[1].OID to 42
          // and adds 42 to the result; an index past the list end is ignored.
          int index = br.ReadInt32();
          int oid = br.ReadInt32();
          if (index < contactList.Count)
          {
            contactList[index].OID = oid;
            listContactSu.Add(oid);
          }
        }
      }

      return listContactSu;
    }

    private enum Work
    {
      CreateOrEdit = 1,
      Delete = 2,
    }
  }
}
