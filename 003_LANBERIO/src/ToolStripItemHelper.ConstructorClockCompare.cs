/*
 * Sets up the SortedList of wrapped items and the default ready text. On each call, OnUpdate时间日期
 * refreshes the time item and refreshes the date item only when the day has changed.
 * ToolStripItemWrapper.CompareTo gives the SortedList keys their order.
 */
namespace LANBERIO
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;

	public partial class ToolStripItemHelper
	{
		public ToolStripItemHelper()
		{
			this.m_map = new SortedList<ToolStripItemWrapper, Handlers>();
			this.m_str默认就绪文本 = "就绪";
		}

		private void OnUpdate时间日期(object sender, EventArgs e)
		{
			DateTime now = DateTime.Now;
			if (this.m_ToolStripItem时间 != null)
			{
				this.m_ToolStripItem时间.Text = now.ToLongTimeString();
			}
			// 日期只在换日时更新
			if ((this.m_ToolStripItem日期 != null) && (this.m_nLastDay != now.Day))
			{
				this.m_nLastDay = now.Day;
				string text = now.ToLongDateString() + " " + this.GetDayOfWeek(now.DayOfWeek);
				Get状态日期EventArgs args = new Get状态日期EventArgs(now);
				this.RaiseGet状态日期AppendTextEvent(args);
				if (args.Text != null)
				{
					// With IsAppend, handler text " 农历初五" is added after the built date; otherwise
					// it replaces that date entirely.
					text = args.IsAppend ? (text + args.Text) : args.Text;
				}
				this.m_ToolStripItem日期.Text = text;
			}
		}

		private partial class ToolStripItemWrapper
		{
			public int CompareTo(ToolStripItemWrapper other)
			{
				if (this.m_item == other.m_item)
				{
					return 0;
				}
				// Orders by identity hash code and falls back to the ordinal Name comparison only
				// when two different items share a hash.
				int n = RuntimeHelpers.GetHashCode(this.m_item).CompareTo(RuntimeHelpers.GetHashCode(other.m_item));
				return (n != 0) ? n : string.CompareOrdinal(this.m_item.Name, other.m_item.Name);
			}
		}
	}
}
