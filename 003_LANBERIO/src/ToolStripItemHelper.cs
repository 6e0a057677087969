/*
 * Keeps a sorted registry from menu and toolbar items to up to three delegates. An update delegate
 * decides whether the item is enabled, an execute delegate is wired to its click, and a drop-down
 * delegate serves split buttons. Items are registered singly or by walking whole menus and
 * toolbars, and per-helper default delegates fill any gaps. PerformUpdate re-evaluates every
 * enabled state under a lock on the instance, at most once per 100 ms, and an optional 200 ms
 * timer can drive it. Menu items with an execute delegate also set a status item's text on hover,
 * and an optional one-second timer refreshes date and time items.
 */
namespace LANBERIO
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using System.Windows.Forms;
	using Timer = System.Windows.Forms.Timer;

	[Description("对菜单和工具条进行处理的类")]
	public partial class ToolStripItemHelper
	{
		/// <summary>
		/// Minimum gap in milliseconds between two update passes. It is static, so one value holds
		/// for every helper, while cacheTime, the tick count of the last pass, is kept per
		/// instance.
		/// </summary>
		private static int cachePeriod = 100;
		private Get状态TextHandler m_get状态TextEvent;
		/// <summary>
		/// Registry keyed by a wrapper around each item. SortedList orders and finds keys through
		/// the wrapper's IComparable implementation, and its Add throws on a duplicate key.
		/// </summary>
		private SortedList<ToolStripItemWrapper, Handlers> m_map;
		private Get状态日期AppendTextHandler m_get状态日期AppendTextEvent;
		/// <summary>
		/// Text restored to the status item when the pointer leaves a menu item.
		/// </summary>
		private string m_str默认就绪文本;
		private ToolStripItem m_ToolStripItem状态;
		private ToolStripItem m_ToolStripItem时间;
		private ToolStripItem m_ToolStripItem日期;
		private UpdateHandler m_UpdateHandler;
		private ExecuteHandler m_ExecuteHandler;
		private DropDownItemExecuteHandler m_DropDownItemExecuteHandler;
		private Timer m_updateTimer;
		private int cacheTime;
		private int m_nLastDay;
		private Timer m_timerDate;

		public event Get状态TextHandler Get状态TextEvent
		{
			// Synchronized accessors lock this instance, the same object PerformUpdate locks, so
			// subscribing waits for a running update pass.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_get状态TextEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_get状态TextEvent -= value;
			}
		}

		protected string RaiseGet状态TextEvent(ToolStripMenuItem item)
		{
			// Copies the delegate before the null check so a concurrent unsubscribe cannot null it
			// in between. With several subscribers the last one's return value is used, and with
			// none the result is null.
			Get状态TextHandler handler = this.m_get状态TextEvent;
			if (handler != null)
			{
				return handler(item);
			}
			return null;
		}

		public event Get状态日期AppendTextHandler Get状态日期AppendTextEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_get状态日期AppendTextEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_get状态日期AppendTextEvent -= value;
			}
		}

		protected void RaiseGet状态日期AppendTextEvent(Get状态日期EventArgs e)
		{
			// Same local-copy pattern; handlers answer through the settable Text and IsAppend of
			// e.
			Get状态日期AppendTextHandler handler = this.m_get状态日期AppendTextEvent;
			if (handler != null)
			{
				handler(e);
			}
		}

		private void OnUpdate(object sender, EventArgs e)
		{
			this.PerformUpdate();
		}

		private void OnClick(object sender, EventArgs e)
		{
			// Looks up by a fresh wrapper, so the registry must match it to the entry stored for
			// the same item. Unregistered items and entries without an execute delegate are
			// ignored.
			ToolStripItem item = sender as ToolStripItem;
			if (item != null)
			{
				ToolStripItemWrapper key = new ToolStripItemWrapper(item);
				if (this.m_map.ContainsKey(key))
				{
					Handlers handlers = this.m_map[key];
					if (handlers.ExecuteHandler != null)
					{
						handlers.ExecuteHandler(item);
					}
				}
			}
		}

		private void OnDropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			ToolStripSplitButton button = sender as ToolStripSplitButton;
			if (button != null)
			{
				ToolStripItemWrapper key = new ToolStripItemWrapper(button);
				if (this.m_map.ContainsKey(key))
				{
					Handlers handlers = this.m_map[key];
					if (handlers.DropDownItemExecuteHandler != null)
					{
						// ClickedItem becomes null here when the clicked drop-down entry is not a
						// menu item.
						handlers.DropDownItemExecuteHandler(button, e.ClickedItem as ToolStripMenuItem);
					}
				}
			}
		}

		private void OnToolStripMenuItemMouseEnter(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if ((item != null) && (this.m_ToolStripItem状态 != null))
			{
				// A subscriber to Get状态TextEvent replaces the default text entirely, even when it
				// returns null.
				Get状态TextHandler handler = this.m_get状态TextEvent;
				if (handler == null)
				{
					// By default the trimmed tooltip is used. If it is empty, the item text is cut
					// at its last '(', so "Open(&O)" shows "Open", and text without '(' is shown
					// whole.
					string text = (item.ToolTipText ?? "").Trim();
					if (text.Length == 0)
					{
						text = item.Text;
						int index = text.LastIndexOf('(');
						if (index != -1)
						{
							text = text.Substring(0, index);
						}
					}
					this.m_ToolStripItem状态.Text = text;
				}
				else
				{
					this.m_ToolStripItem状态.Text = handler(item);
				}
			}
		}

		private void OnToolStripMenuItemMouseLeave(object sender, EventArgs e)
		{
			if (this.m_ToolStripItem状态 != null)
			{
				// Restores the configured ready text, which is null until 默认就绪文本 is set.
				this.m_ToolStripItem状态.Text = this.m_str默认就绪文本;
			}
		}

		public void Add(ToolStripItem item)
		{
			// Each public overload fills omitted delegates from the defaults as they are at this
			// call, so later changes to the defaults do not affect items already added.
			this.Add(item, this.m_UpdateHandler, this.m_ExecuteHandler, this.m_DropDownItemExecuteHandler, true);
		}

		public void Add(ToolStripItem item, ExecuteHandler exe)
		{
			this.Add(item, this.m_UpdateHandler, exe, this.m_DropDownItemExecuteHandler, true);
		}

		public void Add(ToolStripItem item, UpdateHandler upd)
		{
			this.Add(item, upd, this.m_ExecuteHandler, this.m_DropDownItemExecuteHandler, true);
		}

		public void Add(ToolStripItem item, UpdateHandler upd, ExecuteHandler exe)
		{
			this.Add(item, upd, exe, this.m_DropDownItemExecuteHandler, true);
		}

		public void Add(ToolStripItem item, UpdateHandler upd, ExecuteHandler exe, DropDownItemExecuteHandler dexec)
		{
			this.Add(item, upd, exe, dexec, true);
		}

		private void Add(ToolStripItem item, UpdateHandler upd, ExecuteHandler exe, DropDownItemExecuteHandler dexec, bool bCheck)
		{
			if (bCheck && (item == null))
			{
				// Only the public path, where bCheck is true, rejects a null item.
				throw new Exception("不能传入空的:ToolStripItem");
			}
			// An item with neither an update nor an execute delegate is unregistered rather than
			// stored, even if a drop-down delegate was given.
			if ((upd == null) && (exe == null))
			{
				this.Remove(item);
			}
			else
			{
				if (bCheck)
				{
					// Removing first lets a re-added item replace its entry. This avoids
					// SortedList's duplicate-key exception and a second subscription to the item's
					// events.
					this.Remove(item);
				}
				ToolStripItemWrapper wrapper = new ToolStripItemWrapper(item);
				this.m_map.Add(wrapper, new Handlers(upd, exe, dexec));
				// Events are wired only when an execute delegate exists; Remove uses the same test
				// to unhook them.
				if (exe != null)
				{
					ToolStripSplitButton button = item as ToolStripSplitButton;
					if (button != null)
					{
						// Split buttons fire ButtonClick for their main part. Their drop-down
						// clicks go through DropDownItemClicked only when a drop-down delegate is
						// present.
						button.ButtonClick += new EventHandler(this.OnClick);
						if (dexec != null)
						{
							button.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.OnDropDownItemClicked);
						}
					}
					else
					{
						item.Click += new EventHandler(this.OnClick);
						ToolStripMenuItem menuItem = item as ToolStripMenuItem;
						if (menuItem != null)
						{
							// Only non-split items that are menu items and have an execute
							// delegate get hover handling for the status text.
							menuItem.MouseEnter += new EventHandler(this.OnToolStripMenuItemMouseEnter);
							menuItem.MouseLeave += new EventHandler(this.OnToolStripMenuItemMouseLeave);
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks the collection recursively. A menu item with sub-items is not registered itself,
		/// only its descendants, and separators and labels are skipped. Every other item gets the
		/// default delegates, and with no defaults set the inner Add just removes each item.
		/// </summary>
		private void Add(ToolStripItemCollection cols)
		{
			if (0 < cols.Count)
			{
				int i = 0;
				do
				{
					ToolStripItem item = cols[i];
					ToolStripMenuItem menuItem = item as ToolStripMenuItem;
					if ((menuItem != null) && (0 < menuItem.DropDownItems.Count))
					{
						this.Add(menuItem.DropDownItems);
					}
					else if (!(item is ToolStripSeparator) && !(item is ToolStripLabel))
					{
						this.Add(item, this.m_UpdateHandler, this.m_ExecuteHandler, this.m_DropDownItemExecuteHandler, true);
					}
					i++;
				}
				while (i < cols.Count);
			}
		}

		public void Add(MenuStrip menuStrip)
		{
			this.Add(menuStrip.Items);
		}

		public void Add(ToolStrip toolStrip)
		{
			this.Add(toolStrip.Items);
		}

		private string GetDayOfWeek(DayOfWeek day)
		{
			// Indexes by the enum value, with Sunday as 0 picking the first of the seven
			// characters; this relies on DayOfWeek running from 0 to 6.
			return ("星期" + "日一二三四五六".Substring((int) day, 1));
		}

		public void PerformUpdate()
		{
			// Pauses the auto-update timer for the pass and restarts it only if it was running, so
			// ticks do not pile up while handlers run.
			bool timerWasRunning = (this.m_updateTimer != null) && this.m_updateTimer.Enabled;
			bool entered = false;
			try
			{
				if (timerWasRunning)
				{
					this.m_updateTimer.Stop();
				}
				// Skips the whole pass when another thread holds the lock instead of waiting; the lock
				// taken here is released in the finally block.
				if (entered = Monitor.TryEnter(this))
				{
					// Throttle example: with cacheTime at 1000, a call at 1050 gives 50 < 100 and
					// the pass is skipped. A call at 1100 runs, and cacheTime becomes 1100.
					int tickCount = Environment.TickCount;
					if ((tickCount - this.cacheTime) >= cachePeriod)
					{
						this.cacheTime = tickCount;
						// Takes the lock a second time. Monitor is reentrant on the same thread,
						// so this inner Enter/Exit pair nests inside the TryEnter held above.
						Monitor.Enter(this);
						try
						{
							// Keys is a live view of the SortedList, read by index. Each update
							// delegate's bool result sets the item's Enabled.
							IList<ToolStripItemWrapper> list = this.m_map.Keys;
							for (int i = 0; i < list.Count; i++)
							{
								ToolStripItemWrapper key = list[i];
								Handlers handlers = this.m_map[key];
								if (handlers.UpdateHandler != null)
								{
									key.Item.Enabled = handlers.UpdateHandler(key.Item);
								}
							}
						}
						finally
						{
							Monitor.Exit(this);
						}
					}
				}
			}
			finally
			{
				if (entered)
				{
					Monitor.Exit(this);
				}
				if (timerWasRunning)
				{
					this.m_updateTimer.Start();
				}
			}
		}

		public void Remove(ToolStripItem item)
		{
			ToolStripItemWrapper key = new ToolStripItemWrapper(item);
			// An unknown item is ignored, so removing twice or removing an unregistered item has
			// no effect.
			if (this.m_map.ContainsKey(key))
			{
				// Unhooks only when an execute delegate was stored, matching Add. Removing a
				// handler that was never attached, such as DropDownItemClicked without a drop-down
				// delegate, does nothing.
				if (this.m_map[key].ExecuteHandler != null)
				{
					ToolStripSplitButton button = item as ToolStripSplitButton;
					if (button != null)
					{
						button.ButtonClick -= new EventHandler(this.OnClick);
						button.DropDownItemClicked -= new ToolStripItemClickedEventHandler(this.OnDropDownItemClicked);
					}
					else
					{
						item.Click -= new EventHandler(this.OnClick);
						ToolStripMenuItem menuItem = item as ToolStripMenuItem;
						if (menuItem != null)
						{
							menuItem.MouseEnter -= new EventHandler(this.OnToolStripMenuItemMouseEnter);
							menuItem.MouseLeave -= new EventHandler(this.OnToolStripMenuItemMouseLeave);
						}
					}
				}
				this.m_map.Remove(key);
			}
		}

		[Description("默认更新(Update)的委托方法")]
		public UpdateHandler DefaultUpdateHandler {
			get
			{
				return this.m_UpdateHandler;
			}
			set
			{
				this.m_UpdateHandler = value;
			}
		}

		[Description("默认运行(Execute)的委托方法")]
		public ExecuteHandler DefaultExecuteHandler {
			get
			{
				return this.m_ExecuteHandler;
			}
			set
			{
				this.m_ExecuteHandler = value;
			}
		}

		[Description("默认DropDownItemExecute的委托方法")]
		public DropDownItemExecuteHandler DefaultDropDownItemExecuteHandler {
			get
			{
				return this.m_DropDownItemExecuteHandler;
			}
			set
			{
				this.m_DropDownItemExecuteHandler = value;
			}
		}

		public bool UpdateDateTimeOn状态条 {
			get
			{
				return ((this.m_timerDate != null) && this.m_timerDate.Enabled);
			}
			set
			{
				// Turning off only stops the timer; the timer is kept for the next enable.
				if (!value)
				{
					if (this.m_timerDate != null)
					{
						this.m_timerDate.Stop();
					}
				}
				else
				{
					if (this.m_timerDate == null)
					{
						// Created once on first enable, ticking every second. OnUpdate時間日期 runs
						// once immediately so the items are filled without waiting for a tick.
						this.m_timerDate = new Timer();
						this.m_timerDate.Interval = 1000;
						this.m_timerDate.Tick += new EventHandler(this.OnUpdate时间日期);
					}
					this.OnUpdate时间日期(null, null);
					this.m_timerDate.Start();
				}
			}
		}

		public bool UseAutoUpdate {
			get
			{
				return ((this.m_updateTimer != null) && this.m_updateTimer.Enabled);
			}
			set
			{
				if (!value)
				{
					if (this.m_updateTimer != null)
					{
						this.m_updateTimer.Stop();
					}
				}
				else
				{
					if (this.m_updateTimer == null)
					{
						// Created on first enable with a 200 ms interval. The immediate
						// PerformUpdate sets enabled states before the first tick.
						this.m_updateTimer = new Timer();
						this.m_updateTimer.Interval = 200;
						this.m_updateTimer.Tick += new EventHandler(this.OnUpdate);
					}
					this.PerformUpdate();
					this.m_updateTimer.Start();
				}
			}
		}

		public string 默认就绪文本 {
			get
			{
				return this.m_str默认就绪文本;
			}
			set
			{
				this.m_str默认就绪文本 = value;
			}
		}

		public ToolStripItem ToolStripItem时间 {
			get
			{
				return this.m_ToolStripItem时间;
			}
			set
			{
				this.m_ToolStripItem时间 = value;
			}
		}

		public ToolStripItem ToolStripItem日期 {
			get
			{
				return this.m_ToolStripItem日期;
			}
			set
			{
				this.m_ToolStripItem日期 = value;
			}
		}

		public ToolStripItem ToolStripItem状态
		{
			get
			{
				return this.m_ToolStripItem状态;
			}
			set
			{
				this.m_ToolStripItem状态 = value;
			}
		}

		/// <summary>
		/// Passed to Get状态日期AppendTextEvent subscribers. The date is read-only input, while Text
		/// and IsAppend are settable by handlers and start as null and false.
		/// </summary>
		public sealed class Get状态日期EventArgs : EventArgs
		{
			private DateTime m_dt;
			private string m_strText;
			private bool m_bAppend;

			public Get状态日期EventArgs(DateTime dt) { this.m_dt = dt; }

			public DateTime DateTime
			{
				get
				{
					return this.m_dt;
				}
			}

			public bool IsAppend
			{
				get
				{
					return this.m_bAppend;
				}
				set
				{
					this.m_bAppend = value;
				}
			}

			public string Text
			{
				get
				{
					return this.m_strText;
				}
				set
				{
					this.m_strText = value;
				}
			}
		}

		public delegate void DropDownItemExecuteHandler(ToolStripSplitButton tool, ToolStripMenuItem menu);

		public delegate void ExecuteHandler(ToolStripItem tool);

		public delegate string Get状态TextHandler(ToolStripMenuItem item);

		public delegate void Get状态日期AppendTextHandler(Get状态日期EventArgs e);

		public delegate bool UpdateHandler(ToolStripItem tool);

		/// <summary>
		/// Holds the three delegates in a fixed three-slot list: index 0 is update, 1 is execute
		/// and 2 is drop-down. Every public constructor fills all three slots, so the indexed
		/// accessors stay in range.
		/// </summary>
		private sealed class Handlers
		{
			private List<Delegate> m_list;

			private void Initial(UpdateHandler upd, ExecuteHandler exe, DropDownItemExecuteHandler dropDownItemExec)
			{
				this.m_list = new List<Delegate>();
				this.m_list.Add(upd);
				this.m_list.Add(exe);
				this.m_list.Add(dropDownItemExec);
			}

			public Handlers(UpdateHandler upd, ExecuteHandler exe, DropDownItemExecuteHandler dropDownItemExec)
			{
				this.m_list = new List<Delegate>();
				this.m_list.Add(upd);
				this.m_list.Add(exe);
				this.m_list.Add(dropDownItemExec);
			}

			public Handlers(UpdateHandler upd, ExecuteHandler exe)
			{
				this.m_list = new List<Delegate>();
				this.m_list.Add(upd);
				this.m_list.Add(exe);
				this.m_list.Add(null);
			}

			public Handlers()
			{
				this.m_list = new List<Delegate>();
				this.m_list.Add(null);
				this.m_list.Add(null);
				this.m_list.Add(null);
			}

			public UpdateHandler UpdateHandler {
				get
				{
					// The as-cast yields null for an empty slot.
					return (this.m_list[0] as UpdateHandler);
				}
				set
				{
					this.m_list[0] = value;
				}
			}

			public ExecuteHandler ExecuteHandler {
				get
				{
					return (this.m_list[1] as ExecuteHandler);
				}
				set
				{
					this.m_list[1] = value;
				}
			}

			public DropDownItemExecuteHandler DropDownItemExecuteHandler {
				get
				{
					return (this.m_list[2] as DropDownItemExecuteHandler);
				}
				set
				{
					this.m_list[2] = value;
				}
			}
		}

		private partial class ToolStripItemWrapper : IComparable<ToolStripItemHelper.ToolStripItemWrapper>
		{
			/// <summary>
			/// Equality and hashing of registry keys go through this wrapped item.
			/// </summary>
			private ToolStripItem m_item;

			public ToolStripItemWrapper(ToolStripItem item)
			{
				this.m_item = item;
			}

			public ToolStripItem Item
			{
				get
				{
					return this.m_item;
				}
			}

			public override int GetHashCode()
			{
				// Combines the item's runtime type name with its current Text, so two items of the
				// same type with equal Text get equal hashes.
				return this.m_item.GetType().FullName.GetHashCode() ^ this.m_item.Text.GetHashCode();
			}

			public override bool Equals(object obj)
			{
				// Accepts either a raw ToolStripItem or another wrapper and compares it with the
				// wrapped item through ToolStripItem.Equals. Anything else, including null, is
				// unequal.
				ToolStripItem item = obj as ToolStripItem;
				if (item != null)
				{
					return item.Equals(this.m_item);
				}
				ToolStripItemWrapper wrapper = obj as ToolStripItemWrapper;
				if (wrapper != null)
				{
					return this.m_item.Equals(wrapper.m_item);
				}
				return false;
			}
		}
	}
}
