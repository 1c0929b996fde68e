/*
 * Central store for loaded contact data. It keeps the contacts, people, groups, accounts and raw
 * contacts together with one list per kind of contact detail, and exposes each list through a
 * property. Long tasks (loading, deleting, vCard and Outlook import and export, starring,
 * blocking, moving between groups) each have their own BackgroundWorker, and completion events
 * report back to callers. The DoWork handlers shown here take their input from fields rather than
 * from the DoWork argument, so those fields must be set before the matching worker is started.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 联系人基本数据类。
    /// </summary>
    public partial class ContactsProvider
    {
        #region 字段

        /// <summary>
        /// Exposed as IsVersion20 and chooses which database layout is in use.
        /// </summary>
        private bool _is20;
        private ContactAccount _currentAccount;
        private DataTable _dtRings;
        private List<string> _ringUris;
        private List<ContactInfo> _contacts;
        private List<PeopleInfo> _peopleLst;
        private GroupCollection _groupLst;
        private List<ContactAccount> _accountLst;
        private List<RawContact> _rawContactLst;

        #region 为了方便使用该类的对象方法才用静态变量
        /// <summary>
        /// Static, so every part of the class sees the same single provider reference.
        /// </summary>
        static ContactsProvider _instance;
        #endregion

        #endregion

        #region 构造
        #endregion

        #region 方法

        #region 初始化数据

        #region 载入基本数据

        /// <summary>
        /// The only worker that IsBusy checks.
        /// </summary>
        private BackgroundWorker backWorker;

        private void backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread, so LoadBasicInfo must not touch UI controls directly.
            LoadBasicInfo();
        }

        /// <summary>
        /// Starts false and is exposed as BasicInfoLoaded.
        /// </summary>
        private Boolean _basicInfoLoaded = false;//是否已载入基本数据 
        /// <summary>
        /// 完成联系人基本数据信息的加载后执行。
        /// </summary>
        public event EventHandler<EventArgs> LoadBasicInfoCompleted;

        #endregion

        #endregion

        #region 删除

        #region 要删除的联系人
        /// <summary>
        /// Input for deleteWorker.
        /// </summary>
        private List<ContactInfo> toDelectedContacts;
        #endregion

        private BackgroundWorker deleteWorker;

        private void deleteWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The field is read when the worker runs, not when it is started, so replacing the
            // list in between changes what gets deleted.
            DeleteContacts(toDelectedContacts);
        }

        /// <summary>
        /// 删除联系人完成后执行。
        /// </summary>
        public event EventHandler<EventArgs> DeleteCompleted;

        #endregion

        #region 导入

        private BackgroundWorker importWorker_vCard;
        /// <summary>
        /// Input files for the vCard import worker; they must be set before it is started.
        /// </summary>
        private string[] importFiles_vCard;
        /// <summary>
        /// Owner form used for the vCard import.
        /// </summary>
        private Form importOwner_vCard;

        private void importWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The DoWorkEventArgs are passed on, so DoImport can reach the worker's result and
            // cancellation state.
            DoImport(importFiles_vCard, e);
        }
        #endregion

        #region 导出

        private BackgroundWorker exportWorker_vCard;
        private Form exportOwner_vCard;
        private List<ContactInfo> exportContacts_vCard;
        /// <summary>
        /// Target path read by the vCard export worker when it runs.
        /// </summary>
        private string exportPath_vCard;

        private void exportWorker_vCard_DoWork(object sender, DoWorkEventArgs e)
        {
            // Like the import, the export gets the DoWorkEventArgs and takes its path from a
            // field.
            DoExportToVCard(exportPath_vCard, e);
        }
        #endregion

        #region Favorite

        #region 定义回调方法的参数

        private BackgroundWorker favoriteWorker;
        private List<ContactInfo> favoriteContacts;
        /// <summary>
        /// Chooses between adding and removing the star, as FavoriteDealCompleted describes.
        /// </summary>
        private bool favoriteStarred;

        #endregion

        /// <summary>
        /// 添加/移除星标的操作完成后执行。
        /// </summary>
        public event EventHandler<EventArgs> FavoriteDealCompleted;

        #endregion

        #region Block

        #region 定义回调方法的参数

        private BackgroundWorker blockWorker;
        private List<ContactInfo> blockContacts;
        /// <summary>
        /// Chooses between adding and removing the block, as BlockDealCompleted describes.
        /// </summary>
        private bool blocked;

        #endregion

        /// <summary>
        /// 添加/移除阻止的操作完成后执行。
        /// </summary>
        public event EventHandler<EventArgs> BlockDealCompleted;

        #endregion

        #region 联系人的分组操作

        #region 定义回调方法的参数

        private BackgroundWorker groupMoveWorker;
        private List<ContactInfo> groupMoveContacts;
        private bool groupMove_IsMove;

        private int groupMoveOldId;
        /// <summary>
        /// Group ids used by the group move; together with groupMove_IsMove they are the inputs of
        /// groupMoveWorker.
        /// </summary>
        private int groupMoveNewId;

        #endregion

        /// <summary>
        /// 联系人添加/移除组后执行。
        /// </summary>
        public event EventHandler<EventArgs> GroupMoveCompleted;

        #endregion

        #region Outlook

        private BackgroundWorker importWorker_OutLook;
        private Form importOwner_OutLook;

        private void importWorker_OutLook_DoWork(object sender, DoWorkEventArgs e)
        {
            // Unlike the vCard import, no input field is passed; only the DoWorkEventArgs are.
            ImportFromOutLook(e);
        }

        private BackgroundWorker exportWorker_OutLook;
        private Form exportOwner_OutLook;
        private List<ContactInfo> exportContats_OutLook;
        private int importCount_OutLook;

        #endregion

        #region 只读属性

        /// <summary>
        /// 获取2.0联系人数据库存储路径。
        /// </summary>
        public readonly string DefalutUri;

        /// <summary>
        /// 获取已加载的联系人基本数据列表。
        /// </summary>
        public List<ContactInfo> Contacts
        {
            get
            {
                // Read-only properties here return the live list objects, so callers can change
                // their contents; only the reference itself is fixed.
                return _contacts;
            }
        }

        /// <summary>
        /// 联系人分组列表。
        /// </summary>
        public GroupCollection Groups
        {
            get
            {
                // Groups and GroupLst return the same GroupCollection instance.
                return _groupLst;
            }
        }

        /// <summary>
        /// 获取地址类别列表，仅限于2.0以上
        /// </summary>
        public OrganizationCollection Organizations
        {
            get
            {
                return _organizations;
            }
        }

        /// <summary>
        /// 获取铃声信息列表
        /// </summary>
        public DataTable RingsTable
        {
            get
            {
                return _dtRings;
            }
        }

        /// <summary>
        /// 获取铃声所在的Uri列表
        /// </summary>
        public List<string> RingUris
        {
            get
            {
                return _ringUris;
            }
        }

        /// <summary>
        /// 是否已载入基本数据 
        /// <para>只读。</para>
        /// </summary>
        public Boolean BasicInfoLoaded
        {
            get
            {
                return _basicInfoLoaded;
            }
        }

        /// <summary>
        /// 通讯录操作是否还在进行
        /// <para>只读。</para>
        /// </summary>
        public Boolean IsBusy
        {
            get
            {
                // Only the loading worker is checked, so a running delete, import, export,
                // favorite, block or group worker does not make this true. backWorker must be
                // assigned before this is read.
                return backWorker.IsBusy;
            }
        }

        /// <summary>
        /// 每个人基本信息列表。
        /// <para>只读属性。</para>
        /// </summary>
        public List<PeopleInfo> PeopleLst
        {
            get
            {
                return _peopleLst;
            }
        }

        /// <summary>
        /// 联系人分组列表。
        /// <para>只读属性。</para>
        /// </summary>
        public GroupCollection GroupLst
        {
            get
            {
                return _groupLst;
            }
        }

        /// <summary>
        /// 分组信息列表。
        /// <para>只读属性。</para>
        /// </summary>
        public List<GroupMembership> MembershipLst
        {
            get
            {
                return _membershipLst;
            }
        }

        /// <summary>
        /// 电话号码信息集合。
        /// <para>只读属性。</para>
        /// </summary>
        public List<PhoneInfo> PhoneLst
        {
            get
            {
                return _phoneLst;
            }
        }

        /// <summary>
        /// 电子邮件信息集合。
        /// <para>只读属性。</para>
        /// </summary>
        public List<Email> EmailLst
        {
            get
            {
                return _emails;
            }
        }

        /// <summary>
        /// ims信息集合。
        /// <para>只读属性。</para>
        /// </summary>
        public List<IM> IMLst
        {
            get
            {
                return _ims;
            }
        }

        /// <summary>
        /// 邮政地址信息集合。
        /// <para>只读属性。</para>
        /// </summary>
        public List<PostalAddress> AddressLst
        {
            get
            {
                return _postalAddresses;
            }
        }

        /// <summary>
        /// 别名信息集合。
        /// <para>只读属性。</para>
        /// </summary>
        public List<NickName> NickNameLst
        {
            get
            {
                return _nickNames;
            }
        }

        /// <summary>
        /// 从姓名里分出来的执行姓名集合。
        /// <para>只读属性。</para>
        /// </summary>
        public List<ContactName> ContactNameLst
        {
            get
            {
                return _contactNames;
            }
        }

        /// <summary>
        /// 笔记信息集合。
        /// <para>只读属性。</para>
        /// </summary>
        public List<Note> NoteLst
        {
            get
            {
                return _notes;
            }
        }

        /// <summary>
        /// 网址信息集合。
        /// <para>只读属性。</para>
        /// </summary>
        public List<Website> WebsiteLst
        {
            get
            {
                return _websites;
            }
        }

        /// <summary>
        /// 头像信息集合。
        /// <para>只读属性。</para>
        /// </summary>
        public List<Photo> PhotoLst
        {
            get
            {
                return _photoLst;
            }
        }

        /// <summary>
        /// 是否是2.0版的数据库
        /// <para>只读属性。</para>
        /// </summary>
        public bool IsVersion20
        {
            get
            {
                return _is20;
            }
        }

        /// <summary>
        /// 已存储的账户列表
        /// <para>只读属性。</para>
        /// </summary>
        public List<ContactAccount> AccountLst
        {
            get
            {
                return _accountLst;
            }
        }

        /// <summary>
        /// 获取或设置当前账户
        /// </summary>
        public ContactAccount CurrentAccount
        {
            get
            {
                return _currentAccount;
            }
            set
            {
                // The value is stored as given, including null, with no check against AccountLst.
                _currentAccount = value;
            }
        }

        /// <summary>
        /// 来自2.0数据库的原始联系人列表
        /// <para>只读属性。</para>
        /// </summary>
        public List<RawContact> RawContacts
        {
            get
            {
                // Raw contacts from the 2.0 database; IsVersion20 tells whether that layout is in
                // use.
                return _rawContactLst;
            }
        }
        #endregion
        #endregion

    }
}
