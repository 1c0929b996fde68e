/*
 * Holds two width-and-height pairs and converts them to and from the comma text form w1,h1,w2,h2.
 */
using System;

namespace PriviZo.UILibPlus
{
	public struct ndGuiSplitStructure
	{
		private int m_intWidth1;

		private int m_intHeight1;

		private int m_intWidth2;

		private int m_intHeight2;

		public ndGuiSplitStructure(int Width1, int Height1, int Width2, int Height2)
		{
			this.m_intWidth1 = Width1;
			this.m_intHeight1 = Height1;
			this.m_intWidth2 = Width2;
			this.m_intHeight2 = Height2;
		}

		/// <summary>
		/// Reads four comma-separated integers in order and ignores any extra fields. Null text,
		/// fewer than four fields or a non-integer field sets all four values to 0, including ones
		/// already parsed, so "10,20,x,40" gives 0,0,0,0.
		/// </summary>
		public ndGuiSplitStructure(string PointString)
		{
			try
			{
				string[] strFields = PointString.Split(new char[]
				{
					','
				});
				this.m_intWidth1 = int.Parse(strFields[0]);
				this.m_intHeight1 = int.Parse(strFields[1]);
				this.m_intWidth2 = int.Parse(strFields[2]);
				this.m_intHeight2 = int.Parse(strFields[3]);
			}
			catch
			{
				this.m_intWidth1 = 0;
				this.m_intHeight1 = 0;
				this.m_intWidth2 = 0;
				this.m_intHeight2 = 0;
			}
		}

		/// <summary>
		/// Produces the comma form that the string constructor reads back, so values round-trip;
		/// the attribute hides it from property browsers.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string GetString
		{
			get
			{
				return this.m_intWidth1 + "," + this.m_intHeight1 + "," + this.m_intWidth2 + "," + this.m_intHeight2;
			}
		}

		public int Width1
		{
			get
			{
				return this.m_intWidth1;
			}
			set
			{
				this.m_intWidth1 = value;
			}
		}

		public int Height1
		{
			get
			{
				return this.m_intHeight1;
			}
			set
			{
				this.m_intHeight1 = value;
			}
		}

		public int Width2
		{
			get
			{
				return this.m_intWidth2;
			}
			set
			{
				this.m_intWidth2 = value;
			}
		}

		public int Height2
		{
			get
			{
				return this.m_intHeight2;
			}
			set
			{
				this.m_intHeight2 = value;
			}
		}

		/// <summary>
		/// The labels are joined with no separator, so 1,2,3,4 gives
		/// Width1=1Height1=2Width2=3Height2=4.
		/// </summary>
		public override string ToString()
		{
			return "Width1=" + this.Width1.ToString() + "Height1=" + this.Height1.ToString() + "Width2=" + this.Width2.ToString() + "Height2=" + this.Height2.ToString();
		}
	}
}
