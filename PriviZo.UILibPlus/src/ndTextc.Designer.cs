using System.Windows.Forms;
using System.ComponentModel;

namespace PriviZo.UILibPlus
{
	public partial class ndTextc : ndTextBase
	{
		public enum AutoTabType
		{
			Enter = 1, // Key值13
			Up = 2,    // Key值38
			Down = 4,  // Key值40
			EnterUp = 3, // 1,2
			EnterDown = 5, // 1,4
			UpDown = 6, // 2,4
			EnterUpDown = 7 // 1,2,4
		}

		// 不可以编辑权限
		public enum ReadOnlyType
		{
			Normal = 0,
			ReadOnly = 1,
			Disabled = 2,
		}
		// 储存绑定的值
		private string m_TextBind;
		// Getfocus选择文字
		private bool m_SelMark;
		// 不可以编辑权限
		private ndTextc.ReadOnlyType m_ReadOnly;
		// 自动到下一个控制项
		private ndTextc.AutoTabType m_AutoTab;
		// 最大长度
		private int m_MaxLength;
		#region 属性，事件

		/// <summary>
		/// 传回ReadOnlyType是哪一种设定。
		/// </summary>
		public ndTextc.ReadOnlyType ndReadOnly
		{
			get
			{
				return m_ReadOnly;
			}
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
		public ndTextc.AutoTabType ndAutoTab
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
		public string ndTextBind
		{
			get { return m_TextBind; }
			set { m_TextBind = value; }
		}

		static ndTextc()
		{
		}

		public ndTextc() : base()
		{
			KeyDown += ndTextc_KeyDown;
			KeyPress += ndTextc_KeyPress;

			GotFocus += ndTextc_GotFocus;
			LostFocus += ndTextc_LostFocus;

			TextChanged += ndTextc_TextChanged;

			m_TextBind = "";
			m_SelMark = true;
			m_ReadOnly = ndTextc.ReadOnlyType.Normal;
			m_AutoTab = AutoTabType.EnterUpDown;
			m_MaxLength = 256;
		}
		#endregion
	}
}
