using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace PriviZo.UILibPlus
{
	public partial class ndTextn : ndTextBase
	{
		public enum AutoTabType
		{
			Enter = 1, // Key值13
			Up = 2, // Key值38
			Down = 4, // Key值40
			EnterUp = 3, // 1,2
			EnterDown = 5, // 1,4
			UpDown = 6, // 2,4
			EnterUpDown = 7 // 1,2,4
		}

		// 不可以输入的字元。
		public enum NotKeyInCodeEnum
		{
			None = 0,
			DotNot = 1
		}
		// 不可以编辑权限。
		public enum ReadOnlyType
		{
			Normal = 0,
			ReadOnly = 1,
			Disabled = 2
		}
		// 进位方式。
		public enum RoundModeEnum
		{
			None = 0,
			Round = 1,
			Round_Ceiling = 2,
			Round_Floor = 3
		}


		// 绑定资料值。
		private double m_TextBind;
		// 是否要使用千位符号。
		private bool m_CommaFg;
		// 小数位数。
		private int m_DecCount;
		// 是否允许选择。
		private bool m_SelMark;
		// 指定Maximum Length的数量。
		private int m_MaxLength;
		// 不可以編輯權限。
		private ndTextn.ReadOnlyType m_ReadOnly;
		// 自动到下一个控制项时，要使用哪一个按键。
		private ndTextn.AutoTabType m_AutoTab;
		// 记录起使Cursor Start
		private int m_OriginalStart;
		// 当数值为0时，是否要显示。
		private bool m_ShowZero;
		// 该数值是否可以输入负数。
		private bool m_Minus;
		// 不可以输入的字元。
		private ndTextn.NotKeyInCodeEnum m_KeysFunType;
		// 进位方式。
		private ndTextn.RoundModeEnum m_RoundMode;
		#region "属性，事件"
		[DefaultValue(true), Category("PriviZo 属性"), Description("当数值为0时，是否要显示。")]
		public bool ndShowZore
		{
			get
			{
				return m_ShowZero;
			}
		}

		[Category("PriviZo 属性"), Description("该数值是否可以输入负数。"), DefaultValue(true)]
		public bool ndMinus
		{
			set
			{
				m_Minus = value;
			}
		}

		[DefaultValue(typeof(ndTextn.RoundModeEnum), "None"), Category("PriviZo 属性"), Description("设定与取得进位方式。")]
		public ndTextn.RoundModeEnum ndRoundMode
		{
			set
			{
				m_RoundMode = value;
			}
		}

		[Category("PriviZo 属性"), Description("不可以输入的字符"), DefaultValue(typeof(ndTextn.NotKeyInCodeEnum), "None")]
		public ndTextn.NotKeyInCodeEnum ndKeysFunType
		{
			set
			{
				m_KeysFunType = value;
			}
		}

		/// <summary>
		/// 传回ReadOnlyType是哪一种设定
		/// </summary>
		public ndTextn.ReadOnlyType ndReadOnly
		{
			get
			{
				return m_ReadOnly;
			}
		}

		/// <summary>
		/// 设定与取得是否要用千位符号。
		/// </summary>
		[Description("千位符号。"), DefaultValue(false), Category("PriviZo 属性")]
		public bool ndCommaFg
		{
			set
			{
				m_CommaFg = value;
			}
		}

		/// <summary>
		/// 设定与取得小数位数。
		/// </summary>
		[Description("小数位数。"), DefaultValue(2), Category("PriviZo 属性")]
		public int ndDecimalCount
		{
			get { return m_DecCount; }
			set { m_DecCount = value; }
		}

		/// <summary>
		/// 设定与取得里面的内容是否要选择全部。
		/// </summary>
		[Description("取得焦点时是否选取全部内容"), Category("PriviZo 属性")]
		public bool ndSelMark
		{
			set
			{
				m_SelMark = value;
			}
		}

		/// <summary>
		/// 设定与取得自动到下一个控制项的方式。
		/// </summary>
		public ndTextn.AutoTabType ndAutoTab
		{
			set
			{
				m_AutoTab = value;
			}
		}

		/// <summary>
		/// 设定与取得允许输入的最大字数。
		/// </summary>
		public int ndMaxLength
		{
			set
			{
				m_MaxLength = value;
			}
		}

		/// <summary>
		/// 设定与取得绑定资料值。
		/// </summary>
		public object ndTextBind
		{
			get { return m_TextBind; }
			set { m_TextBind = Convert.ToDouble(value); }
		}
		#endregion

		#region "事件"
		private void nText_LostFocus(object sender, EventArgs e)
		{
		}
		private void nText_MouseDown(object sender, MouseEventArgs e)
		{
			m_OriginalStart = this.SelectionStart;
		}
		#endregion

		static ndTextn()
		{
		}

		public ndTextn() : base()
		{
			KeyPress += nText_KeyPress;
			TextChanged += nText_TextChanged;
			GotFocus += nText_GotFocus;
			LostFocus += nText_LostFocus;
			KeyDown += nText_KeyDown;
			MouseDown += nText_MouseDown;

			//初始属性值
			m_TextBind = 0d;
			m_CommaFg = false;
			m_DecCount = 0;
			m_SelMark = true;
			m_MaxLength = 15;

			m_ReadOnly = ndTextn.ReadOnlyType.Normal;
			m_AutoTab = AutoTabType.EnterUpDown;
			m_OriginalStart = 0;
			m_ShowZero = true;
			m_Minus = true;
			m_KeysFunType = ndTextn.NotKeyInCodeEnum.None;
			m_RoundMode = ndTextn.RoundModeEnum.None;

		}
	}
}
