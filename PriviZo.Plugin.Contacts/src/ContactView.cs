/*
 * Acts as a Panel that hosts a whole contact card: a photo view, a collection of category views, a
 * notes TextInfoView and a starred flag. The constructor sets self-painting styles and gives the
 * panel a width of 300. It derives the label width from that width, then creates the photo and
 * notes children, wires their events to this panel's handlers and adds them to Controls. Both
 * children send their BeginChangeValueEvent to the same handler, DoBeginChangeValueEvent. The
 * spacing and starred setters trigger a repaint. BeginInitialView and EndInitialView switch the
 * InitialView flag on and off around a load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace PriviZo.Plugin
{
    public partial class ContactView : Panel
    {
        #region 变量
        /// <summary>
        /// Assigned only in the constructor, as a quarter of the width at that time, and read
        /// through the read-only LabelWidth.
        /// </summary>
        private int labelWidth;
        /// <summary>
        /// Horizontal and vertical gaps, 5 pixels each by default, changeable through HSpaceSize
        /// and VSpaceSize.
        /// </summary>
        private int hspaceSize = 5;
        private int vspaceSize = 5;
        /// <summary>
        /// Number of rows the photo spans, 2 by default.
        /// </summary>
        private int photoRowSpan =2;        
       
        private List<ContactViewItemBase> contactItems;
        /// <summary>
        /// True between BeginInitialView and EndInitialView.
        /// </summary>
        private bool initialView;
        private bool visibleScroll;

        /// <summary>
        /// Built with this panel as owner, so the collection can reach the card it belongs to.
        /// </summary>
        private ContactKindCollection captionList;
        private ContactPhotoView photo;
        /// <summary>
        /// Backs IsStarred.
        /// </summary>
        private bool isStarred;
        
        /// <summary>
        /// Created in the constructor as a title-style, fixed-label, non-removable text view.
        /// </summary>
        private TextInfoView notes;
        #endregion

        #region 事件

        #region 公有事件
        
        /// <summary>
        /// 当选择照片时触发的事件。
        /// </summary>
        public event PhotoChangedHandler PhotoChangedEvent;

        /// <summary>
        /// 当添加照片时触发的事件。
        /// </summary>
        public event EditPhotoHandler AddPhotoEvent;

        /// <summary>
        /// 当修改照片时触发的事件。
        /// </summary>
        public event EditPhotoHandler EditPhotoEvent;

        /// <summary>
        /// 当删除照片时触发的事件。
        /// </summary>
        public event DelPhotoHandler DelPhotoEvent;

        /// <summary>
        /// 当编辑框离开时触发的事件。
        /// </summary>
        public event ValidatedHander ValidatedEvent;

        /// <summary>
        /// 当值发生改变时的事件。
        /// </summary>
        public event EventHandler BeginChangeValueEvent;

        /// <summary>
        /// 构建Add菜单前的事件。
        /// </summary>
        public event BuildAddItemHandler BuildAddItemEvent;

        /// <summary>
        /// item 增加时的事件。
        /// </summary>
        public event ItemAddedHander ItemAddedEvent;

        /// <summary>
        /// Item移除时的事件。
        /// </summary>
        public event ItemRemoveHandler ItemRemoveEvent;

        /// <summary>
        /// 标签修改时的事件。
        /// </summary>
        public event ChangeedLabelHandler LabelChanged;

        /// <summary>
        /// 收藏夹选择改变事件。
        /// </summary>
        public event EventHandler StarredValueChanged;

        #endregion

        #region 内部事件
        /// <summary>
        /// Private delegates that share their types with the public events above; the field-like
        /// events keep separate handler lists.
        /// </summary>
        private PhotoChangedHandler PhotoChanged;

        private EditPhotoHandler AddPhoto;

        private EditPhotoHandler EditPhoto;

        private DelPhotoHandler DelPhoto;

        private ValidatedHander Validated;

        private EventHandler BeginChangeValue;

        private BuildAddItemHandler BuildAddItem;
       
        private ItemAddedHander ItemAdded;

        private ItemRemoveHandler ItemRemove;

        private ChangeedLabelHandler LableTextChanged;

        private EventHandler StarredValueOnChanged;

        #endregion

        #region 内部应用事件。        

        /// <summary>
        /// Matches the (sender, ValidatedEventArgs) shape used by ValidatedEventArgs.
        /// </summary>
        private void infoView_ValidatedEvent(object sender, ValidatedEventArgs args)
        {
        }

        #endregion
        
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法的无参版本
        /// </summary>        
        public ContactView()
        {
            // Same styles as ContactViewItemBase: the control paints itself, skips background
            // erase, double-buffers, repaints on resize and can take focus.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);

            // Both collections exist before Size is set below, since setting Size runs
            // OnSizeChanged on this panel.
            contactItems = new List<ContactViewItemBase>();
            captionList = new ContactKindCollection(this);

            // Width 300 and height 1; the width is set first because the label width is derived
            // from it on the next line.
            Size = new Size(300, 1);
            
            // With the starting width: 300 / 4f = 75.0, truncated to 75. Resizing the panel later
            // does not update this value.
            labelWidth = (int)(this.Width / 4f);

            photo = new ContactPhotoView();

            // The photo's add, edit, delete and changed events are routed to this panel's handlers
            // before the photo is added to Controls.
            photo.AddPhotoEvent += photo_AddPhotoEvent;
            photo.EditPhotoEvent += photo_EditPhotoEvent;
            photo.DelPhotoEvent += photo_DelPhotoEvent;
            // Shared with notes below, so a change starting in either child reaches the same
            // handler.
            photo.BeginChangeValueEvent += DoBeginChangeValueEvent;
            photo.PhotoChangedEvent += photo_PhotoChangedEvent;

            photo.BorderStyle = BorderStyle.FixedSingle;
            // IsModifPhoto is also exposed on this panel and forwards to this child.
            photo.IsModifPhoto = true;
            photo.Margin = new Padding(0);
            Controls.Add(photo);
                        
            notes = new TextInfoView();
            // Gives notes its owner, which is stored in ContactInfoView's internal ContactView
            // property.
            notes.ContactView = this;
            notes.LabelIsTitle = true;
            notes.BeginChangeValueEvent += DoBeginChangeValueEvent;            
            // Copies the int at this moment, which is 75 for the starting width.
            notes.LabelWidth = labelWidth;
            notes.IsEditLabel = false;
            notes.CanRemove = false;
            Controls.Add(notes);
        }
        #endregion

        #region 公共属性
        /// <summary>
        /// 获取或设置初始化平台数据加载刷新的状态
        /// </summary>
        public bool InitialView
        {
            // Read-only; only BeginInitialView and EndInitialView change the value.
            get { return initialView; }
        }

        /// <summary>
        /// 获取或设置控件 TextInfoView 对象。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("获取或设置是否有备注信息。")]
        [Category("ContactView")]
        public TextInfoView Notes
        {
            get { return notes; }
        }

        /// <summary>
        /// 获取或设置成员水平间距。
        /// </summary>
        [Description("获取或设置成员水平间距。")]
        [Category("ContactView")]
        public int HSpaceSize
        {
            get { return hspaceSize; }
            set
            {
                hspaceSize = value;
                // No validation is done; the value is stored and a repaint is queued.
                Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置成员竖间距。
        /// </summary>
        [Category("ContactView")]
        [Description("获取或设置成员竖间距。")]
        public int VSpaceSize
        {
            get { return vspaceSize; }
            set
            {
                vspaceSize = value;
                // Same as HSpaceSize: no validation, and a repaint is queued.
                Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置头像占用的行数。
        /// </summary>
        [Category("ContactView")]
        [Description("获取或设置头像占用的行数。")]
        public int PhotoRowSpan
        {
            get { return photoRowSpan; }
            // Stored without a repaint.
            set { photoRowSpan = value; }
        }

        /// <summary>
        /// 获取或设置label的宽度。
        /// </summary>        
        [Description("获取或设置Label 的宽。")]
        [Category("ContactView")]        
        public int LabelWidth
        {
            get { return labelWidth; }
        }

        /// <summary>
        /// 获取或设置联系人分类显示对象集合。
        /// </summary>
        [Description("获取联系人分类显示对象集合。")]
        [Category("ContactView")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ContactKindCollection ContactKindViews
        {
            get { return captionList; }
        }

        /// <summary>
        /// 获取或设置头像的边框样式。
        /// </summary>
        [Category("ContactPhotoView")]
        [Description("获取或设置头像的边框样式。")]
        public BorderStyle BorderStyle
        {
            // Declared without new, so this hides Panel.BorderStyle. It reads and writes the
            // photo's border, not the panel's.
            get { return photo.BorderStyle; }
            set { photo.BorderStyle = value; }
        }

        /// <summary>
        /// 获取或设置头像。
        /// </summary>
        [Category("ContactPhotoView")]
        [Description("获取或设置头像。")]
        public ContactPhotoView Photo
        {
            get { return photo; }
        }

        /// <summary>
        /// 获取或设置照片是否可修改。
        /// </summary>
        [Category("ContactPhotoView")]
        [Description("获取或设置头像是否可以修改。")]
        public bool IsModifPhoto
        {
            get { return photo.IsModifPhoto; }
            // Forwards to the photo child.
            set { photo.IsModifPhoto = value; }
        }

        /// <summary>
        /// 获取或设置是否是收藏夹。
        /// </summary>
        [Category("ContactPhotoView")]
        [Description("获取或设置是否设为收藏夹。")]
        public bool IsStarred
        {
            get { return isStarred; }
            set
            {
                isStarred = value;
                // The setter only repaints; it raises no event itself.
                Invalidate();
            }
        }
        #endregion

        #region 公有方法
        
        private void BuildInfoViewList(string kindKey, ContactInfoView infoView)
        {
        }
                
        private void PaintStarredView(PaintEventArgs e)
        {
        }
        #endregion

        #region 事件重写
        /// <summary>
        /// Raises SizeChanged and Resize through the base handler, then repaints.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Invalidate after the base call so the whole card is redrawn at its new size.
            Invalidate();
        }
        #endregion        

        #region 内部方法
        public void BeginInitialView()
        {
            // Call before loading data; InitialView reports true until EndInitialView runs.
            this.initialView = true;
        }

        public void EndInitialView()
        {
            // Clears the flag; callers should pair each BeginInitialView with this call.
            initialView = false;

        }
        #endregion

    }
}
