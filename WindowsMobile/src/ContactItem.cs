/*
 * Holds one contact as a table of string values keyed by PIMPR_CONTACT field ids, with typed
 * properties that read and write that table through GetItem and AddItem. Fields that are missing
 * read as empty strings. FileAs and the three composite address getters fall back to values built
 * from other fields. Besides the table, each object carries an item type, an object id, a
 * smart-property id, raw picture bytes that Image decodes on demand, and a free-form Tag. Clone
 * copies every property that has a public setter by reflection. GetAddressArray gathers a set of
 * fields as digit-only strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;

namespace WindowsMobile
{
    /// <summary>
    /// 联系人
    /// </summary>
    public class ContactItem
    {
        /// <summary>
        /// Field store for the contact: keys are PIMPR_CONTACT values and values are the strings
        /// passed to AddItem. Every named property and GetItem read it. InternalHashTable hands out
        /// this same instance, so changes made through that property show up here directly.
        /// </summary>
        protected System.Collections.Hashtable currentFileds = new System.Collections.Hashtable();
        /// <summary>
        /// Starts as olContactItem for every new instance; only the ItemType setter changes it, and
        /// Clone carries it over as a plain value.
        /// </summary>
        protected OlItemType itemtype = OlItemType.olContactItem;

        /// <summary>
        /// 深层复制
        /// </summary>
        /// <returns></returns>
        public ContactItem Clone()
        {
            // Builds the copy from the runtime type, so a subclass clones as that subclass. The
            // type needs a public parameterless constructor, or this call throws.
            object tmp = Activator.CreateInstance( GetType());
            // Both arrays come from the same runtime type, so index pos pairs each property of the
            // copy with the same property of this object.
            System.Reflection.PropertyInfo[] properties1 = tmp.GetType().GetProperties();
            System.Reflection.PropertyInfo[] properties2 = this.GetType().GetProperties();
            for( int pos = 0; pos < properties2.Length; ++pos)
            {
                // GetSetMethod with no arguments returns only a public setter, so properties whose
                // setter is not public are skipped as well.
                System.Reflection.MethodInfo m = properties1[pos].GetSetMethod();
                // Properties without a setter are skipped, and copying goes on with the rest.
                // Read-only properties such as Image and SIMPhone are therefore not copied
                // themselves.
                if( m == null)
                {
                    continue;
                }
                else
                {
                    // Values are read through the getters, not from fields, so derived getters
                    // hand over their computed result. With FILEAS unset but FirstName "Ann" and
                    // LastName "Lee", FileAs returns "AnnLee", and the setter then stores that
                    // string under FILEAS in the copy. Unset fields read as "" and reach the copy
                    // as "" entries.
                    object obj = properties2[pos].GetValue( this, null);
                    // ICloneable values get their own Clone. The Hashtable behind
                    // InternalHashTable becomes a separate table with the same keys and strings,
                    // and the Picture array becomes a new array with the same bytes. Strings also
                    // take this path, and their Clone returns the same instance. Because
                    // InternalHashTable replaces the copy's whole table while the string setters
                    // write into it, which value the copy keeps for a field depends on the order
                    // GetProperties lists them.
                    if( obj is ICloneable)
                    {
                        properties1[pos].SetValue( tmp, ((ICloneable)obj).Clone(), null);
                    }
                    else
                    {
                        // Non-cloneable values are assigned as they are: boxed OID, SmartProp and
                        // ItemType values are independent copies, while any other reference, such
                        // as a non-cloneable Tag, is shared with the original.
                        properties1[pos].SetValue( tmp, obj, null);
                    }
                }
            }
            // The cast holds because tmp was created from GetType(), which is ContactItem or a
            // subclass of it.
            return (ContactItem)tmp;
        }

        /// <summary>
        /// 获取为List类型的电话号码数组。
        /// 去掉了非数字。
        /// </summary>
        /// <returns></returns>
        public List<string> GetAddressArray()
        {
            // A new list is built on each call. Fields that are missing or empty add nothing, so a
            // contact with none of them set gives an empty list.
            List<string> list = new List<string>();
            string tmp;
            foreach (PIMTP_CONTACT t in Enum.GetValues(typeof(PIMTP_CONTACT)))
            {
                // Each PIMTP_CONTACT value is converted to PIMPR_CONTACT by its underlying number,
                // so a field is found only where the two enums share the same number for it.
                tmp = GetItem( (PIMPR_CONTACT)t);
                if( !string.IsNullOrEmpty( tmp))
                {
                    // Non-digits are stripped after the emptiness check. For example, "+1 (555)
                    // 010-2000" becomes "15550102000", while a value with no digits at all, such
                    // as "n/a", adds an empty string to the list.
                    list.Add( System.Text.RegularExpressions.Regex.Replace( tmp, "[^0-9]", string.Empty));
                }
            }
            return list;
        }

        /// <summary>
        /// 所有属性集合
        /// </summary>
        public System.Collections.Hashtable InternalHashTable
        {
            // Returns the live table, not a copy; adding or removing keys through it changes what
            // every named property returns.
            get
            {
                return currentFileds;
            }
            // Replaces the whole store, so every later getter and setter works on the new table
            // and it must not be null. Keys must be PIMPR_CONTACT values to be found, and values
            // must be strings, or the cast in GetItem throws InvalidCastException.
            set
            {
                currentFileds = value;
            }
        }

        public OlItemType ItemType
        {
            get
            {
                return itemtype;
            }
            set
            {
                itemtype = value;
            }
        }

        /// <summary>
        /// Object ID of item
        /// </summary>
        protected int oid;
        /// <summary>
        /// Object ID of contact
        /// </summary>
        public int OID
        {
            get
            {
                return oid;
            }
            set
            {
                oid = value;
            }
        }

        protected ulong smartprop;
        /// <summary>
        /// SmartProperty ID of contact
        /// </summary>
        public ulong SmartProp
        {
            get
            {
                return smartprop;
            }
            set
            {
                smartprop = value;
            }
        }

        /// <summary>
        /// 专门准备存放联系人图像信息的缓冲区
        /// </summary>
        protected byte[] picture;
        /// <summary>
        /// 获取或设置图像
        /// </summary>
        public byte[] Picture
        {
            get
            {
                return picture;
            }
            // Bytes are kept as given, with no format check; Image decodes them on each read, and
            // Clone gives the copy its own array with the same bytes.
            set
            {
                picture = value;
            }
        }

        /// <summary>
        /// 自动分析图像信息并通过相关数据返回图像，不支持的类型返回Null值
        /// </summary>
        public Image Image
        {
            get
            {
                // Every read decodes the buffer again and returns a new Image object, so callers
                // that read it twice hold two separate images.
                Image image = null;
                try
                {
                    // A null buffer, or one of 12 bytes or fewer, is not decoded and yields null.
                    if (picture != null && picture.Length > 12)
                    {
                        // The stream is not disposed because an Image loaded by Image.FromStream
                        // keeps reading from its stream, so the stream must stay open while the
                        // image is in use.
                        System.IO.MemoryStream mem = new System.IO.MemoryStream(picture);
                        // Passing true asks FromStream to validate the data. Any format it cannot
                        // read throws and lands in the catch below, so unreadable data gives null
                        // instead of an exception.
                        image = Image.FromStream(mem, true);
                    }
                }
                catch
                {
                    image = null;
                }
                return image;
            }
        }

        private object tag;
        /// <summary>
        /// 用户自定义属性
        /// </summary>
        public object Tag
        {
            get
            {
                return tag;
            }
            // Any object may be stored. Clone gives the copy a Clone result when the object
            // implements ICloneable, and the same reference otherwise.
            set
            {
                tag = value;
            }
        }

        /// <summary>
        /// 新增具体的属性值对
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        public void AddItem(PIMPR_CONTACT id, string value)
        {
            // Remove-then-Add makes this an overwrite, so setting FirstName twice keeps only the
            // second value. A null value is stored as null, and GetItem then returns null rather
            // than "".
            if (currentFileds.ContainsKey(id))
            {
                currentFileds.Remove(id);
            }
            currentFileds.Add(id, value);
        }
        /// <summary>
        /// 获取具体的属性值对
        /// </summary>
        public string GetItem(PIMPR_CONTACT id)
        {
            // Missing keys read as "", so unset fields come back as empty strings, not null; this
            // is what lets FileAs and the address getters test Length directly.
            return currentFileds.Contains(id) ?
                (string)currentFileds[id] : "";
        }

        /// <summary>
        /// 同“displayname”。
        /// 如果该属性为空，则会自动转换为 FirstName+LastName。
        /// </summary>
        public string FileAs
        {
            get
            {
                string tmp = GetItem(PIMPR_CONTACT.FILEAS);
                // FILEAS wins when it holds at least one character. Otherwise the result is
                // FIRST_NAME and LAST_NAME joined with no separator: "Ann" and "Lee" give
                // "AnnLee", and both unset give "". DISPLAY_NAME is not consulted.
                if (tmp.Length > 0)
                {
                    return tmp;
                }
                else
                {
                    return GetItem(PIMPR_CONTACT.FIRST_NAME) +
                        GetItem(PIMPR_CONTACT.LAST_NAME); ;
                }
            }
            set
            {
                // Writes only FILEAS. The getter returns it whenever it is non-empty, and setting
                // "" brings back the name fallback.
                AddItem(PIMPR_CONTACT.FILEAS, value);
            }
        }

        /// <summary>
        /// 头衔（博士，教授等）
        /// </summary>
        public string Title
        {

            get
            {
                return GetItem(PIMPR_CONTACT.TITLE);
            }
            set
            {
                AddItem(PIMPR_CONTACT.TITLE, value);
            }
        }

        /// <summary>
        /// 名
        /// </summary>
        public string FirstName
        {

            get
            {
                // Also read by the FileAs fallback when FILEAS is empty, so changing it can change
                // FileAs.
                return GetItem(PIMPR_CONTACT.FIRST_NAME);
            }
            set
            {
                AddItem(PIMPR_CONTACT.FIRST_NAME, value);
            }
        }

        /// <summary>
        /// 中间名
        /// </summary>
        public string MiddleName
        {
            get
            {
                return GetItem(PIMPR_CONTACT.MIDDLE_NAME);
            }
            set
            {
                AddItem(PIMPR_CONTACT.MIDDLE_NAME, value);
            }
        }

        /// <summary>
        /// 姓
        /// </summary>
        public string LastName
        {
            get
            {
                // Also read by the FileAs fallback, placed directly after the first name with no
                // space.
                return GetItem(PIMPR_CONTACT.LAST_NAME);
            }
            set
            {
                AddItem(PIMPR_CONTACT.LAST_NAME, value);
            }
        }

        /// <summary>
        /// 后缀
        /// </summary>
        public string Suffix
        {

            get
            {
                return GetItem(PIMPR_CONTACT.SUFFIX);
            }
            set
            {
                AddItem(PIMPR_CONTACT.SUFFIX, value);
            }
        }

        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName
        {
            get
            {
                return GetItem(PIMPR_CONTACT.NICKNAME);
            }
            set
            {
                AddItem(PIMPR_CONTACT.NICKNAME, value);
            }
        }

        /// <summary>
        /// 日语名
        /// </summary>
        public string YomiFirstName
        {
            get
            {
                return GetItem(PIMPR_CONTACT.YOMI_FIRSTNAME);
            }
            set
            {
                AddItem(PIMPR_CONTACT.YOMI_FIRSTNAME, value);
            }
        }

        /// <summary>
        /// 日语姓
        /// </summary>
        public string YomiLastName
        {
            get
            {
                return GetItem(PIMPR_CONTACT.YOMI_LASTNAME);
            }
            set
            {
                AddItem(PIMPR_CONTACT.YOMI_LASTNAME, value);
            }
        }

        /// <summary>
        /// 公司的日语名
        /// </summary>
        public string YomiCompany
        {
            get
            {
                return GetItem(PIMPR_CONTACT.YOMI_COMPANY);
            }
            set
            {
                AddItem(PIMPR_CONTACT.YOMI_COMPANY, value);
            }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get
            {
                return GetItem(PIMPR_CONTACT.COMPANY_NAME);
            }
            set
            {
                AddItem(PIMPR_CONTACT.COMPANY_NAME, value);
            }
        }

        /// <summary>
        /// 部门
        /// </summary>
        public string DepartMent
        {
            get
            {
                return GetItem(PIMPR_CONTACT.DEPARTMENT);
            }
            set
            {
                AddItem(PIMPR_CONTACT.DEPARTMENT, value);
            }
        }

        /// <summary>
        /// 工作职务
        /// </summary>
        public string JobTitle
        {
            get
            {
                return GetItem(PIMPR_CONTACT.JOB_TITLE);
            }
            set
            {
                AddItem(PIMPR_CONTACT.JOB_TITLE, value);
            }
        }

        /// <summary>
        /// 经理
        /// </summary>
        public string Manager
        {
            get
            {
                return GetItem(PIMPR_CONTACT.MANAGER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.MANAGER, value);
            }
        }

        /// <summary>
        /// 办公地址
        /// </summary>
        public string OfficeLocation
        {
            get
            {
                return GetItem(PIMPR_CONTACT.OFFICE_LOCATION);
            }
            set
            {
                AddItem(PIMPR_CONTACT.OFFICE_LOCATION, value);
            }
        }

        /// <summary>
        /// 助理姓名
        /// </summary>
        public string AssistantName
        {
            get
            {
                return GetItem(PIMPR_CONTACT.ASSISTANT_NAME);
            }
            set
            {
                AddItem(PIMPR_CONTACT.ASSISTANT_NAME, value);
            }
        }

        /// <summary>
        /// 电子邮箱地址
        /// </summary>
        public string Email1Address
        {
            get
            {
                return GetItem(PIMPR_CONTACT.EMAIL1_ADDRESS);
            }
            set
            {
                AddItem(PIMPR_CONTACT.EMAIL1_ADDRESS, value);
            }
        }

        /// <summary>
        /// 电子邮箱地址
        /// </summary>
        public string Email2Address
        {
            get
            {
                return GetItem(PIMPR_CONTACT.EMAIL2_ADDRESS);
            }
            set
            {
                AddItem(PIMPR_CONTACT.EMAIL2_ADDRESS, value);
            }
        }

        /// <summary>
        /// 电子邮箱地址
        /// </summary>
        public string Email3Address
        {
            get
            {
                return GetItem(PIMPR_CONTACT.EMAIL3_ADDRESS);
            }
            set
            {
                AddItem(PIMPR_CONTACT.EMAIL3_ADDRESS, value);
            }
        }

        /// <summary>
        /// 即时通地址
        /// </summary>
        public string IM1Address
        {
            get
            {
                return GetItem(PIMPR_CONTACT.IM1_ADDRESS);
            }
            set
            {
                AddItem(PIMPR_CONTACT.IM1_ADDRESS, value);
            }
        }

        /// <summary>
        /// 即时通地址
        /// </summary>
        public string IM2Address
        {
            get
            {
                return GetItem(PIMPR_CONTACT.IM2_ADDRESS);
            }
            set
            {
                AddItem(PIMPR_CONTACT.IM2_ADDRESS, value);
            }
        }

        /// <summary>
        /// 即时通地址
        /// </summary>
        public string IM3Address
        {
            get
            {
                return GetItem(PIMPR_CONTACT.IM3_ADDRESS);
            }
            set
            {
                AddItem(PIMPR_CONTACT.IM3_ADDRESS, value);
            }
        }

        /// <summary>
        /// 移动电话
        /// </summary>
        public string MobileTelephoneNumber
        {
            get
            {
                return GetItem(PIMPR_CONTACT.MOBILE_TELEPHONE_NUMBER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.MOBILE_TELEPHONE_NUMBER, value);
            }
        }

        /// <summary>
        /// 公司电话
        /// </summary>
        public string BusinessTelephoneNumber
        {
            get
            {
                return GetItem(PIMPR_CONTACT.BUSINESS_TELEPHONE_NUMBER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.BUSINESS_TELEPHONE_NUMBER, value);
            }
        }

        /// <summary>
        /// 公司电话侯选
        /// </summary>
        public string Business2TelephoneNumber
        {
            get
            {
                return GetItem(PIMPR_CONTACT.BUSINESS2_TELEPHONE_NUMBER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.BUSINESS2_TELEPHONE_NUMBER, value);
            }
        }

        /// <summary>
        /// 住宅电话
        /// </summary>
        public string HomeTelephoneNumber
        {

            get
            {
                return GetItem(PIMPR_CONTACT.HOME_TELEPHONE_NUMBER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.HOME_TELEPHONE_NUMBER, value);
            }
        }

        /// <summary>
        /// 住宅电话侯选
        /// </summary>
        public string Home2TelephoneNumber
        {
            get
            {
                return GetItem(PIMPR_CONTACT.HOME2_TELEPHONE_NUMBER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.HOME2_TELEPHONE_NUMBER, value);
            }
        }

        /// <summary>
        /// 公司传真
        /// </summary>
        public string BusinessFaxNumber
        {
            get
            {
                return GetItem(PIMPR_CONTACT.BUSINESS_FAX_NUMBER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.BUSINESS_FAX_NUMBER, value);
            }
        }

        /// <summary>
        /// 住宅传真
        /// </summary>
        public string HomeFaxNumber
        {
            get
            {
                return GetItem(PIMPR_CONTACT.HOME_FAX_NUMBER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.HOME_FAX_NUMBER, value);
            }
        }

        /// <summary>
        /// BP电话
        /// </summary>
        public string PagerNumber
        {
            get
            {
                return GetItem(PIMPR_CONTACT.PAGER_NUMBER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.PAGER_NUMBER, value);
            }
        }

        /// <summary>
        /// 车载电话
        /// </summary>
        public string CarTelephoneNumber
        {
            get
            {
                return GetItem(PIMPR_CONTACT.CAR_TELEPHONE_NUMBER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.CAR_TELEPHONE_NUMBER, value);
            }
        }

        /// <summary>
        /// 无线电话
        /// </summary>
        public string RadioTelephoneNumber
        {
            get
            {
                return GetItem(PIMPR_CONTACT.RADIO_TELEPHONE_NUMBER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.RADIO_TELEPHONE_NUMBER, value);
            }
        }

        /// <summary>
        /// 单位总机
        /// </summary>
        public string CompanyTelephoneNumber
        {
            get
            {
                return GetItem(PIMPR_CONTACT.COMPANY_TELEPHONE_NUMBER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.COMPANY_TELEPHONE_NUMBER, value);
            }
        }

        /// <summary>
        /// 助理电话
        /// </summary>
        public string AssistantTelephoneNumber
        {
            get
            {
                return GetItem(PIMPR_CONTACT.ASSISTANT_TELEPHONE_NUMBER);
            }
            set
            {
                AddItem(PIMPR_CONTACT.ASSISTANT_TELEPHONE_NUMBER, value);
            }
        }

        /// <summary>
        /// SMS电话
        /// </summary>
        public string SMS
        {
            get
            {
                return GetItem(PIMPR_CONTACT.SMS);
            }
            set
            {
                AddItem(PIMPR_CONTACT.SMS, value);
            }
        }

        /// <summary>
        /// MMS电话
        /// </summary>
        public string MMS
        {
            get
            {
                return GetItem(PIMPR_CONTACT.MMS);
            }
            set
            {
                AddItem(PIMPR_CONTACT.MMS, value);
            }
        }

        /// <summary>
        /// 显示名，同“FileAs”属性
        /// </summary>
        public string DisplayName
        {
            // Reads DISPLAY_NAME only and has no fallback, unlike FileAs; the two are separate
            // keys and setting one does not touch the other.
            get
            {
                return GetItem(PIMPR_CONTACT.DISPLAY_NAME);
            }
            set
            {
                AddItem(PIMPR_CONTACT.DISPLAY_NAME, value);
            }
        }

        /// <summary>
        /// 配偶
        /// </summary>
        public string Spouse
        {
            get
            {
                return GetItem(PIMPR_CONTACT.SPOUSE);
            }
            set
            {
                AddItem(PIMPR_CONTACT.SPOUSE, value);
            }
        }

        /// <summary>
        /// 孩子
        /// </summary>
        public string Children
        {
            get
            {
                return GetItem(PIMPR_CONTACT.CHILDREN);
            }
            set
            {
                AddItem(PIMPR_CONTACT.CHILDREN, value);
            }
        }

        /// <summary>
        /// 网址
        /// </summary>
        public string WebPage
        {
            get
            {
                return GetItem(PIMPR_CONTACT.WEB_PAGE);
            }
            set
            {
                AddItem(PIMPR_CONTACT.WEB_PAGE, value);
            }
        }

        /// <summary>
        /// 铃声
        /// </summary>
        public string Ringtone
        {
            get
            {
                return GetItem(PIMPR_CONTACT.RINGTONE);
            }
            set
            {
                AddItem(PIMPR_CONTACT.RINGTONE, value);
            }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string CustomerID
        {
            get
            {
                return GetItem(PIMPR_CONTACT.CUSTOMERID);
            }
            set
            {
                AddItem(PIMPR_CONTACT.CUSTOMERID, value);
            }
        }

        /// <summary>
        /// 国家ID
        /// </summary>
        public string GovernMentID
        {
            get
            {
                return GetItem(PIMPR_CONTACT.GOVERNMENTID);
            }
            set
            {
                AddItem(PIMPR_CONTACT.GOVERNMENTID, value);
            }
        }

        /// <summary>
        /// 记事本中的账户
        /// </summary>
        public string AccountName
        {
            get
            {
                return GetItem(PIMPR_CONTACT.ACCOUNT_NAME);
            }
            set
            {
                AddItem(PIMPR_CONTACT.ACCOUNT_NAME, value);
            }
        }

        /// <summary>
        /// 公司住址
        /// </summary>
        public string BusinessAddress
        {
            get
            {
                string tmp = GetItem(PIMPR_CONTACT.BUSINESS_ADDRESS);
                // The stored BUSINESS_ADDRESS is used when non-empty. Otherwise the parts are
                // joined in the order country, state, city, street, with no separator and without
                // the postal code. For example, "US", "IL", "Springfield" and "1 Main St" give
                // "USILSpringfield1 Main St".
                if (tmp.Length > 0)
                {
                    return tmp;
                }
                else
                {
                    return BusinessAddressCountry + BusinessAddressState +
                        BusinessAddressCity + BusinessAddressStreet;
                }
            }
            set
            {
                // Stores the full string under its own key only; the part fields stay as they
                // were, so the two can disagree.
                AddItem(PIMPR_CONTACT.BUSINESS_ADDRESS, value);
            }
        }

        /// <summary>
        /// 公司地址
        /// </summary>
        public string BusinessAddressStreet
        {
            get
            {
                return GetItem(PIMPR_CONTACT.BUSINESS_ADDRESS_STREET);
            }
            set
            {
                AddItem(PIMPR_CONTACT.BUSINESS_ADDRESS_STREET, value);
            }
        }

        /// <summary>
        /// 公司城市
        /// </summary>
        public string BusinessAddressCity
        {
            get
            {
                return GetItem(PIMPR_CONTACT.BUSINESS_ADDRESS_CITY);
            }
            set
            {
                AddItem(PIMPR_CONTACT.BUSINESS_ADDRESS_CITY, value);
            }
        }

        /// <summary>
        /// 公司省
        /// </summary>
        public string BusinessAddressState
        {
            get
            {
                return GetItem(PIMPR_CONTACT.BUSINESS_ADDRESS_STATE);
            }
            set
            {
                AddItem(PIMPR_CONTACT.BUSINESS_ADDRESS_STATE, value);
            }
        }

        /// <summary>
        /// 公司邮编
        /// </summary>
        public string BusinessAddressCode
        {
            get
            {
                // The postal code is stored here but never enters the composed BusinessAddress
                // fallback.
                return GetItem(PIMPR_CONTACT.BUSINESS_ADDRESS_POSTAL_CODE);
            }
            set
            {
                AddItem(PIMPR_CONTACT.BUSINESS_ADDRESS_POSTAL_CODE, value);
            }
        }

        /// <summary>
        /// 公司国家
        /// </summary>
        public string BusinessAddressCountry
        {
            get
            {
                return GetItem(PIMPR_CONTACT.BUSINESS_ADDRESS_COUNTRY);
            }
            set
            {
                AddItem(PIMPR_CONTACT.BUSINESS_ADDRESS_COUNTRY, value);
            }
        }

        /// <summary>
        /// 住宅住址
        /// </summary>
        public string HomeAddress
        {
            get
            {
                string tmp = GetItem(PIMPR_CONTACT.HOME_ADDRESS);
                // Same fallback as BusinessAddress, built from the HOME_ADDRESS parts. With every
                // part unset, the result is "".
                if (tmp.Length > 0)
                {
                    return tmp;
                }
                else
                {
                    return HomeAddressCountry + HomeAddressState +
                        HomeAddressCity + HomeAddressStreet;
                }
            }
            set
            {
                // Writing here hides the composed value from then on, because the getter prefers
                // any non-empty stored string.
                AddItem(PIMPR_CONTACT.HOME_ADDRESS, value);
            }
        }

        /// <summary>
        /// 住宅地址
        /// </summary>
        public string HomeAddressStreet
        {
            get
            {
                return GetItem(PIMPR_CONTACT.HOME_ADDRESS_STREET);
            }
            set
            {
                AddItem(PIMPR_CONTACT.HOME_ADDRESS_STREET, value);
            }
        }

        /// <summary>
        /// 住宅城市
        /// </summary>
        public string HomeAddressCity
        {
            get
            {
                return GetItem(PIMPR_CONTACT.HOME_ADDRESS_CITY);
            }
            set
            {
                AddItem(PIMPR_CONTACT.HOME_ADDRESS_CITY, value);
            }
        }

        /// <summary>
        /// 住宅省
        /// </summary>
        public string HomeAddressState
        {
            get
            {
                return GetItem(PIMPR_CONTACT.HOME_ADDRESS_STATE);
            }
            set
            {
                AddItem(PIMPR_CONTACT.HOME_ADDRESS_STATE, value);
            }
        }

        /// <summary>
        /// 住宅邮编
        /// </summary>
        public string HomeAddressCode
        {
            get
            {
                return GetItem(PIMPR_CONTACT.HOME_ADDRESS_POSTAL_CODE);
            }
            set
            {
                AddItem(PIMPR_CONTACT.HOME_ADDRESS_POSTAL_CODE, value);
            }
        }

        /// <summary>
        /// 住宅国家
        /// </summary>
        public string HomeAddressCountry
        {
            get
            {
                return GetItem(PIMPR_CONTACT.HOME_ADDRESS_COUNTRY);
            }
            set
            {
                AddItem(PIMPR_CONTACT.HOME_ADDRESS_COUNTRY, value);
            }
        }

        /// <summary>
        /// 其他住址
        /// </summary>
        public string OtherAddress
        {
            get
            {
                string tmp = GetItem(PIMPR_CONTACT.OTHER_ADDRESS);
                // Same fallback rule as the business and home addresses, built from the
                // OTHER_ADDRESS parts in country, state, city, street order.
                if (tmp.Length > 0)
                {
                    return tmp;
                }
                else
                {
                    return OtherAddressCountry + OtherAddressState +
                        OtherAddressCity + OtherAddressStreet;
                }
            }
            set
            {
                AddItem(PIMPR_CONTACT.OTHER_ADDRESS, value);
            }
        }

        /// <summary>
        /// 其他地址
        /// </summary>
        public string OtherAddressStreet
        {
            get
            {
                return GetItem(PIMPR_CONTACT.OTHER_ADDRESS_STREET);
            }
            set
            {
                AddItem(PIMPR_CONTACT.OTHER_ADDRESS_STREET, value);
            }
        }

        /// <summary>
        /// 其他城市
        /// </summary>
        public string OtherAddressCity
        {
            get
            {
                return GetItem(PIMPR_CONTACT.OTHER_ADDRESS_CITY);
            }
            set
            {
                AddItem(PIMPR_CONTACT.OTHER_ADDRESS_CITY, value);
            }
        }

        /// <summary>
        /// 其他省
        /// </summary>
        public string OtherAddressState
        {
            get
            {
                return GetItem(PIMPR_CONTACT.OTHER_ADDRESS_STATE);
            }
            set
            {
                AddItem(PIMPR_CONTACT.OTHER_ADDRESS_STATE, value);
            }
        }

        /// <summary>
        /// 其他邮编
        /// </summary>
        public string OtherAddressCode
        {
            get
            {
                return GetItem(PIMPR_CONTACT.OTHER_ADDRESS_POSTAL_CODE);
            }
            set
            {
                AddItem(PIMPR_CONTACT.OTHER_ADDRESS_POSTAL_CODE, value);
            }
        }

        /// <summary>
        /// 其他国家
        /// </summary>
        public string OtherAddressCountry
        {
            get
            {
                return GetItem(PIMPR_CONTACT.OTHER_ADDRESS_COUNTRY);
            }
            set
            {
                AddItem(PIMPR_CONTACT.OTHER_ADDRESS_COUNTRY, value);
            }
        }

        /// <summary>
        /// 名，日语发音
        /// </summary>
        public string YomiFileAs
        {
            get
            {
                // Stored under its own key; the FileAs fallback does not use it.
                return GetItem(PIMPR_CONTACT.YOMI_FILEAS);
            }
            set
            {
                AddItem(PIMPR_CONTACT.YOMI_FILEAS, value);
            }
        }

        /// <summary>
        /// 对应的SIM卡电话
        /// </summary>
        public string SIMPhone
        {
            // Read-only here: SIM_PHONE can be filled only through AddItem or InternalHashTable,
            // and Clone carries it only inside the cloned table.
            get
            {
                return GetItem(PIMPR_CONTACT.SIM_PHONE);
            }
        }

        /// <summary>
        /// 生日
        /// </summary>
        public string Birthday
        {
            get
            {
                // Stored and returned as the raw string; no date parsing or format check happens
                // here, and the same holds for Anniversary.
                return GetItem(PIMPR_CONTACT.BIRTHDAY);
            }
            set
            {
                AddItem(PIMPR_CONTACT.BIRTHDAY, value);
            }
        }

        /// <summary>
        /// 纪念日
        /// </summary>
        public string Anniversary
        {
            get
            {
                return GetItem(PIMPR_CONTACT.ANNIVERSARY);
            }
            set
            {
                AddItem(PIMPR_CONTACT.ANNIVERSARY, value);
            }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public string Categories
        {
            get
            {
                // Holds the comma-separated text that CategoriesList splits; set it as one string,
                // not item by item.
                return GetItem(PIMPR_CONTACT.CATEGORIES);
            }
            set
            {
                AddItem(PIMPR_CONTACT.CATEGORIES, value);
            }
        }

        /// <summary>
        /// 类型列表
        /// </summary>
        public StringCollection CategoriesList
        {
            get
            {
                StringCollection sc = new StringCollection();
                // An unset or empty Categories field gives an empty collection without splitting.
                if (Categories.Length > 0)
                {
                    // Empty entries are dropped before trimming, so entries of whitespace only
                    // survive as "". For example, "Work, , Home," gives "Work", "", "Home".
                    string[] list = Categories.Split( ",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    string tmp;
                    foreach(string str in list)
                    {
                        tmp = str.Trim();
                        sc.Add(tmp);
                    }
                }
                // A new collection is built on every read, so changes to it do not write back to
                // Categories.
                return sc;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string BodyText
        {
            get
            {
                // Like every plain field, this reads "" when unset and is overwritten as a whole
                // on set.
                return GetItem(PIMPR_CONTACT.BODY_TEXT);
            }
            set
            {
                AddItem(PIMPR_CONTACT.BODY_TEXT, value);
            }
        }
    }
}
