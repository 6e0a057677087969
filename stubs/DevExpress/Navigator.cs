// Stands in for DevExpress WinForms: the record navigator embedded in a GridControl (buttons that
// move the focus, append and remove rows of the grid's focused view).
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// This enum lacks the NextPage, PrevPage and Custom members of DevExpress's
    /// NavigatorButtonType, so the stub's navigator has no page buttons.
    /// </summary>
    public enum NavigatorButtonType { First, Prev, Next, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    public interface INavigatableControl
    {
        void DoAction(NavigatorButtonType type);
    }

    public class NavigatorButton
    {
        internal readonly ToolStripButton Item;
        private readonly NavigatorButtonType type;
        internal NavigatorButton(ControlNavigator owner, NavigatorButtonType type, string text, bool visible)
        {
            this.type = type;
            Item = new ToolStripButton(text);
            Item.ToolTipText = type.ToString();
            Item.Visible = visible;
            Item.Click += delegate { owner.PerformClick(this); };
        }
        public NavigatorButtonType ButtonType { get { return type; } }
        public bool Visible { get { return Item.Visible; } set { Item.Visible = value; } }
    }

    public class ControlNavigatorButtons
    {
        internal readonly NavigatorButton[] All;
        internal ControlNavigatorButtons(ControlNavigator owner)
        {
            string[] texts = { "|<", "<", ">", ">|", "+", "-", "…", "✓", "✗" };
            All = new NavigatorButton[texts.Length];
            for (int i = 0; i < texts.Length; i++)
                All[i] = new NavigatorButton(owner, (NavigatorButtonType)i, texts[i], i < 6);
        }
        public NavigatorButton Append { get { return All[(int)NavigatorButtonType.Append]; } }
        public NavigatorButton Remove { get { return All[(int)NavigatorButtonType.Remove]; } }
        public NavigatorButton Edit { get { return All[(int)NavigatorButtonType.Edit]; } }
        public NavigatorButton EndEdit { get { return All[(int)NavigatorButtonType.EndEdit]; } }
        public NavigatorButton CancelEdit { get { return All[(int)NavigatorButtonType.CancelEdit]; } }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        private readonly NavigatorButton button;
        public NavigatorButtonClickEventArgs(NavigatorButton button) { this.button = button; }
        public NavigatorButton Button { get { return button; } }
        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    /// <summary>A tool strip docked at the bottom of its grid; each click is offered to ButtonClick first.</summary>
    public class ControlNavigator : ToolStrip
    {
        private readonly INavigatableControl target;
        private readonly ControlNavigatorButtons buttons;
        internal ControlNavigator(INavigatableControl target)
        {
            this.target = target;
            Dock = DockStyle.Bottom;
            GripStyle = ToolStripGripStyle.Hidden;
            buttons = new ControlNavigatorButtons(this);
            foreach (NavigatorButton b in buttons.All)
                Items.Add(b.Item);
        }
        public ControlNavigatorButtons Buttons { get { return buttons; } }
        public INavigatableControl NavigatableControl { get { return target; } }
        public event NavigatorButtonClickEventHandler ButtonClick;

        internal void PerformClick(NavigatorButton button)
        {
            NavigatorButtonClickEventArgs e = new NavigatorButtonClickEventArgs(button);
            if (ButtonClick != null)
                ButtonClick(this, e);
            if (!e.Handled)
                target.DoAction(button.ButtonType);
        }
    }
}
