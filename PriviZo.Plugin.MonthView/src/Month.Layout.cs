using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PriviZo.Plugin {
	/// <summary>
	/// The days grid: six weeks of seven days from the Monday on or before the first of the month.
	/// Days of the months before and after are shown as the Trailing flags say.
	/// </summary>
	internal partial class Month {

		internal Day[] Days {
			get { return m_days; }
		}

		internal List<DateTime> SelectedDates {
			get { return dateSelectionList; }
		}

		/// <summary>
		/// Fills the grid for the month of the date.
		/// </summary>
		internal void SetMonth(DateTime month) {
			DateTime first = new DateTime(month.Year, month.Month, 1);
			DateTime start = first.AddDays(-(((int)first.DayOfWeek + 6) % 7));
			for (int i = 0; i < m_days.Length; i++) {
				if (m_days[i] == null) {
					m_days[i] = new Day(m_calendar);
				}
				Day day = m_days[i];
				day.Date = start.AddDays(i);
				day.Visible = day.Date.Month == month.Month
					|| (day.Date < first ? m_trailingSmallerDateVisiable : m_trailingLagerDateVisiable);
				day.Selection = dateSelectionList.Contains(day.Date);
			}
		}

		internal void Layout(Rectangle rect) {
			m_rect = rect;
			cellWidth = Math.Max(1, rect.Width / 7);
			cellHeight = Math.Max(1, rect.Height / 6);
			paddingX = (rect.Width - cellWidth * 7) / 2;
			paddingY = (rect.Height - cellHeight * 6) / 2;
			if (m_region != null) {
				m_region.Dispose();
			}
			m_region = new Region(rect);
		}

		internal Rectangle CellRect(int index) {
			return new Rectangle(m_rect.X + paddingX + (index % 7) * cellWidth, m_rect.Y + paddingY + (index / 7) * cellHeight, cellWidth, cellHeight);
		}

		/// <summary>
		/// The index of the shown day under the point, or -1.
		/// </summary>
		internal int HitTest(Point p) {
			for (int i = 0; i < m_days.Length; i++) {
				if (m_days[i] != null && m_days[i].Visible && CellRect(i).Contains(p)) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Makes the day the only selected and focused one.
		/// </summary>
		internal void Select(int index) {
			dateSelectionList.Clear();
			foreach (Day day in m_days) {
				day.Selection = false;
				day.Focused = false;
			}
			m_days[index].Selection = true;
			m_days[index].Focused = true;
			focusedIndex = index;
			selectionStart = index;
			dateSelectionList.Add(m_days[index].Date);
		}

		internal void Draw(Graphics g, DateTime month) {
			using (Brush back = new SolidBrush(m_backColor)) {
				g.FillRectangle(back, m_rect);
			}
			for (int i = 0; i < m_days.Length; i++) {
				Day day = m_days[i];
				if (!day.Visible) {
					continue;
				}
				Rectangle cell = CellRect(i);
				if (day.Selection) {
					g.FillRectangle(SystemBrushes.Highlight, cell);
				}
				Color color = day.Selection ? SystemColors.HighlightText : day.Date.Month == month.Month ? m_foreColor : Color.Gray;
				TextRenderer.DrawText(g, day.Date.Day.ToString(), m_font, cell, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.Top);
			}
		}

		public void Dispose() {
			if (m_region != null) {
				m_region.Dispose();
			}
			m_font.Dispose();
		}
	}
}
