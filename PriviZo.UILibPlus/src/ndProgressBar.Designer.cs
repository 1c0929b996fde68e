using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace PriviZo.UILibPlus
{
	[DefaultEvent("ValueChanged")]
	public partial class ndProgressBar : Control
	{
		//注意: 以下的程序是此元件必要的 
		private System.ComponentModel.Container components = null;

		#region "需要的属性"

		//预设的属性值
		private long mValue;
		private long mMaxValue;
		private long mMinValue;

		private string mStateText;
		private ContentAlignment mStateTextTextAlign;

		private bool mAutoProgressText;
		private bool mAutoProgressCenter;

		private Color mProgressColor;
		private Color mHighlightColor;
		private Color mBackgroundColor;

		#endregion

		#region "需要的方法"

		#endregion

		#region "需要的事件"
		public event ValueChangedHandler ValueChanged;
		public event MinChangedHandler MinChanged;
		public event MaxChangedHandler MaxChanged;
		#endregion

		static ndProgressBar()
		{
		}

		public ndProgressBar() : base()
		{
			components = null;
			mValue = 0L;
			mMaxValue = 100L;
			mMinValue = 0L;

			mStateText = string.Empty;
			mStateTextTextAlign = ContentAlignment.MiddleCenter;

			mAutoProgressText = true;
			mAutoProgressCenter = true;

			mProgressColor = Color.FromArgb(0, 211, 40);
			mHighlightColor = Color.White;
			mBackgroundColor = Color.FromArgb(201, 201, 201);

			//此为 Windows Form 设计工具所需要的呼叫
			this.InitializeComponent();
			//增加任何初始化于 InitializeComponent 呼叫

			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.UserPaint, true);
			this.BackColor = Color.Transparent;
		}

		#region "属性，事件宣告区"

		/// <summary>
		/// 传回目前进度条的值
		/// </summary>
		[Category("ProgressBar"), 
		 Description("当前进度值."), 
		 DefaultValue(0)]
		public long Value
		{
			get
			{
				return mValue;
			}
			set
			{
				if (mValue != value)
				{
					mValue = value;
					ValueChanged?.Invoke(value);
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// 进度条的最大值
		/// </summary>
		[Category("ProgressBar"), 
		 Description("最大值."), 
		 DefaultValue(100)]
		public long Maximum
		{
			get
			{
				return mMaxValue;
			}
			set
			{
				if (mMaxValue != value)
				{
					mMaxValue = value;
					MaxChanged?.Invoke(value);
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// 进度条的最小值
		/// </summary>
		[Category("ProgressBar"), 
		 Description("最小值."), 
		 DefaultValue(0)]
		public long Minimum
		{
			get
			{
				return mMinValue;
			}
			set
			{
				if (mMinValue != value)
				{
					mMinValue = value;
					MinChanged?.Invoke(value);
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// 进度条显示的状态资讯
		/// </summary>
		[Category("ProgressBar"), 
		 Description("状态信息."), 
		 DefaultValue(0)]
		public string StateText
		{
			get { return mStateText; }
			set { mStateText = value; this.Invalidate(); }
		}

		/// <summary>
		/// 进度条显示的状态资讯文字对齐方式。
		/// </summary>
		[Category("ProgressBar"), 
		 Description("状态信息文本对齐方式"), 
		 DefaultValue(typeof(ContentAlignment), "ContentAlignment.MiddleCenter")]
		public ContentAlignment StateTextTextAlign
		{
			get { return mStateTextTextAlign; }
			set { mStateTextTextAlign = value; this.Invalidate(); }
		}
		/// <summary>
		/// 是否自动显示进度值的百分率
		/// </summary>
		[Browsable(true), 
		 Category("ProgressBar"), 
		 DefaultValue(true), 
		 Description("是否自动显示当前进度百分比")]
		public bool AutoProgressText
		{
			get { return mAutoProgressText; }
			set { mAutoProgressText = value; this.Invalidate(); }
		}
		/// <summary>
		/// 是否自动以目前进度值的百分率显示在进度的中间
		/// </summary>
		[Browsable(true), 
		 Category("ProgressBar"), 
		 DefaultValue(true), 
		 Description("显示的文字是否显示在进度中间，而不是整个进度条中间")]
		public bool AutoProgressCenter
		{
			get { return mAutoProgressCenter; }
			set { mAutoProgressCenter = value; this.Invalidate(); }
		}
		/// <summary>
		/// 进度条的进度色
		/// </summary>
		[Category("ProgressBar"), 
		 DefaultValue(typeof(Color), "0, 211, 40"), 
		 Description("The color for the progress bar.210, 000, 000 = Red" + "\n" + "210, 202, 000 = Yellow" + "\n" + "000, 163, 211 = Blue" + "\n" + "000, 211, 040 = Green" + "\n" + "")]
		public Color ProgressColor
		{
			get { return mProgressColor; }
			set { mProgressColor = value; this.Invalidate(); }
		}
		/// <summary>
		/// 进度条的光亮色
		/// </summary>
		[Category("ProgressBar"), 
		 DefaultValue(typeof(Color), "White"), 
		 Description("The color of the highlights.")]
		public Color HighlightColor
		{
			get { return mHighlightColor; }
			set { mHighlightColor = value; this.Invalidate(); }
		}

		/// <summary>
		/// 进度条的未完成进度色
		/// </summary>
		[Category("ProgressBar"), 
		 DefaultValue(typeof(Color), "201,201,201"), 
		 Description("The color of the background.")]
		public Color BackgroundColor
		{
			get { return mBackgroundColor; }
			set { mBackgroundColor = value; this.Invalidate(); }
		}
		#endregion
	}
}
