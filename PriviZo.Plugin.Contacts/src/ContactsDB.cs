/*
 * Holds a ContactsProvider and, at type initialisation, works out the paths of the stored contact
 * data files. Each private constant is an Android contacts data MIME type string, with its kind
 * given in the comment above it.
 */
using System;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 联系人数据库类。
    /// </summary>
    public class ContactsDB
    {
        /// <summary>
        /// Given once through the constructor and never replaced.
        /// </summary>
        ContactsProvider _provider;

        #region Mimetype constants
        //电话
        private const string Mimetype_Phone = "vnd.android.cursor.item/phone_v2";
        //电子邮件
        private const string Mimetype_Email = "vnd.android.cursor.item/email_v2";
        //im 3.0
        private const string Mimetype_IM = "vnd.android.cursor.item/im";
        //地址
        private const string Mimetype_Address = "vnd.android.cursor.item/postal-address_v2";
        //组织
        private const string Mimetype_Organization = "vnd.android.cursor.item/organization";
        //组群
        private const string Mimetype_GroupMembership = "vnd.android.cursor.item/group_membership";
        //昵称
        private const string Mimetype_NickName = "vnd.android.cursor.item/nickname";
        //备注
        private const string Mimetype_Note = "vnd.android.cursor.item/note";
        //网址
        private const string Mimetype_Website = "vnd.android.cursor.item/website";
        /// <summary>
        /// Data row type for the structured contact name.
        /// </summary>
        private const string Mimetype_ContactName = "vnd.android.cursor.item/name";
        /// <summary>
        /// Data row type for the contact photo.
        /// </summary>
        private const string Mimetype_Photo = "vnd.android.cursor.item/photo";
        #endregion
        #region 字段
        /// <summary>
        /// 原始联系人存储路径
        /// </summary>
        public static readonly string ContDBFilePath;
        /// <summary>
        /// 信息存储路径
        /// </summary>
        public static readonly string ContDBFilePathEx;
        /// <summary>
        /// 2.0版存储路经
        /// </summary>
        public static readonly string ContDBFilePath20;
        #endregion

        #region 构造
        /// <summary>
        /// Runs once, before the first use of ContactsDB, so the three paths are fixed for the life
        /// of the process.
        /// </summary>
        static ContactsDB()
        {
            // BaseDirectory is joined directly, with no separator added, so each path is only well
            // formed because BaseDirectory normally ends in a separator.
            ContDBFilePath = AppDomain.CurrentDomain.BaseDirectory + "ndroid\\data\\Contacts.dat";
            ContDBFilePathEx = AppDomain.CurrentDomain.BaseDirectory + "ndroid\\data\\ContactsEx.dat";
            ContDBFilePath20 = AppDomain.CurrentDomain.BaseDirectory + "ndroid\\20db\\ContactsDB.vcf";
        }

        /// <summary>
        /// The provider is stored as given; a null provider is accepted here.
        /// </summary>
        public ContactsDB(ContactsProvider provider)
        {
            _provider = provider;
        }
        #endregion

    }
}
