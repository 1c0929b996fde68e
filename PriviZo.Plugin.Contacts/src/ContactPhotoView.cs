/*
 * Shows a contact's photo inside a border, with separate image and rectangle fields for the add,
 * edit and delete button areas. Setting Image stores the picture, places the photo rectangle at
 * (2,2) with PhotoSize, and repaints; setting BorderStyle also repaints. Owners react to add,
 * edit, delete and photo-change actions through the four events. AddText, EditText and DelText
 * hold the captions. Clear drops the image and resets the changed flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace PriviZo.Plugin
{
    /// <summary>
    /// 联系人图片视图
    /// </summary>
    [ToolboxItem(false)]
    public class ContactPhotoView : ContactViewItemBase
    {
        #region 变量及自定义事件

        /// <summary>
        /// Kept apart from IsValueChanged: Clear resets IsValueChanged but leaves this flag as it
        /// is.
        /// </summary>
        private bool isModif;
        private BorderStyle borderStyle;
        private Image photo;
        private Image addImage;
        private Image add1, add2, add3;
        private Image addBackGround, addBackGround1, addBackGround2, addBackGround3;
        private Image editImage;
        private Image edit1, edit2, edit3;
        private Image delImage;
        private Image del1, del2, del3;
        private Image defaultImage;
        private Size photoSize;
        private EditPhotoHandler addPhotoHandler;
        private EditPhotoHandler editPhotoHandler;
        private DelPhotoHandler delPhotoHandler;
        private PhotoChangedHandler photoChangedHandler;

        /// <summary>
        /// 添加头像事件
        /// </summary>
        public event EditPhotoHandler AddPhotoEvent;
        public event EditPhotoHandler EditPhotoEvent;
        public event DelPhotoHandler DelPhotoEvent;
        public event PhotoChangedHandler PhotoChangedEvent;
        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置联系人视图边框样式
        /// </summary>
        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                // Invalidate schedules a repaint so the new border style shows.
                Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置联系人视图内容
        /// </summary>
        public Image Image
        {
            get { return photo; }
            set {
                photo = value;
                // The rectangle is rebuilt from photoSize on every assignment. For example, a
                // 96×96 PhotoSize gives (2,2,96,96), leaving a 2-pixel margin at the top left.
                photoRect = new Rectangle(new Point(2, 2), photoSize);
                Invalidate();
            }
        }

        /// <summary>
        /// 判断是否修改过
        /// </summary>
        public bool IsModifPhoto
        {
            get { return isModif; }
            set { isModif = value; }
        }

        /// <summary>
        /// 获取联系人视图完整大小
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Size Size
        {
            get { return base.Size; }
        }

        /// <summary>
        /// 获取图片大小
        /// </summary>
        public Size PhotoSize
        {
            get { return photoSize; }
        }

        #endregion

        #region 方法及鼠标事件
        private Rectangle backGroundRect;
        private Rectangle photoRect;
        private Rectangle addBtnRect;
        private Rectangle editBtnRect;
        private Rectangle delBtnRect;

        protected override void OnMouseHover(EventArgs e) {
            base.OnMouseHover(e);
        }

        private string addText;
        [Browsable(false)]
        public string AddText
        {
            get { return addText; }
            set { addText=value;}
        }
        private string editText;
        public string EditText
        {
            get { return editText; }
            set { editText=value; }
        }
        private string delText;

        public string DelText
        {
            get { return delText; }
            set { delText = value; }
        }

        #endregion
        public void Clear()
        {
            // Goes through the Image setter, so the photo rectangle is rebuilt and a repaint is
            // queued as well.
            Image = null;
            IsValueChanged = false;
        }
    }
}
