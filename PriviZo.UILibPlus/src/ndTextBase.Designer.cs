using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace PriviZo.UILibPlus
{
	[DesignerGenerated()]
	public partial class ndTextBase : UserControl
	{

		#region Windows Form 设计工具产生的程序码
		private System.ComponentModel.IContainer components;
		[AccessedThroughProperty("m_ButtonMore")]
		private System.Windows.Forms.Button _m_ButtonMore;
		[AccessedThroughProperty("m_Button3")]
		private System.Windows.Forms.Button _m_Button3;
		[AccessedThroughProperty("m_Button2")]
		private System.Windows.Forms.Button _m_Button2;
		[AccessedThroughProperty("m_Button1")]
		private System.Windows.Forms.Button _m_Button1;
		[AccessedThroughProperty("m_TextBox")]
		private System.Windows.Forms.TextBox _m_TextBox;

		internal virtual System.Windows.Forms.Button m_ButtonMore
		{
			[DebuggerNonUserCode()]
			get
			{
				return _m_ButtonMore;
			}
		}

		internal virtual System.Windows.Forms.Button m_Button3
		{
			[DebuggerNonUserCode()]
			get
			{
				return _m_Button3;
			}
		}

		internal virtual System.Windows.Forms.Button m_Button2
		{
			[DebuggerNonUserCode()]
			get
			{
				return _m_Button2;
			}
		}

		internal virtual System.Windows.Forms.Button m_Button1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _m_Button1;
			}
		}

		internal virtual System.Windows.Forms.TextBox m_TextBox
		{
			[DebuggerNonUserCode()]
			get
			{
				return _m_TextBox;
			}
		}
		#endregion

		private System.Drawing.Graphics m_Graphics;
		private int m_SideWidth; 
		// 边框(外)颜色
		private Color m_ndBRColor1;
		// 边框(内)颜色
		private Color m_ndBRColor2;
		// 自订Button的Image
		private Image m_ndButtonImg1;
		private Image m_ndButtonImg2;
		private Image m_ndButtonImg3;
		// 自定义Button状态
		private bool m_ndButton1; 
		private bool m_ndButton2;
		private bool m_ndButton3; 
		// 传回哪一个Button触发Click事件
		private string m_ndClickButton;
		// 呼叫日期视窗
		private ndTextBase.ndButtonDateFunEnum m_ndButtonDateFun;
		// 更多内容按钮
		private bool m_ndButtonMore;
		// 当唯读时，是否自动隐藏Button
		private bool m_ndReadOnlyHideButton;
		// 输入框外观
		private ndTextBase.ndBorderStyle m_ndBorderStyle; 

		static ndTextBase()
		{
		}

		public ndTextBase() : base()
		{
			base.GotFocus += ndTextBase_GotFocus;
			base.Validated += m_TextBox_Validated;
			base.Validating += m_TextBox_Validating;
			base.VisibleChanged += ndTextBase_VisibleChanged;
			this.Resize += ndTextBase_Resize;

			m_SideWidth = 4;
			m_ndBRColor1 = Color.RoyalBlue;
			m_ndBRColor2 = Color.Orange;
			m_ndButtonMore = false;
			m_ndReadOnlyHideButton = true;
			m_ndBorderStyle = ndTextBase.ndBorderStyle.FixedSingle;

			InitializeComponent();
		}

		#region 属性，事件
		public new event ndTextBase.GotFocusEventHandler GotFocus;
		public new event ndTextBase.KeyDownEventHandler KeyDown;
		public new event ndTextBase.KeyPressEventHandler KeyPress;
		public new event ndTextBase.KeyUpEventHandler KeyUp;
		public new event ndTextBase.LostFocusEventHandler LostFocus;
		public new event ndTextBase.MouseDownEventHandler MouseDown;
		public new event ndTextBase.TextChangedEventHandler TextChanged;
		public new event ndTextBase.ValidatedEventHandler Validated;
		public new event ndTextBase.ValidatingEventHandler Validating;
		public new event ndTextBase.VisibleChangedEventHandler VisibleChanged;
		public new event ndTextBase.DoubleClickEventHandler DoubleClick;
		public event ndTextBase.ndButtonClickEventHandler ndButtonClick;
		public event ndTextBase.ndButtonMoreClickEventHandler ndButtonMoreClick;

		/// <summary>
		/// 是否使用自订按钮一，预设为日期按钮
		/// </summary>
		[Description("是否使用自订按钮一，预设为日期按钮。"), Category("PriviZo 属性"), DefaultValue(false)]
		public bool ndButton1
		{
			get { return m_ndButton1; }
			set { m_ndButton1 = value; this.ndTextBase_Resize(this, EventArgs.Empty); }
		}

		/// <summary>
		/// 是否使用自订按钮二，预设为F10单选按钮
		/// </summary>
		[Description("是否使用自订按钮二，预设为F10单选按钮。"), Category("PriviZo 属性"), DefaultValue(false)]
		public bool ndButton2
		{
			get { return m_ndButton2; }
			set { m_ndButton2 = value; this.ndTextBase_Resize(this, EventArgs.Empty); }
		}

		/// <summary>
		/// 是否使用自订按钮三，预设F10多选按钮
		/// </summary>
		[Description("是否使用自订按钮三，预设为F10多选按钮。"), Category("PriviZo 属性"), DefaultValue(false)]
		public bool ndButton3
		{
			get { return m_ndButton3; }
			set { m_ndButton3 = value; this.ndTextBase_Resize(this, EventArgs.Empty); }
		}

		/// <summary>
		/// 传回是哪一个Button触发Click事件(button1,button2,button3)
		/// </summary>
		[Description("传回是哪一个Button触发Click事件(button1,button2,button3)。"), Category("PriviZo 属性"), DefaultValue("")]
		public string ndClickButton
		{
			get
			{
				return m_ndClickButton;
			}
		}

		/// <summary>
		/// 当内容大於可显示范围时，是否显示《更多内容》Button
		/// </summary>
		[Description("当内容大於可显示范围时，是否显示<更多内容>按钮，预设为不显示。"), Category("PriviZo 属性"), DefaultValue(false)]
		public bool ndButtonMore
		{
			get { return m_ndButtonMore; }
			set { m_ndButtonMore = value; this.ndTextBase_Resize(this, EventArgs.Empty); }
		}

		/// <summary>
		/// 设定哪一个Button要处理呼叫日期视窗
		/// </summary>
		[Description("设定哪一个Button要处理呼叫日期视窗。"), Category("PriviZo 属性"), DefaultValue(typeof(ndTextBase.ndButtonDateFunEnum), "None")]
		public ndTextBase.ndButtonDateFunEnum ndButtonDateFun
		{
			set
			{
				m_ndButtonDateFun = value;
			}
		}

		/// <summary>
		/// 设定与取得外边框颜色
		/// </summary>
		[Description("边框(外)颜色。"), Category("PriviZo 属性"), DefaultValue(typeof(Color), "RoyalBlue")]
		public Color ndBRColor1
		{
			set
			{
				m_ndBRColor1 = value;
			}
		}

		/// <summary>
		/// 设定与取得内边框颜色
		/// </summary>
		[Description("边框(内)颜色。"), Category("PriviZo 属性"), DefaultValue(typeof(Color), "Orange")]
		public Color ndBRColor2
		{
			set
			{
				m_ndBRColor2 = value;
			}
		}

		/// <summary>
		/// 自订按钮一的图档
		/// </summary>
		[Description("自订按钮一的图片。"), Category("PriviZo 属性")]
		public Image ndButtonImg1
		{
			get { return m_ndButtonImg1; }
			set { m_ndButtonImg1 = value; this.ndTextBase_Resize(this, EventArgs.Empty); }
		}

		/// <summary>
		/// 自订按钮二的图档
		/// </summary>
		[Description("自订按钮二的图片。"), Category("PriviZo 属性")]
		public Image ndButtonImg2
		{
			get { return m_ndButtonImg2; }
			set { m_ndButtonImg2 = value; this.ndTextBase_Resize(this, EventArgs.Empty); }
		}

		/// <summary>
		/// 自订按钮三的图档
		/// </summary>
		[Description("自订按钮三的图片。"), Category("PriviZo 属性")]
		public Image ndButtonImg3
		{
			get { return m_ndButtonImg3; }
			set { m_ndButtonImg3 = value; this.ndTextBase_Resize(this, EventArgs.Empty); }
		}

		/// <summary>
		/// 设定当唯读状态时，是否自动隐藏Button
		/// </summary>
		[Description("当唯读状态时，是否自动隐藏Button。"), Browsable(true), Category("PriviZo 属性")]
		public bool ndReadOnlyHideButton
		{
			set
			{
				m_ndReadOnlyHideButton = value;
			}
		}

		[DefaultValue(true), Category("Behavior")]
		public bool AutoSize
		{
			get;set;
		}

		[DefaultValue(2), Category("Appearance")]
		public ndTextBase.ndBorderStyle BorderStyle
		{
			get { return m_ndBorderStyle; }
			set { m_ndBorderStyle = value; this.ndTextBase_Resize(this, EventArgs.Empty); }
		}

		public override bool Focused
		{
			get { return m_TextBox.Focused; }
		}


		public IntPtr TextBoxHandle
		{
			get { return m_TextBox.Handle; }
		}

		public string[] Lines
		{
			get { return m_TextBox.Lines; }
		}

		[Category("Behavior"), DefaultValue(false), Description("控制编辑控制项的文字是否可以扩展成ㄧ行以上。")]
		public bool Multiline
		{
			get { return m_TextBox.Multiline; }
			set { m_TextBox.Multiline = value; }
		}

		[Category("Behavior"), DefaultValue('\0')]
		public char PasswordChar
		{
			set
			{
				this.m_TextBox.PasswordChar = value;
			}
		}

		[Category("Behavior"), DefaultValue(false)]
		public bool ReadOnly
		{
			get { return m_TextBox.ReadOnly; }
			set { m_TextBox.ReadOnly = value; }
		}

		[Category("Appearance"), DefaultValue(0)]
		public ScrollBars ScrollBars
		{
			set
			{
				this.m_TextBox.ScrollBars = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedText
		{
			set
			{
				m_TextBox.SelectedText = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectionLength
		{
			set
			{
				m_TextBox.SelectionLength = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectionStart
		{
			get
			{
				return m_TextBox.SelectionStart;
			}
			set
			{
				m_TextBox.SelectionStart = value;
			}
		}

		[Category("Data"), DefaultValue(""), Description("和控制项关联的使用者定义资料。")]
		public object Tag
		{
			get;set;
		}

		[Category("Appearance"), Description("控制项中包含的文字。"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
		public override string Text
		{
			get
			{
				return m_TextBox.Text;
			}
			set
			{
				m_TextBox.Text = value;
			}
		}

		[Category("Appearance"), Description("表示如何对齐编辑控制项的文字。"), DefaultValue(0)]
		public HorizontalAlignment TextAlign
		{
			set
			{
				m_TextBox.TextAlign = value;
			}
		}

		[Browsable(false)]
		public int TextLength
		{
			get { return m_TextBox.TextLength; }
		}

		[Category("Behavior"), Description("表示多行编辑控制项是否自动换行。"), DefaultValue(true)]
		public bool WordWrap
		{
			set
			{
				m_TextBox.WordWrap = value;
			}
		}

		public override ContextMenu ContextMenu
		{
			get;set;
		}
		#endregion

		#region 方法

		public void Clear()
		{
			this.m_TextBox.Clear();
		}

		public void ClearUndo()
		{
			this.m_TextBox.ClearUndo();
		}
		public void ScrollToCaret()
		{
			this.m_TextBox.ScrollToCaret();
		}
		public void SelectAll()
		{
			this.m_TextBox.SelectAll();
		}
		public void Undo()
		{
			this.m_TextBox.Undo();
		}
		#endregion
	}
}
