/*
 * Data classes for messages: SMSContact holds a name and an address, SMSFolderItem a folder with
 * its subfolders and messages, SMSItem one message with flag helpers and derived address and name
 * views, and CreateSMSStruct the input that SMS.Create and SMS.Create_Add serialize. SMSItem's
 * derived properties choose between sender and recipients according to MSGFLAG_FROMME, so a
 * message shows the other party whether it was received or sent. InstallClass.Compare is a general
 * bit test.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
namespace WindowsMobile
{
    #region SMS
    /// <summary>
    /// SMS联系人类
    /// </summary>
    public class SMSContact
    {
        /// <summary>
        /// Empty defaults let SMSItem call Length on these without null checks, as long as null is
        /// never assigned.
        /// </summary>
        private string displayName = string.Empty;
        private string mailAddress = string.Empty;

        public SMSContact()
        {
        }

        /// <summary>
        /// Stores the values as given, including null.
        /// </summary>
        public SMSContact(string name, string address)
        {
            this.displayName = name;
            this.mailAddress = address;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string DisplayName
        {
            get { return this.displayName; }
            set { this.displayName = value; }
        }

        /// <summary>
        /// 邮箱地址
        /// </summary>
        public string MailAddress
        {
            get { return this.mailAddress; }
            set { this.mailAddress = value; }
        }
    }

    /// <summary>
    /// SMS文件夹类
    /// 用于标识和存储SMS文件夹信息
    /// </summary>
    public class SMSFolderItem
    {
        private byte[] bID;
        private string name = string.Empty;
        private string path = string.Empty;
        private SMSFolderMask mask;
        /// <summary>
        /// Starts as an empty list, and the getter also replaces a null with a new empty list.
        /// </summary>
        private List<SMSFolderItem> subFolderList = new List<SMSFolderItem>();
        /// <summary>
        /// Starts non-null, so the SMSList getter contacts the device only after SMSList has been
        /// set to null.
        /// </summary>
        private List<SMSItem> smsList = new List<SMSItem>();

        #region 属性封装
        /// <summary>
        /// 文件夹ID
        /// </summary>
        public byte[] ID
        {
            get { return bID; }
            set { bID = value; }
        }

        /// <summary>
        /// 文件夹名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 文件夹路径，如：\INBOX\
        /// </summary>
        public string Path
        {
            get { return path; }
            // Normalizes to one leading and one trailing backslash: INBOX and \INBOX\\ both become
            // \INBOX\, while an empty string becomes two backslashes. A null value throws.
            set { path = @"\" + value.TrimStart('\\').TrimEnd('\\') + @"\"; }
        }

        /// <summary>
        /// 文件夹属性
        /// </summary>
        public SMSFolderMask Mask
        {
            get { return mask; }
            set { mask = value; }
        }

        /// <summary>
        /// 文件夹中的SMS列表
        /// </summary>
        public List<SMSItem> SMSList
        {
            get
            {
                if (smsList == null)
                {
                    // Lazy load: fetches the folder's messages by ID and points each one's
                    // FolderInfos back at this folder.
                    smsList = SMS.FindSMSByFolderID(this.ID);
                    smsList.ForEach(sms => sms.FolderInfos = this);
                }
                return smsList;
            }
            set { smsList = value; }
        }

        /// <summary>
        /// 子文件夹列表
        /// </summary>
        public List<SMSFolderItem> SubFolderList
        {
            get
            {
                if (subFolderList == null)
                {
                    subFolderList = new List<SMSFolderItem>();
                }
                return subFolderList;
            }
            set { subFolderList = value; }
        }
        #endregion

        /// <summary>
        /// 向文件夹中添加SMS
        /// </summary>
        /// <param name="item">待添加的SMS对象</param>
        public void AddSMS(SMSItem item)
        {
            // Recreates the list locally, so adding to a null list does not trigger the device
            // fetch in SMSList.
            if (this.smsList == null)
            {
                this.smsList = new List<SMSItem>();
            }
            this.smsList.Add(item);
        }
    }

    /// <summary>
    /// SMS类
    /// 用于标识和存储SMS信息
    /// </summary>
    public class SMSItem
    {
        #region SMS属性
        /// <summary>The message flags bitfield</summary>
        public const int MSGFLAG_READ = 0x0001;
        /// <summary>Message unmodified since download</summary>
        public const int MSGFLAG_UNMODIFIED = 0x0002;
        /// <summary>Submit</summary>
        public const int MSGFLAG_SUBMIT = 0x0004;
        /// <summary>Unsent</summary>
        public const int MSGFLAG_UNSENT = 0x0008;
        /// <summary>Set if message has at least one attachment</summary>
        public const int MSGFLAG_HASATTACH = 0x0010;
        /// <summary>message originated on the device(MOBILE_ONLY)</summary>
        public const int MSGFLAG_FROMME = 0x0020;
        /// <summary>Associated message</summary>
        public const int MSGFLAG_ASSOCIATED = 0x0040;
        /// <summary>Message needs to be resent. (Transport needs to clear this flag once message is sent.)</summary>
        public const int MSGFLAG_RESEND = 0x0080;
        /// <summary>Read receipt pending. (Transport needs to clear this flag once receipt is sent.)</summary>
        public const int MSGFLAG_RN_PENDING = 0x0100;
        /// <summary>Nondelivery receipt pending. (Transport needs to clear this flag once receipt is sent.)</summary>
        public const int MSGFLAG_NRN_PENDING = 0x0200;

        /// <summary>
        /// Device ID bytes, null until assigned.
        /// </summary>
        private byte[] bID;
        private byte[] bFolderID;
        private int flags;
        /// <summary>
        /// Each message starts with its own empty folder; SMS parsing replaces it with the folder
        /// being read.
        /// </summary>
        private SMSFolderItem smsFolderItem = new SMSFolderItem();
        private DateTime dateTime = new DateTime();
        private List<SMSContact> recipientList = new List<SMSContact>();
        private SMSContact sender = new SMSContact();
        private string senderName = string.Empty;
        private string senderMailAddress = string.Empty;
        private string messageBody = string.Empty;

        /// <summary>
        /// SMS ID
        /// </summary>
        public byte[] ID
        {
            get { return bID; }
            set { bID = value; }
        }

        /// <summary>
        /// 文件夹ID
        /// </summary>
        public byte[] FolderID
        {
            get { return bFolderID; }
            set { bFolderID = value; }
        }

        /// <summary>
        /// 短信属性
        /// </summary>
        public int Flags
        {
            get { return flags; }
            set
            {
                // Only values above 0x200 are normalized: the upper bits are masked off, and for
                // messages that originated on the device the unsent bit is cleared. Example: 0x428
                // masks to 0x28; FROMME is set, so UNSENT goes and 0x20 is stored. 0x28 itself is
                // not above 0x200 and is stored unchanged, as are negative values.
                if (value > MSGFLAG_NRN_PENDING)
                {
                    value &= 0x3FF;     //  去掉已忽略的属性，释放出正确的值
                    if ((value & MSGFLAG_FROMME) == MSGFLAG_FROMME)
                    {
                        value &= ~MSGFLAG_UNSENT;   //  由自己发出的短信去掉未发送标记
                    }
                }
                flags = value;
            }
        }

        /// <summary>
        /// 文件夹信息
        /// </summary>
        public SMSFolderItem FolderInfos
        {
            get { return smsFolderItem; }
            set { smsFolderItem = value; }
        }

        /// <summary>
        /// 是否已读
        /// </summary>
        public bool IsRead
        {
            // The read state is the MSGFLAG_READ bit of Flags.
            get { return (Flags & MSGFLAG_READ) == MSGFLAG_READ; }
            set
            {
                // Goes through the Flags setter, so the same normalization applies to the combined
                // value.
                if (value)
                {  // 已读
                    Flags |= MSGFLAG_READ;
                }
                else
                {
                    Flags &= ~MSGFLAG_READ;
                }
            }
        }

        /// <summary>
        /// 是否自己发出
        /// </summary>
        public bool IsFromMe
        {
            get { return (Flags & MSGFLAG_FROMME) == MSGFLAG_FROMME; }
        }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Uses only the first recipient; empty when there are none.
                if (this.RecipientList.Count > 0)
                {
                    return this.RecipientList[0].DisplayName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 联系人移动电话
        /// </summary>
        public string MailAddress
        {
            get
            {
                if (this.RecipientList.Count > 0)
                {
                    return this.RecipientList[0].MailAddress;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Lists each recipient's name, or its address when the name is empty, and skips contacts
        /// with neither. Example: (A, empty) and (empty, 123) give A; 123 once the final separator
        /// is trimmed.
        /// </summary>
        private string GetRecvName()
        {
            string controlString = string.Empty;
            foreach (SMSContact contact in RecipientList)
            {
                if (contact.DisplayName.Length > 0)
                {
                    controlString += contact.DisplayName + "; ";
                }
                else if (contact.MailAddress.Length > 0)
                {
                    controlString += contact.MailAddress + "; ";
                }
            }
            //  Remove whitespace and semicolons on the ends of the string.
            return controlString.TrimEnd(' ').TrimEnd(';');
        }

        private string GetSenderName()
        {
            // Falls back to the address when the sender has no name.
            if (Sender.DisplayName.Length > 0)
            {
                return Sender.DisplayName;
            }
            return Sender.MailAddress;
        }

        /// <summary>
        /// 手机号码
        /// </summary>
        public StringCollection PhoneAddress
        {
            get
            {
                StringCollection strColl = new StringCollection();
                // A received message with a sender address yields that address. Otherwise the
                // result is the recipients' addresses, or, with no recipients, the sender address
                // even if it is empty, so the collection always has at least one entry.
                if ((Flags & MSGFLAG_FROMME) != MSGFLAG_FROMME && Sender.MailAddress.Length > 0)
                {
                    strColl.Add(Sender.MailAddress);
                }
                else if (RecipientList.Count > 0)
                {
                    foreach (SMSContact contact in RecipientList)
                    {
                        strColl.Add(contact.MailAddress);
                    }
                }
                else
                {
                    strColl.Add(Sender.MailAddress);
                }
                return strColl;
            }
        }

        /// <summary>
        /// 手机名称
        /// </summary>
        public string PhoneName
        {
            get
            {
                // Same choice as PhoneAddress, returning names instead of addresses.
                if ((Flags & MSGFLAG_FROMME) != MSGFLAG_FROMME && Sender.MailAddress.Length > 0)
                {
                    return this.GetSenderName();
                }
                else if (RecipientList.Count > 0)
                {
                    return this.GetRecvName();
                }
                return this.GetSenderName();
            }
        }

        /// <summary>
        /// 收件人列表
        /// </summary>
        public List<SMSContact> RecipientList
        {
            get { return this.recipientList; }
            set { this.recipientList = value; }
        }

        /// <summary>
        /// 收件人字符串
        /// </summary>
        public string RecipientString
        {
            get
            {
                string controlString = string.Empty;
                foreach (SMSContact contact in RecipientList)
                {
                    // Each contact becomes name"<address>"; so (A, 123) gives A"<123>"; which is
                    // the format the setter below parses.
                    controlString += string.Format("{0}\"<{1}>\";", contact.DisplayName, contact.MailAddress);
                }
                return controlString;
            }
            set
            {
                List<SMSContact> recvList = new List<SMSContact>();
                // Splits on the closing >"; of each entry and then on "<, so A"<123>";B"<456>";
                // yields contacts (A, 123) and (B, 456). An entry without "< becomes an
                // address-only contact, and one with more than one "< is dropped.
                string[] recipientList = value.Split(new string[] { ">\";" }, StringSplitOptions.RemoveEmptyEntries);
                if (recipientList.Length > 0)
                {
                    foreach (string recipient in recipientList)
                    {
                        string[] info = recipient.Split(new string[] { "\"<" }, StringSplitOptions.None);
                        if (info.Length > 0)
                        {
                            if (info.Length == 2)
                            {
                                SMSContact contact = new SMSContact();
                                contact.DisplayName = info[0];
                                contact.MailAddress = info[1];
                                recvList.Add(contact);
                            }
                            else if (info.Length == 1)
                            {
                                SMSContact contact = new SMSContact();
                                contact.MailAddress = info[0];
                                recvList.Add(contact);
                            }
                        }
                    }
                }
                // The list is always replaced, even by an empty one; a null value throws at Split.
                this.recipientList = recvList;
            }
        }

        public void SetRecipientList(string recipientNumber, string recipentName)
        {
            List<SMSContact> recvList = new List<SMSContact>();
            // Numbers and names are split on ; with empty parts removed, then paired by index. A
            // blank name therefore shifts later names forward, and numbers without a matching name
            // keep an empty name.
            string[] recipientNumbers = recipientNumber.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            string[] recipients = recipentName.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            if (recipientNumbers != null && recipientNumbers.Length > 0)
            {
                for (int i = 0; i < recipientNumbers.Length; i++)
                {
                    if (!string.IsNullOrEmpty(recipientNumbers[i]))
                    {
                        SMSContact contact = new SMSContact();
                        contact.MailAddress = recipientNumbers[i];
                        if (recipients != null && recipients.Length > i)
                            contact.DisplayName = recipients[i];
                        recvList.Add(contact);
                    }
                }
            }
            this.recipientList = recvList;
        }

        /// <summary>
        /// 发件人
        /// </summary>
        public SMSContact Sender
        {
            get { return this.sender; }
            set { this.sender = value; }
        }

        /// <summary>
        /// 发件人姓名
        /// </summary>
        public string SenderName
        {
            // SenderName and SenderMailAddress read and write through the shared Sender object.
            get { return this.Sender.DisplayName; }
            set { this.Sender.DisplayName = value; }
        }

        /// <summary>
        /// 发件人邮箱地址
        /// </summary>
        public string SenderMailAddress
        {
            get { return this.Sender.MailAddress; }
            set
            {
                // Uses the last < and the last >: Ann <123> stores 123, while text without a
                // well-ordered pair is stored unchanged. A null value throws.
                int left = value.LastIndexOf("<");
                int right = value.LastIndexOf(">");
                if (left != -1 && right != -1 && right > left)
                {
                    string text = value.Substring(left + 1, right - left - 1);
                    this.Sender.MailAddress = text;
                }
                else
                {
                    this.Sender.MailAddress = value;
                }
            }
        }

        /// <summary>
        /// SMS主体
        /// </summary>
        public string MessageBody
        {
            get { return this.messageBody; }
            set { this.messageBody = value; }
        }

        /// <summary>
        /// SMS接收时间
        /// </summary>
        public DateTime DateTime
        {
            get { return dateTime; }
            set { this.dateTime = value; }
        }
        #endregion
    }


    /// <summary>
    /// Plain input for SMS.Create and SMS.Create_Add; DateTime stays at its default minimum value
    /// until assigned.
    /// </summary>
    public class CreateSMSStruct
    {
        private List<SMSContact> recvlist = new List<SMSContact>();
        private int flags;
        private SMSContact sender = new SMSContact();
        private string messagebody = string.Empty;
        private DateTime datetime;

        public int Flags
        {
            get { return flags; }
            set { flags = value; }
        }

        public List<SMSContact> RecvList
        {
            get { return recvlist; }
            set { recvlist = value; }
        }

        public SMSContact Sender
        {
            get { return sender; }
            set { sender = value; }
        }

        public string MessageBody
        {
            get { return messagebody; }
            set { messagebody = value; }
        }

        public DateTime DateTime
        {
            get { return datetime; }
            set { datetime = value; }
        }

        /// <summary>
        /// Write-only; parses with Convert.ToDateTime under the current culture and throws on text
        /// it cannot parse.
        /// </summary>
        public string DateTimeString
        {
            set
            {
                datetime = Convert.ToDateTime(value);
            }
        }
    }

    #endregion

    public static class InstallClass
    {

        /// <summary>
        /// 判定是否包含指定标志位
        /// </summary>
        /// <param name="iType">传入的源数据</param>
        /// <param name="iProper">属性位</param>
        /// <returns></returns>
        public static bool Compare(int iType, int iProper)
        {
            // True when every bit of iProper is set in iType: Compare(0x21, 0x20) is true,
            // Compare(0x21, 0x22) is false, and an iProper of 0 always gives true.
            if ((iType & iProper) == iProper)
            {
                return true;
            }
            return false;
        }
    }
}
