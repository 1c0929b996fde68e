/*
 * Loads the device's message store into a tree of SMSFolderItem objects and sends message commands
 * to the device. FindAllSMS reads a stream of type-tagged records: a folder record opens a folder
 * and makes it current in the static m_currentsfi, and each message record that follows is
 * attached to whichever folder is current. The static helpers for move, delete, set flags, send
 * and create each write an SMSFunction code and arguments, invoke Function.SMSWork, and return the
 * IDs the device sends back. The remaining helpers normalize phone numbers and decide whether two
 * messages are duplicates, allowing for bodies split into pages marked like [1/3].
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
namespace WindowsMobile
{
    /// <summary>
    /// SMS
    /// </summary>
    public class SMS
    {
        /// <summary>
        /// Static, so every SMS instance and FindSMSByFolderID share it. It starts as a detached
        /// empty folder, which receives any message record read before the first folder record.
        /// </summary>
        private static SMSFolderItem m_currentsfi = new SMSFolderItem();

        /// <summary>
        /// Filled only by the parameterless FindAllSMS; the byte[] constructor leaves it null.
        /// </summary>
        private byte[] smsData;
        public byte[] SMSData
        {
            get { return smsData; }
        }
        private List<SMSFolderItem> smsFolderList = new List<SMSFolderItem>();
        public List<SMSFolderItem> SMSFolderList
        {
            get { return smsFolderList; }
            set { smsFolderList = value; }
        }
        /// <summary>
        /// Performs a device round trip during construction.
        /// </summary>
        public SMS()
        {
            this.FindAllSMS();
        }
        /// <summary>
        /// Parses an existing dump, such as SMSData from another instance, without contacting the
        /// device.
        /// </summary>
        public SMS(byte[] result)
        {
            this.FindAllSMS(result);
        }
        public void FindAllSMS()
        {
            ByteWriter WriteFindAllSMS = new ByteWriter();
            // The request payload is a single empty byte array, where FindSMSByFolderID sends a
            // folder ID.
            WriteFindAllSMS.Write(new byte[] { });
            byte[] Result = Device.Instance.Command.Invoke(Function.FindAllSMS, WriteFindAllSMS.Buffer, true);
            smsData = Result;
            FindAllSMS(Result);
            

        }
        /// <summary>
        /// Appends to SMSFolderList without clearing it; parsing twice yields duplicate folders
        /// unless Clear is called first.
        /// </summary>
        public void FindAllSMS(byte[] result)
        {
            if (result != null && result.Length > 0)
            {
                ByteReader Read = new ByteReader(ref result);
                while (!Read.IsEnd)
                {
                    // Top-level records are parsed with IsSub false, so GetSMS adds their folders
                    // to smsFolderList. They use root path \ and parent mask USERFOLDER, which
                    // leaves top-level masks unchanged.
                    GetSMS(Read, false, SMSFolderMask.USERFOLDER, @"\");
                }
            }
        }
        public byte[] GetFolderID(SMSFolderMask mask)
        {
            // Only top-level folders are searched; subfolders live in each folder's SubFolderList.
            // Returns the first match, or null.
            foreach (SMSFolderItem item in SMSFolderList)
            {
                if (item.Mask == mask)
                {
                    return item.ID;
                }
            }
            return null;
        }

        public SMSFolderItem GetFolder(SMSFolderMask mask)
        {
            foreach (SMSFolderItem item in SMSFolderList)
            {
                if (item.Mask == mask)
                {
                    return item;
                }
            }
            return null;
        }
        public void Clear()
        {
            if (SMSFolderList.Count > 0)
            {
                SMSFolderList.Clear();
            }
        }
        /// <summary>
        /// Folder record layout: type, subfolder count, ID bytes, mask, name, then nested records.
        /// A message record is the type followed by GetSMSItem's fields. Returns the folder only
        /// for nested calls; top-level folders and message records return null.
        /// </summary>
        private SMSFolderItem GetSMS(ByteReader read, bool IsSub, SMSFolderMask ParentMask,string ParentPath)
        {
            SMSType readeType = (SMSType)read.ReadInt32();
            switch (readeType)
            {
                case SMSType.FOLDER:

                    SMSFolderItem folder = new SMSFolderItem();
                    // Set before the children are read so the folder's own messages attach to it.
                    // Once a nested folder has been parsed, this points at the last folder opened,
                    // so a folder's messages must come before its subfolders in the stream.
                    m_currentsfi = folder;
                    int SubFolderCount = read.ReadInt32();
                    //id
                    folder.ID = read.ReadByteArray();
                    folder.Mask = (SMSFolderMask)read.ReadInt32();
                    // A user folder nested under a folder with a system mask takes the parent's
                    // mask and passes it on through folder.Mask. For example, a USERFOLDER inside
                    // a SENTMAIL folder is reported as SENTMAIL, as are its own children.
                    if (folder.Mask == SMSFolderMask.USERFOLDER)
                    {
                        if (IsSub&&ParentMask!=SMSFolderMask.USERFOLDER)
                        {
                            folder.Mask = ParentMask;
                        }
                    }
                    //name
                    folder.Name = read.ReadString();
                    // The Path setter normalizes slashes: root \ plus Inbox gives \Inbox\, and a
                    // child Work under it gives \Inbox\Work\.
                    folder.Path = ParentPath + folder.Name +@"\";
                    List<SMSFolderItem> lst = new List<SMSFolderItem>();
                    //subfolder
                    for (int i = 1; i <= SubFolderCount; )
                    {
                        // The counter advances only when a nested call returns a folder. Message
                        // records in between return null and are attached to m_currentsfi, so the
                        // loop runs until SubFolderCount folders have been read, however many
                        // messages are interleaved.
                        SMSFolderItem sub = GetSMS(read, true, folder.Mask,folder.Path);
                        if (sub != null)
                        {
                            lst.Add(sub);
                            i++;
                        }
                    }
                    folder.SubFolderList = lst;
                    // Only top-level folders enter smsFolderList; nested ones are returned to
                    // their parent's loop.
                    if (!IsSub)
                    {
                        smsFolderList.Add(folder);
                    }
                    else
                    {
                        return folder;
                    }
                    break;
                case SMSType.SMS:
                    // The message goes to the current folder, which need not be the folder whose
                    // loop is running.
                    m_currentsfi.AddSMS(GetSMSItem(read));
                    break;
            }

            return null;
        }
        /// <summary>
        /// Message layout: flags, ID bytes, a recipient blob, sender name, sender address, time
        /// text, body. The blob is its own stream of name and address pairs.
        /// </summary>
        private static SMSItem GetSMSItem(ByteReader read)
        {
            SMSItem sms = new SMSItem();
            // Assigned through the Flags setter, which normalizes values above
            // MSGFLAG_NRN_PENDING.
            sms.Flags = read.ReadInt32();
            sms.ID = read.ReadByteArray();
            byte[] res = read.ReadByteArray();
            // An empty blob leaves the default empty recipient list.
            if (res != null && res.Length > 0)
            {
                ByteReader resRead = new ByteReader(ref res);
                List<SMSContact> lstRecv = new List<SMSContact>();
                while (!resRead.IsEnd)
                {
                    SMSContact item = new SMSContact();
                    string resName = resRead.ReadString();
                    item.DisplayName = resName;
                    item.MailAddress = resRead.ReadString();
                    lstRecv.Add(item);
                }
                sms.RecipientList = lstRecv;
            }
            sms.SenderName = read.ReadString();
            // The setter keeps only the text between the last < and > when both are present.
            sms.SenderMailAddress = read.ReadString();
            string time = read.ReadString();
            // An empty time string is replaced by the current time. Non-empty text is parsed with
            // Convert.ToDateTime under the current culture, which throws FormatException if the
            // text cannot be parsed.
            if (time.Length > 0)
                sms.DateTime = Convert.ToDateTime(time);
            else
                sms.DateTime = DateTime.Now;

            sms.MessageBody = read.ReadString();
            // Both come from the static current folder at the moment of parsing.
            sms.FolderInfos = m_currentsfi;
            sms.FolderID = m_currentsfi.ID;

            return sms;
        }
        public static List<SMSItem> FindSMSByFolderID(byte[] folderID)
        {
            List<SMSItem> lst = new List<SMSItem>();
            //send
            ByteWriter write = new ByteWriter();
            // The payload is just the folder ID, with no SMSFunction code.
            write.Write(folderID);
            byte[] Result = Device.Instance.Command.Invoke(Function.FindAllSMS, write.Buffer);
            if (Result != null && Result.Length > 0)
            {
                ByteReader read = new ByteReader(ref Result);
                while (!read.IsEnd)
                {
                    // A leading Int32 in each record is read only to move the reader on to the
                    // message fields.
                    int parantfolder = read.ReadInt32();
                    SMSItem sms = GetSMSItem(read);
                    // The messages are the requested folder's, not the one parsed last;
                    // SMSFolderItem.SMSList gives them their folder.
                    sms.FolderID = folderID;
                    lst.Add(sms);
                }
            }
            return lst;
        }
        /// <summary>
        /// Request: MOVE, source folder ID, target folder ID, ID count, then each message ID. The
        /// result lists the ID byte arrays the device returns and is empty when there is no reply.
        /// </summary>
        public static List<byte[]> Move(byte[] folderID, byte[] targetFolderID, List<byte[]> deleteIDList)
        {
            List<byte[]> lst = new List<byte[]>();
            ByteWriter write = new ByteWriter();
            write.Write((int)SMSFunction.MOVE);
            write.Write(folderID);
            write.Write(targetFolderID);
            write.Write(deleteIDList.Count);
            foreach (byte[] item in deleteIDList)
            {
                write.Write(item);
            }
            byte[] Result = Device.Instance.Command.Invoke(Function.SMSWork, write.Buffer);
            if (Result != null && Result.Length > 0)
            {
                ByteReader read = new ByteReader(ref Result);
                while (!read.IsEnd)
                {
                    lst.Add(read.ReadByteArray());
                }
            }
            return lst;
        }
        public static bool Delete(byte[] folderID, byte[] deleteID)
        {
            List<byte[]> delid = new List<byte[]>();
            delid.Add(deleteID);
            List<byte[]> res = Delete(folderID, delid);
            // True only if exactly one ID comes back; its bytes are not compared with deleteID.
            return res.Count == 1;
        }
        public static List<byte[]> Delete(byte[] folderID, List<byte[]> deleteIDList)
        {
            List<byte[]> lst = new List<byte[]>();
            ByteWriter write = new ByteWriter();
            // Same layout as Move without the target folder: DELETE, folder ID, count, IDs.
            write.Write((int)SMSFunction.DELETE);
            write.Write(folderID);
            write.Write(deleteIDList.Count);
            foreach (byte[] item in deleteIDList)
            {
                write.Write(item);
            }
            byte[] Result = Device.Instance.Command.Invoke(Function.SMSWork, write.Buffer);
            if (Result != null && Result.Length > 0)
            {
                ByteReader read = new ByteReader(ref Result);
                while (!read.IsEnd)
                {
                    lst.Add(read.ReadByteArray());
                }
            }
            return lst;
        }
        public static bool SetFlags(byte[] folderID, byte[] smsID, bool setRead)
        {
            List<byte[]> id = new List<byte[]>();
            id.Add(smsID);
            // As with Delete, success is exactly one returned ID.
            List<byte[]> res = SetFlags(folderID, id, setRead);
            return res.Count == 1;
        }
        public static List<byte[]> SetFlags(byte[] folderID, List<byte[]> setIDList, bool setRead)
        {
            List<byte[]> lst = new List<byte[]>();
            ByteWriter write = new ByteWriter();
            write.Write((int)SMSFunction.SETFLAGS);
            write.Write(folderID);
            // The bool comes before the IDs, and unlike Move and Delete no count is written before
            // them.
            write.Write(setRead);
            foreach (byte[] item in setIDList)
            {
                write.Write(item);
            }
            byte[] Result = Device.Instance.Command.Invoke(Function.SMSWork, write.Buffer);
            if (Result != null && Result.Length > 0)
            {
                ByteReader read = new ByteReader(ref Result);
                while (!read.IsEnd)
                {
                    lst.Add(read.ReadByteArray());
                }
            }
            return lst;
        }
        /// <summary>
        /// send
        /// </summary>
        public static bool SendMessage(List<SMSContact> RecvList, string MessageBody)
        {
            ByteWriter write = new ByteWriter();
            // For device models whose name contains one of these substrings, matched
            // case-insensitively, the request uses CREATEANDSEND and a sent-folder copy is written
            // afterwards. Other models use SEND.
            if (DeviceInformation.Model.ToLower().Contains("hd") || DeviceInformation.Model.ToLower().Contains("t8282") || DeviceInformation.Model.ToLower().Contains("t8288") ||
                DeviceInformation.Model.ToLower().Contains("t8585") ||DeviceInformation.Model.ToLower().Contains("hd2"))
                write.Write((int)SMSFunction.CREATEANDSEND);
            else
                write.Write((int)SMSFunction.SEND);
            // A null list is sent as a count of 0.
            if (RecvList == null)
            {
                RecvList = new List<SMSContact>();
            }
            // Layout after the code: recipient count, a name and address for each recipient, then
            // the body.
            write.Write(RecvList.Count);
            foreach (SMSContact item in RecvList)
            {
                write.Write(item.DisplayName);
                write.Write(item.MailAddress);
            }
            write.Write(MessageBody);
            byte[] Result = Device.Instance.Command.Invoke(Function.SMSWork, write.Buffer);
            if (Result != null && Result.Length > 0)
            {
                // The copy is a second request: a CREATEFOLDER header for SENTMAIL with an empty
                // path, then one message record per recipient.
                if (DeviceInformation.Model.ToLower().Contains("hd") || DeviceInformation.Model.ToLower().Contains("t8282") || DeviceInformation.Model.ToLower().Contains("t8288") ||
                DeviceInformation.Model.ToLower().Contains("t8585") || DeviceInformation.Model.ToLower().Contains("hd2"))
                {
                    ByteWriter writebw = new ByteWriter();
                    Create_Folder(SMSFolderMask.SENTMAIL, "", ref writebw);
                    foreach (SMSContact item in RecvList)
                    {
                        SMSItem smsitem = new SMSItem();
                        smsitem.ID = BitConverter.GetBytes(0);
                        // Each copy carries the recipient's number in the sender address; its
                        // recipient list stays empty.
                        smsitem.SenderMailAddress = item.MailAddress;
                        smsitem.MessageBody = MessageBody;
                        // 33 is 0x21, MSGFLAG_FROMME (0x20) combined with MSGFLAG_READ (0x01).
                        smsitem.Flags = 33;
                        smsitem.DateTime = DateTime.Now;
                        Create_Add(smsitem, ref writebw);
                    }
                    // The reply to the copy is not examined; the method returns true because the
                    // send itself got a reply.
                    Create_Send(ref writebw);
                }
                return true;
            }
            return false;

        }
        /// <summary>
        /// Writes the header that Create_Add records follow. A null writer is replaced, which is
        /// why the writer is passed by ref.
        /// </summary>
        public static void  Create_Folder(SMSFolderMask mask, string FolderPath, ref ByteWriter write)
        {
            if (write == null)
            {
                write = new ByteWriter();
            }

            write.Write((int)SMSFunction.CREATEFOLDER);
            write.Write((int)mask);
            write.Write(FolderPath);
            
        }
        public static void Create_Add(SMSItem smsinfo, ref ByteWriter write)
        {
            CreateSMSStruct createInfo = new CreateSMSStruct();
            // Copies references, so the struct shares the item's recipient list and sender object.
            createInfo.RecvList = smsinfo.RecipientList;
            createInfo.Sender = smsinfo.Sender;
            createInfo.MessageBody = smsinfo.MessageBody;
            createInfo.DateTime = smsinfo.DateTime;
            createInfo.Flags = smsinfo.Flags;
            Create_Add(createInfo, ref write);
        }
        /// <summary>
        /// Writes one record per page with no operation code of its own, so it must follow a header
        /// from Create_Folder. Each page repeats the recipients, sender, date and flags.
        /// </summary>
        public static void Create_Add(CreateSMSStruct createInfo, ref ByteWriter write)
        {
            int MaxLength = 210;
            string strTemp = createInfo.MessageBody;
            // Worked example: a 500-character body gives 500 / 210 = 2 with 80 left over, so 3
            // pages: [1/3] plus characters 0-209, [2/3] plus 210-419, [3/3] plus 420-499. A
            // 420-character body divides evenly into 2 pages.
            int SplitCount = strTemp.Length / MaxLength;

            //首先判断是否整除，如果有余出，说明需要额外需要将结果+1;当消息存在段数时,增加1段
            if (strTemp.Length % MaxLength != 0)
            {
                // A body that already starts with a bracket marker, does not end with ] and has at
                // most 210 characters after the first ] gets no extra page. For example, a
                // 5-character marker plus 208 characters (213 in all) stays at 1 page and is
                // written unchanged.
                if (strTemp.StartsWith("[") && strTemp.IndexOf("]") > 0 && !strTemp.EndsWith("]") && strTemp.Substring(strTemp.IndexOf("]") + 1).Length <= MaxLength)
                {

                }
                else
                {
                    SplitCount = SplitCount + 1;
                }
            }

            // Reached with 0 only for an empty body or a marked body shorter than 210 characters;
            // both are written as a single unmarked page.
            if (SplitCount <= 0)
            {
                SplitCount = 1;
            }
            for (int PageIndex = 1; PageIndex <= SplitCount; PageIndex++)
            {

                //send

                write.Write(createInfo.RecvList.Count);
                foreach (SMSContact item in createInfo.RecvList)
                {
                    write.Write(item.DisplayName);
                    write.Write(item.MailAddress);
                }
                write.Write(createInfo.Sender.DisplayName);
                write.Write(createInfo.Sender.MailAddress);
                //截取字符 
                if (SplitCount > 1)
                {
                    int trimLength = MaxLength;

                    // The last page takes whatever remains when fewer than 210 characters are
                    // left.
                    if (strTemp.Length < trimLength)
                    {
                        trimLength = strTemp.Length;
                    }

                    string SplitString = strTemp.Substring(0, trimLength);
                    //从剩余部分截取起始位置
                    strTemp = strTemp.Substring(trimLength);

                    string PageString = string.Format("[{0}/{1}]", PageIndex, SplitCount);
                    write.Write(PageString + SplitString);
                }
                else
                {
                    write.Write(strTemp);
                }

                // Dates are written as yyyy-MM-dd HH:mm:ss text with a 24-hour clock; Create uses
                // the same format.
                string messagedate = createInfo.DateTime.ToString("yyyy-MM-dd HH:mm:ss");
                write.Write(messagedate);
                write.Write(createInfo.Flags);
            }
        }
        public static void Create_Send(ref ByteWriter write)
        {
            // Sends whatever the writer holds; the reply is not inspected and nothing is returned.
            byte[] Result = Device.Instance.Command.Invoke(Function.SMSWork, write.Buffer);
            if (Result != null && Result.Length > 0)
            {
            }
        }
        /// <summary>
        /// Writes a single unsplit record under CREATE into the given folder; unlike Create_Add,
        /// long bodies are not paged.
        /// </summary>
        public static void Create(byte[] folderID, CreateSMSStruct createInfo)
        {

            ByteWriter write = new ByteWriter();
            write.Write((int)SMSFunction.CREATE);
            write.Write(folderID);
            write.Write(createInfo.RecvList.Count);
            foreach (SMSContact item in createInfo.RecvList)
            {
                write.Write(item.DisplayName);
                write.Write(item.MailAddress);
            }
            write.Write(createInfo.Sender.DisplayName);
            write.Write(createInfo.Sender.MailAddress);
            write.Write(createInfo.MessageBody);
            write.Write(createInfo.DateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            write.Write(createInfo.Flags);
            byte[] Result = Device.Instance.Command.Invoke(Function.SMSWork, write.Buffer);
            if (Result != null && Result.Length > 0)
            {
            }
        }
        /// <summary>
        /// 重整号码，去掉 中国，香港，台湾，其它国家电话国籍编码，及调整为本地电话号码
        /// 以便于进行比较
        /// </summary>
        /// <param name="number">需要转换的号码</param>
        public static string GeneralNumber(string number)
        {
            // Keeps digits and the characters +, & and ^, then ensures a leading +. Each prefix
            // group is tried only if the number is longer than that group's threshold. Example:
            // +86 138 0000 0000 becomes +8613800000000 (14 characters), which passes the
            // length-over-13 check, loses +86 and ends as 13800000000. A null input makes
            // Regex.Replace throw.
            string phoneNumber = System.Text.RegularExpressions.Regex.Replace(number, @"[^0-9&^+]", string.Empty);
            if (!string.IsNullOrEmpty(phoneNumber) && phoneNumber[0] != '+')
                phoneNumber = '+' + phoneNumber;

            //去掉国家编码，比如+19999999999中，前面的+1，去掉后的结果为9999999999
            if (phoneNumber.Length > 14)
            {
                string[] regions = new string[] { "+852", "+886", "+853" };
                foreach (string region in regions)
                {
                    if (phoneNumber.StartsWith(region))
                        phoneNumber = phoneNumber.Substring(region.Length);
                }
            }

            if (phoneNumber.Length > 13)
            {
                string[] regions = new string[] { "+86", "+44", "+61" };
                foreach (string region in regions)
                {
                    if (phoneNumber.StartsWith(region))
                        phoneNumber = phoneNumber.Substring(region.Length);
                }
            }

            if (phoneNumber.Length > 12)
            {
                string[] regions = new string[] { "+1", "+7" };
                foreach (string region in regions)
                {
                    if (phoneNumber.StartsWith(region))
                        phoneNumber = phoneNumber.Substring(region.Length);
                }
            }

            //去除代表运镶商的上网标识
            phoneNumber = phoneNumber.TrimStart('+');
            // Each prefix is tested in array order against the number as already shortened, so
            // more than one may be removed.
            string[] signs = new string[] { "12593", "17909", "79458", "11618", "197202", "12591", "17911", "17951", "17996", "11808", "10131", "10193", "12520", "106", "2520" };

            // Finally the leading + and every leading 0 are removed, so 0123456789 ends as
            // 123456789.
            foreach (string sign in signs)
            {
                if (phoneNumber.StartsWith(sign))
                    phoneNumber = phoneNumber.Substring(sign.Length);
            }

            //中国上网号码带有运营商前缀，因此调整为本地号码
            return phoneNumber.TrimStart('+').TrimStart('0');
        }

        /// <summary>
        /// 比较两个号码重整后是否相同
        /// </summary>
        public static bool ContainsNumber(string number1, string number2)
        {
            // Compares the full normalized strings for equality, not containment.
            string num1, num2;
            num1 = GeneralNumber(number1);
            num2 = GeneralNumber(number2);
            return num1 == num2;
        }
        /// <summary>
        /// Joins with semicolons and removes all trailing semicolons: {a, b} gives a;b, and {a,
        /// empty} gives a. Null or empty input gives an empty string.
        /// </summary>
        public static string ConvertListToString(List<string> lst)
        {
            if (lst == null || lst.Count <= 0)
            {
                return string.Empty;
            }

            string strBack = string.Empty;
            foreach (string item in lst)
            {
                strBack = strBack + item + ";";
            }
            strBack = strBack.TrimEnd('"');
            if (!string.IsNullOrEmpty(strBack))
            {
                if (strBack.EndsWith(";"))
                {
                    strBack = strBack.TrimEnd(';');
                }
            }
            return strBack;
        }
        /// <summary>
        /// 判断短信是否在列表中,如果地址，时间都和列表中任意一项相同，则认为发生了冲突
        /// </summary>
        public static bool CheckConflict(List<SMSItem> lstSMSItem, SMSItem sItem)
        {
            // Returns false for a null item, a null or empty list, or when no item with matching
            // addresses has a matching body within one second (inclusive) of sItem's time.
            if (lstSMSItem != null && lstSMSItem.Count > 0 && sItem != null)
            {
                int MaxLength = 210;
                string strSrcBody = sItem.MessageBody;
                // The source has its "[n/m]" marker removed here, so the test below asks the
                // original body whether it was split.
                if (CheckIsSplited(strSrcBody))
                {
                    //如果已经被分割替换为带[1/3][2/3][3/3]的短信内容后，需要去掉再进行整条短信比较,如果获取进行长度检测则必须考虑[1/3][2/3][3/3]的内容根据分页数进行长度检测
                    //否则无法匹配
                    //重整之后，实际内容，如[1/3][2/3][3/3]1234567890123,如果从“]”+1开始截取，则截取123456789012,但为210，故去掉的字符不计入210
                    strSrcBody = strSrcBody.Substring(strSrcBody.IndexOf("]") + 1);
                }


                foreach (SMSItem item in lstSMSItem)
                {
                    // Addresses are compared pairwise in order after GeneralNumber, so recipients
                    // listed in a different order do not match.
                    if (CompareAaddress(item.PhoneAddress, sItem.PhoneAddress))
                    {
                        string strDstBody = item.MessageBody;

                        //判断字符内容，以判断是否相等,如果是分割短信，目标短信未分割过
                        if (!CheckIsSplited(strDstBody) && CheckIsSplited(sItem.MessageBody))
                        {
                            //(短信内容比较时，只要包含源短信就算，如1234567890；1234567890+[1/3][2/3][3/3]1234567890123 是一样的
                            //从输出框输入的message，会分成111按照1234567890+[1/3][2/3][3/3]123456789012的格式发出去
                            //如果目标短信包含源短信内容
                            if (strDstBody.IndexOf(strSrcBody) >= 0)
                            {
                                //判断时间
                                TimeSpan ts = sItem.DateTime - item.DateTime;
                                // Example: source [2/3]abc against unsplit target xyzabc from the
                                // same address, 0.5 seconds apart, is a conflict because xyzabc
                                // contains abc.
                                if (Math.Abs(ts.TotalSeconds) <= 1)
                                {
                                    return true;
                                }
                            }
                            // A split source against an unsplit target is decided by containment
                            // alone; the equality test below is skipped.
                            continue;
                        }
                        else if (CheckIsSplited(strDstBody))
                        {
                            // A split target is compared without its leading marker.
                            strDstBody = strDstBody.Substring(strDstBody.IndexOf("]") + 1);
                        }

                        if (strDstBody.Length > MaxLength)
                        {
                            strDstBody = strDstBody.Substring(0, MaxLength);
                        }
                        // Both bodies are cut to their first 210 characters before the equality
                        // test. strSrcBody keeps the cut for later items, which gives the same
                        // result, since cutting again changes nothing.
                        if (strSrcBody.Length > MaxLength)
                        {
                            strSrcBody = strSrcBody.Substring(0, MaxLength);
                        }

                        if (strDstBody == strSrcBody)
                        {
                            TimeSpan ts = sItem.DateTime - item.DateTime;
                            if (Math.Abs(ts.TotalSeconds) <= 1)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 判读短信是否被分割
        /// </summary>
        public static bool CheckIsSplited(string messageBody)
        {
            //如果被分割过，则进行分割后的判断,[1/3]+1234567890123456
            int beginIndex = messageBody.IndexOf("[");
            int countIndex = messageBody.IndexOf("/");
            int endIndex = messageBody.IndexOf("]");

            // All three must hold: the text starts with [, it does not end with ], and the first /
            // lies between the first [ and the first ]. Example: [1/3]hello is split; [1/3] alone
            // is not; [note] a/b is not, because its / comes after the ].
            if (messageBody.StartsWith("[") && !messageBody.EndsWith("]") && countIndex > beginIndex && endIndex > countIndex)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 比较两个地址列表一致
        /// </summary>
        /// <param name="firstAddress">第一个地址列表</param>
        /// <param name="secondAddress">第二个地址列表</param>
        /// <returns>true:地址一致，否则false</returns>
        public static bool CompareAaddress(List<string> firstAddress, List<string> secondAddress)
        {
            // Null and empty lists count as equal to each other. A null list against a non-empty
            // one, or lists of different lengths, do not match.
            if (firstAddress == null || firstAddress.Count <= 0)
            {
                if (secondAddress == null || secondAddress.Count <= 0)
                {
                    return true;
                }
            }
            if (firstAddress == null && secondAddress != null || (firstAddress != null && secondAddress == null))
            {
                return false;
            }

            if (firstAddress.Count == secondAddress.Count)
            {
                for (int i = 0; i < firstAddress.Count; i++)
                {
                    // Example: +86 138 0000 0000 and 13800000000 normalize to the same string and
                    // match.
                    if (!GeneralNumber(firstAddress[i]).Equals(GeneralNumber(secondAddress[i])))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
