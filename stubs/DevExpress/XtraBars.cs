// Stand-in for the DevExpress WinForms suite (DevExpress.XtraBars): toolbars and their items as ToolStrip
// items, written from the calling code only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8 }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public class BarItemLink { }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs( BarItem item, BarItemLink link ) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }
    public delegate void ItemClickEventHandler( object sender, ItemClickEventArgs e );

    /// <summary>
    /// A command shown by one ToolStripItem per link (on a Bar or a PopupMenu); changing Caption, Glyph,
    /// Enabled, Visibility or SuperTip updates every view. A click raises ItemClick, then BarManager.ItemClick.
    /// </summary>
    public class BarItem : Component
    {
        string caption = "";
        Image glyph;
        bool enabled = true;
        BarItemVisibility visibility;
        SuperToolTip superTip;
        int updating;
        internal readonly List<KeyValuePair<LinkPersistInfo, ToolStripItem>> Views = new List<KeyValuePair<LinkPersistInfo, ToolStripItem>>();

        public string Caption { get { return caption; } set { caption = value; UpdateViews(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; UpdateViews(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; UpdateViews(); } }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; UpdateViews(); } }
        public BarItemLinkAlignment Alignment { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public BarManager Manager { get; internal set; }

        public event ItemClickEventHandler ItemClick;

        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if ( --updating <= 0 ) { updating = 0; UpdateViews(); } }

        /// <summary>Raises ItemClick on the item and then on its manager, with this item in the args.</summary>
        public virtual void PerformClick()
        {
            // The link in the args is always null here, while DevExpress passes the link that was
            // clicked.
            ItemClickEventArgs e = new ItemClickEventArgs( this, null );
            if ( ItemClick != null )
                ItemClick( (object)Manager ?? this, e );
            if ( Manager != null )
                Manager.OnItemClick( e );
        }

        internal ToolStripItem GetView( LinkPersistInfo link, bool inMenu )
        {
            foreach ( KeyValuePair<LinkPersistInfo, ToolStripItem> kv in Views )
                if ( kv.Key == link )
                    return kv.Value;
            ToolStripItem view = CreateView( link, inMenu );
            Views.Add( new KeyValuePair<LinkPersistInfo, ToolStripItem>( link, view ) );
            UpdateView( link, view );
            return view;
        }

        protected virtual ToolStripItem CreateView( LinkPersistInfo link, bool inMenu )
        {
            ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += delegate { PerformClick(); };
            return view;
        }

        protected void UpdateViews()
        {
            if ( updating > 0 )
                return;
            foreach ( KeyValuePair<LinkPersistInfo, ToolStripItem> kv in Views )
                UpdateView( kv.Key, kv.Value );
        }

        protected virtual void UpdateView( LinkPersistInfo link, ToolStripItem view )
        {
            if ( !( view is ToolStripControlHost ) )
            {
                view.Text = caption;
                view.Image = link.Glyph ?? glyph;
                // Every paint style except Caption shows the text together with the glyph;
                // DevExpress's Standard style shows only the glyph on a bar when the item has one.
                view.DisplayStyle = link.PaintStyle == BarItemPaintStyle.Caption || view.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            }
            view.Enabled = enabled;
            // Only Never hides the item here, so OnlyInCustomizing items show at run time, unlike
            // DevExpress, which shows them only while the bars are being customized.
            view.Available = link.Visible && visibility != BarItemVisibility.Never;
            if ( link.Separator != null )
                link.Separator.Available = view.Available;
            view.ToolTipText = superTip != null ? superTip.ToString() : caption;
            view.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        }
    }

    /// <summary>Button; Check style toggles Down (raising DownChanged), DropDown style is a split button showing DropDownControl.</summary>
    public class BarButtonItem : BarItem
    {
        bool down;
        public BarButtonStyle ButtonStyle { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public event ItemClickEventHandler DownChanged;

        public bool Down
        {
            get { return down; }
            set
            {
                if ( down == value )
                    return;
                down = value;
                UpdateViews();
                if ( DownChanged != null )
                    DownChanged( (object)Manager ?? this, new ItemClickEventArgs( this, null ) );
            }
        }

        protected override ToolStripItem CreateView( LinkPersistInfo link, bool inMenu )
        {
            if ( inMenu || ButtonStyle != BarButtonStyle.DropDown || DropDownControl == null )
                return base.CreateView( link, inMenu );
            ToolStripSplitButton split = new ToolStripSplitButton();
            split.ButtonClick += delegate { PerformClick(); };
            split.DropDownOpening += delegate { DropDownControl.Fill( split.DropDownItems ); };
            DropDownControl.Fill( split.DropDownItems );
            return split;
        }

        protected override void UpdateView( LinkPersistInfo link, ToolStripItem view )
        {
            base.UpdateView( link, view );
            ToolStripButton b = view as ToolStripButton;
            // Down is shown only on toolbar buttons; a view in a popup menu is a ToolStripMenuItem
            // and gets no check mark, unlike DevExpress, which shows the checked state in menus
            // too.
            if ( b != null ) b.Checked = down;
        }

        public override void PerformClick()
        {
            // Only the Check style toggles Down here; DevExpress also toggles it for the
            // CheckDropDown style.
            if ( ButtonStyle == BarButtonStyle.Check )
                Down = !Down;
            base.PerformClick();
        }
    }

    /// <summary>Hosts a live editor made from Edit; EditValue is kept here and mirrored both ways.</summary>
    public class BarEditItem : BarItem
    {
        object editValue;
        RepositoryItem edit;
        public event EventHandler EditValueChanged;

        /// <summary>Setting it after the item was placed rebuilds its views with the new editor.</summary>
        public RepositoryItem Edit
        {
            get { return edit; }
            set
            {
                edit = value;
                List<KeyValuePair<LinkPersistInfo, ToolStripItem>> old = new List<KeyValuePair<LinkPersistInfo, ToolStripItem>>( Views );
                Views.Clear();
                foreach ( KeyValuePair<LinkPersistInfo, ToolStripItem> kv in old )
                {
                    if ( kv.Key.Owner != null )
                        kv.Key.Owner.Refresh();
                    kv.Value.Dispose();
                }
            }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if ( object.Equals( editValue, value ) )
                    return;
                editValue = value;
                foreach ( KeyValuePair<LinkPersistInfo, ToolStripItem> kv in Views )
                {
                    ToolStripControlHost h = kv.Value as ToolStripControlHost;
                    if ( h != null && h.Control is BaseEdit )
                        ( (BaseEdit)h.Control ).EditValue = value;
                }
                if ( EditValueChanged != null )
                    EditValueChanged( this, EventArgs.Empty );
            }
        }

        protected override ToolStripItem CreateView( LinkPersistInfo link, bool inMenu )
        {
            BaseEdit editor = edit != null ? edit.CreateEditor() : null;
            if ( editor == null )
                return base.CreateView( link, inMenu );
            editor.EditValue = editValue;
            editor.EditValueChanged += delegate { EditValue = editor.EditValue; };
            ToolStripControlHost host = new ToolStripControlHost( editor );
            host.AutoSize = false;
            return host;
        }

        protected override void UpdateView( LinkPersistInfo link, ToolStripItem view )
        {
            base.UpdateView( link, view );
            if ( view is ToolStripControlHost )
                view.Width = link.UserWidth > 0 ? link.UserWidth : 100;
        }
    }

    /// <summary>
    /// This BarLinkContainerItem has no links of its own and shows as a plain button or menu item,
    /// whereas DevExpress's one carries its own links and shows them in its place.
    /// </summary>
    public class BarLinkContainerItem : BarItem { }

    /// <summary>One placement of an item on a bar or popup menu.</summary>
    public class LinkPersistInfo
    {
        int userWidth;
        internal LinksInfo Owner;
        internal ToolStripSeparator Separator;

        public LinkPersistInfo( BarItem item ) : this( BarLinkUserDefines.None, item, BarItemPaintStyle.Standard ) { }
        public LinkPersistInfo( BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle )
            : this( userDefine, item, null, false, true, false, 0, null, paintStyle ) { }
        /// <summary>
        /// The caption and mostRecentlyUsed arguments are dropped and userDefine is only stored, so
        /// the link's glyph, width and paint style apply whatever flags it holds; DevExpress uses a
        /// link's own settings only for the flags set in userDefine.
        /// </summary>
        public LinkPersistInfo( BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle )
        {
            UserDefine = userDefine;
            Item = item;
            BeginGroup = beginGroup;
            Visible = visible;
            userWidth = width;
            Glyph = glyph;
            PaintStyle = paintStyle;
        }

        public BarLinkUserDefines UserDefine { get; private set; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; }
        public Image Glyph { get; private set; }
        public BarItemPaintStyle PaintStyle { get; private set; }

        public int UserWidth
        {
            get { return userWidth; }
            set
            {
                userWidth = value;
                foreach ( KeyValuePair<LinkPersistInfo, ToolStripItem> kv in Item.Views )
                    if ( kv.Key == this && kv.Value is ToolStripControlHost )
                        kv.Value.Width = value;
            }
        }
    }

    /// <summary>The links of a bar or popup menu, in order; changes rebuild the shown items.</summary>
    public class LinksInfo : IEnumerable
    {
        readonly List<LinkPersistInfo> links = new List<LinkPersistInfo>();
        readonly Action changed;
        internal LinksInfo( Action changed ) { this.changed = changed; }
        public int Count { get { return links.Count; } }
        public LinkPersistInfo this[int index] { get { return links[index]; } }
        public int Add( LinkPersistInfo info ) { links.Add( info ); info.Owner = this; changed(); return links.Count - 1; }
        public void AddRange( LinkPersistInfo[] infos ) { foreach ( LinkPersistInfo i in infos ) { links.Add( i ); i.Owner = this; } changed(); }
        public IEnumerator GetEnumerator() { return links.GetEnumerator(); }
        internal void Refresh() { changed(); }

        /// <summary>Puts the views of the links into a ToolStrip item list (right-aligned ones in reverse, so they keep their order).</summary>
        internal void Fill( ToolStripItemCollection target, bool inMenu )
        {
            target.Clear();
            List<ToolStripItem> right = new List<ToolStripItem>();
            foreach ( LinkPersistInfo l in links )
            {
                ToolStripItem view = l.Item.GetView( l, inMenu );
                List<ToolStripItem> group = new List<ToolStripItem>();
                if ( l.BeginGroup )
                {
                    if ( l.Separator == null )
                        l.Separator = new ToolStripSeparator();
                    l.Separator.Alignment = view.Alignment;
                    l.Separator.Available = view.Available;
                    group.Add( l.Separator );
                }
                group.Add( view );
                if ( view.Alignment == ToolStripItemAlignment.Right )
                {
                    group.Reverse();
                    right.InsertRange( 0, group );
                }
                else
                    foreach ( ToolStripItem t in group ) target.Add( t );
            }
            foreach ( ToolStripItem t in right )
                target.Add( t );
        }
    }

    public class BarOptions
    {
        public bool DisableClose { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A toolbar: a ToolStrip placed by its BarManager in the dock control (or container side) given by DockStyle.</summary>
    public class Bar : ToolStrip
    {
        internal bool Wanted = true;
        public Bar()
        {
            LinksPersistInfo = new LinksInfo( delegate { LinksPersistInfo.Fill( Items, false ); } );
            GripStyle = ToolStripGripStyle.Hidden;
            DockStyle = BarDockStyle.Top;
        }
        public string BarName { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarManager Manager { get; internal set; }
        public BarOptions OptionsBar { get; } = new BarOptions();

        protected override void SetVisibleCore( bool value )
        {
            Wanted = value;
            base.SetVisibleCore( value );
            BarDockControl dc = Parent as BarDockControl;
            if ( dc != null ) dc.Fit();
        }
    }

    /// <summary>A dock area of a BarManager's container; it sizes itself to the bars it holds.</summary>
    public class BarDockControl : Control
    {
        protected override void OnDockChanged( EventArgs e ) { base.OnDockChanged( e ); if ( Manager != null ) Manager.Attach(); }
        internal BarManager Manager;

        internal void Fit()
        {
            bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            int n = 0;
            foreach ( Control c in Controls )
                if ( !( c is Bar ) || ( (Bar)c ).Wanted )
                    n += vertical ? c.PreferredSize.Width : c.GetPreferredSize( new Size( Width, 0 ) ).Height;
            if ( vertical ) Width = n; else Height = n;
        }

        protected override void OnSizeChanged( EventArgs e ) { base.OnSizeChanged( e ); if ( Dock == DockStyle.Top || Dock == DockStyle.Bottom ) Fit(); }

        protected override void OnControlAdded( ControlEventArgs e ) { base.OnControlAdded( e ); Fit(); }
        protected override void OnControlRemoved( ControlEventArgs e ) { base.OnControlRemoved( e ); Fit(); }
    }

    public class Bars : IEnumerable
    {
        readonly List<Bar> bars = new List<Bar>();
        readonly BarManager manager;
        internal Bars( BarManager manager ) { this.manager = manager; }
        public int Count { get { return bars.Count; } }
        public Bar this[int index] { get { return bars[index]; } }
        public void Add( Bar bar ) { bars.Add( bar ); bar.Manager = manager; manager.Attach(); }
        public void AddRange( Bar[] list ) { foreach ( Bar b in list ) { bars.Add( b ); b.Manager = manager; } manager.Attach(); }
        public IEnumerator GetEnumerator() { return bars.GetEnumerator(); }
    }

    public class BarDockControls : IEnumerable
    {
        internal readonly List<BarDockControl> List = new List<BarDockControl>();
        readonly BarManager manager;
        internal BarDockControls( BarManager manager ) { this.manager = manager; }
        public void Add( BarDockControl control ) { List.Add( control ); control.Manager = manager; manager.Attach(); }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class BarItems : IEnumerable
    {
        readonly List<BarItem> items = new List<BarItem>();
        readonly BarManager manager;
        internal BarItems( BarManager manager ) { this.manager = manager; }
        public int Count { get { return items.Count; } }
        public BarItem this[int index] { get { return items[index]; } }
        public void Add( BarItem item ) { items.Add( item ); item.Manager = manager; }
        public void AddRange( BarItem[] list ) { foreach ( BarItem i in list ) Add( i ); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>Owns the bars and items of a container (Form); ItemClick fires for a click on any of its items.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        Control form;
        public BarManager() { Bars = new Bars( this ); DockControls = new BarDockControls( this ); Items = new BarItems( this ); }
        public BarManager( IContainer container ) : this() { if ( container != null ) container.Add( this ); }

        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public Bars Bars { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public BarItems Items { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Docking.DockManager DockManager { get; set; }
        public int MaxItemId { get; set; }
        public Control Form { get { return form; } set { form = value; Attach(); } }

        public event ItemClickEventHandler ItemClick;

        internal void OnItemClick( ItemClickEventArgs e ) { if ( ItemClick != null ) ItemClick( this, e ); }

        public void BeginInit() { }
        public void EndInit() { Attach(); }

        /// <summary>Puts each bar into the dock control of its side, or straight onto the container.</summary>
        internal void Attach()
        {
            foreach ( Bar bar in Bars )
            {
                // BarDockStyle None and Standalone fall through to Top here, so no bar floats or
                // goes into a standalone dock control as it would in DevExpress, and DockRow and
                // DockCol play no part in placing bars.
                DockStyle side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                    : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                Control target = DockControls.List.Find( d => d.Dock == side );
                if ( target != null )
                {
                    bar.Dock = side == DockStyle.Left || side == DockStyle.Right ? DockStyle.Left : DockStyle.Top;
                    if ( side == DockStyle.Left || side == DockStyle.Right )
                        bar.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                    else if ( bar.OptionsBar.MultiLine )
                        bar.LayoutStyle = ToolStripLayoutStyle.Flow;
                    if ( bar.Parent != target )
                        target.Controls.Add( bar );
                    ( (BarDockControl)target ).Fit();
                }
                else if ( form != null && bar.Parent == null )
                {
                    bar.Dock = side;
                    form.Controls.Add( bar );
                }
            }
        }
    }

    /// <summary>Menu of links; as a split button's DropDownControl its items fill the drop-down.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        /// <summary>
        /// DevExpress's PopupMenu can also be shown on its own with ShowPopup; this one has no such
        /// method and appears only as a split button's drop-down.
        /// </summary>
        public PopupMenu() { LinksPersistInfo = new LinksInfo( delegate { } ); }
        public PopupMenu( IContainer container ) : this() { if ( container != null ) container.Add( this ); }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        internal void Fill( ToolStripItemCollection target ) { LinksPersistInfo.Fill( target, true ); }
    }
}
