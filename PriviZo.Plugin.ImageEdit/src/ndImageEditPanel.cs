/*
 * A WinForms user control that shows an image and holds the state of a rectangular crop frame over
 * it: the original image, the four crop corner coordinates, the edit state, zoom percentage,
 * cursors and tip texts. Setting ImgOrigin stores the image and then calls FitSize. The context
 * menu's cut item calls Cut, while its cancel item puts editState back to EditState.BeginCut and
 * repaints. Callers receive results through the backInfo event, which carries an ImageInformation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace PriviZo.Plugin
{
    public partial class ndImageEditPanel : UserControl
    {
        /// <summary>
        /// 鼠标指针在裁剪区域中位置状态枚举
        /// </summary>
        public enum LocatesState
        {
            /// <summary>
            /// Ten positions in total; locateState starts at None.
            /// </summary>
            Easet,
            West,
            North,
            Sourth,
            ES,
            EN,
            WN,
            WS,
            Full,
            None
        }
        /// <summary>
        /// 鼠标在裁剪区域的状态
        /// </summary>
        public enum MouseState
        {
            /// <summary>
            /// mouseState starts at Up.
            /// </summary>
            Down,
            Up
        }
        #region private var
        
        //图片原始大小
        private int ImgWidth
        { get; }
        private int ImgHeight
        { get; }

        //控件的显示区域大小
        private int ClientWidth
        { get; }
        private int ClientHeight
        { get; }

        //二级面板显示区域
        private Rectangle RectDraw
        { get; }

        //不同状态裁剪垂直线位置
        public Rectangle RectLocate
        { get; }

        int locateLine;
        
        //裁剪区域
        public Rectangle RectCut
        {
            // The corners are normalized, so the frame may be dragged in any direction. With cutX1
            // = 50, cutX2 = 10, cutY1 = 10 and cutY2 = 50, the result runs from (10, 10) to (50,
            // 50), a 40 by 40 rectangle.
            get { return Rectangle.FromLTRB(Math.Min(cutX1, cutX2), Math.Min(cutY1, cutY2), Math.Max(cutX1, cutX2), Math.Max(cutY1, cutY2)); }
        }

        //设置鼠标在裁剪区域状态
        LocatesState locateState = LocatesState.None;
        /// <summary>
        /// Write-only, so it only stores the value into locateState.
        /// </summary>
        LocatesState LocatesCursor
        {
            set { locateState = value; }
        }
        MouseState mouseState = MouseState.Up;

        //设置不同状态裁剪垂直线位置
        public int CutLeft 
        { get; set; }
        public int CutRight
        { get; set; }
        public int CutTop
        { get; set; }
        public int CutBottom
        { get; set; }

        /// <summary>
        /// The defaults for cutX1, cutY1, cutX2 and cutY2 give an initial frame from (10, 10) to
        /// (50, 50). These four setters are write-only and private, so the corners change only
        /// inside this class.
        /// </summary>
        int cutY1 = 10;
        private int CutY1
        {
            set { cutY1 = value; }
        }

        int cutY2 = 50;
        private int CutY2
        {
            set { cutY2 = value; }
        }

        int cutX1 = 10;
        private int CutX1
        {
            set { cutX1 = value; }
        }

        int cutX2 = 50;
        private int CutX2
        {
            set { cutX2 = value; }
        }

        //原始尺寸图片
        Image imgOrigin;
        public Image ImgOrigin
        {
            get { return imgOrigin; }
            // The field is assigned before FitSize runs, so FitSize works on the new image.
            set { imgOrigin = value; FitSize(); }
        }

        Image imgShow;
        public Image ImgFact
        {
            // Returns imgOrigin, the same object that ImgOrigin returns.
            get { return imgOrigin; }
        }
        private Image ImgShowSet
        {
            set { imgShow = value; }
        }

        //图片显示的左上角点X坐标
        int imgLocateX;

        //图片显示的左上角点Y坐标
        int imgLocateY;

        //裁剪点X
        Point cutDownX1Y1 = new Point(0, 0);
        
        //裁剪点Y
         Point cutDownX2Y2 = new Point(0, 0);

        //裁剪后尺寸
        Size cutSize = new Size(10, 10);

        //鼠标不动时显示点
        Point notMovePoint = new Point(10, 10);

        //当前编辑状态
        EditState editState;
        public EditState ImgEditState
        {
            get { return editState; }
        }
        /// <summary>
        /// These three cursor defaults can only be replaced through their write-only setters; none
        /// of them can be read back from outside.
        /// </summary>
        System.Windows.Forms.Cursor cursorEnter = Cursors.Hand;
        //设置进入到裁剪区域光标
        public System.Windows.Forms.Cursor CursorEnter
        {
            set { cursorEnter = value; }
        }
        System.Windows.Forms.Cursor cursorDown = Cursors.NoMoveVert;
        //设置按下面板Left键时光标
        public System.Windows.Forms.Cursor CursorDown
        {
            set { cursorDown = value; }
        }
        System.Windows.Forms.Cursor cursorCut = Cursors.Cross;
        //设置按下面板Right时光标
        public System.Windows.Forms.Cursor CursorCut
        {
            set { cursorCut = value; }
        }

        //裁剪框的固定大小
        public Size CutFixSize
        { private get; set; }

        //设置，获取裁剪方式  true为按比例 false为自由裁剪
        bool isCutByPersent;

        //图片缩放比例
        int persent = 100;
        /// <summary>
        /// persent starts at 100 and is exposed read-only, so only this class changes the zoom.
        /// </summary>
        public int ZoonPersent
        {
            get { return persent; }
        }

        //边框大小
        int boardWidth = 10;

        //鼠标按下的位置
        Point mouseDownPoint = new Point(0, 0);

        //裁剪曲线显示状态
        bool blCurveVisible = true;
        public bool CurveVisible
        {
            get { return blCurveVisible; }
        }


        //裁剪的表情是否为按钮显示
        bool isEditIcon;
        public bool IsEditIcon
        {
            set { this.isEditIcon = value; }
        }

        //面板偏移量（鼠标与裁剪区域距离）
        int offset;

        #region Text
        /*
         * **************************************************
         * 那些供使用者设置的文字信息
         * **************************************************
         */
        string strCutTip = string.Empty;
        /// <summary>
        /// Default tip texts, replaced through TopTipCutByPersent and TopTipCutFree.
        /// </summary>
        string strTopTipCutByPersent = "#按比例裁剪";
        string strTopTipCutFree = "#自由裁剪";
        #region 设置界面显示信息
        /// <summary>
        /// 设置裁剪按钮内容
        /// </summary>
        public string CutText
        {
            // Writes straight into the menu item, so the text is not kept anywhere else in this
            // class.
            set { tsmiCut.Text = value; }
        }
        /// <summary>
        /// 设置取消按纽内容
        /// </summary>
        public string CannelText
        {
            set { tsmiCancel.Text = value; }
        }
        /// <summary>
        /// 设置裁剪时顶上显示提示内容
        /// </summary>
        public string CutTip
        {
            set { strCutTip = value; }
        }
        /// <summary>
        /// 按比例裁剪
        /// </summary>
        public string TopTipCutByPersent
        {
            set { strTopTipCutByPersent = value; }
        }
        /// <summary>
        /// 自由裁剪
        /// </summary>
        public string TopTipCutFree
        {
            set { strTopTipCutFree = value; }
        }
        #endregion
        #endregion
        #endregion


        #region public method
        public ndImageEditPanel()
        {
            // With UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer, the control draws
            // itself in one buffered pass, which avoids flicker while the crop frame is redrawn.
            this.SetStyle(ControlStyles.UserPaint |ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            // Stop sets Enabled back to false, so the timer ends up stopped after construction and
            // runs only once something starts it.
            timer1.Enabled = true;
            timer1.Stop(); 
        }

        //鼠标进入时设置光标
        private void ndImageEditPanel_MouseEnter(object sender, EventArgs e)
        {
            setCursors();
        }

        //鼠标离开设置状态为Defualt
        private void ndImageEditPanel_MouseLeave(object sender, EventArgs e)
        {
            // Restores the default pointer so the panel's custom cursors do not stay active
            // outside it.
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        //裁剪
        private void tsmiCut_Click(object sender, EventArgs e)
        {
            Cut();
        }

        //取消裁剪
        private void tsmiCancel_Click(object sender, EventArgs e)
        {
            //取消裁剪
            editState = EditState.BeginCut;
            // Queues a repaint so the panel is drawn again in the BeginCut state.
            this.Invalidate();
        }

        /// <summary>
        /// The event is null while nobody has subscribed.
        /// </summary>
        public delegate void BackInfoEventHandler(object sender,ImageInformation imgInfo);
        public event BackInfoEventHandler backInfo;

        #endregion
    }

}
