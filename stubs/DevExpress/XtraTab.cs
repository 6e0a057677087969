// Stand-in for the DevExpress WinForms suite (DevExpress.XtraTab): tab control and pages on the WinForms
// TabControl, written from the calling code only.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }

    public class XtraTabPage : TabPage { }

    /// <summary>Pages of an XtraTabControl; adding a page already shown (through Controls) adds nothing.</summary>
    public class XtraTabPageCollection : IEnumerable
    {
        readonly TabControl.TabPageCollection pages;
        internal XtraTabPageCollection( TabControl owner ) { pages = owner.TabPages; }
        public int Count { get { return pages.Count; } }
        public XtraTabPage this[int index] { get { return (XtraTabPage)pages[index]; } }
        public void Add( XtraTabPage page ) { if ( !pages.Contains( page ) ) pages.Add( page ); }
        public void AddRange( XtraTabPage[] list ) { foreach ( XtraTabPage p in list ) Add( p ); }
        public void Remove( XtraTabPage page ) { pages.Remove( page ); }
        public void Clear() { pages.Clear(); }
        public IEnumerator GetEnumerator() { return pages.GetEnumerator(); }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabControl() { TabPages = new XtraTabPageCollection( this ); }
        // Mono's TabControl keeps a stale selected index once its last page is removed; leaving it then would throw.
        protected override void OnLeave( EventArgs e ) { if ( SelectedIndex < TabCount ) base.OnLeave( e ); }

        public new XtraTabPageCollection TabPages { get; private set; }
        public XtraTabPage SelectedTabPage { get { return (XtraTabPage)SelectedTab; } set { SelectedTab = value; } }
        /// <summary>
        /// Setting DefaultBoolean.False reads back as Default here, because False and Default both
        /// map to TabSizeMode.Normal; the DevExpress property returns the value that was set.
        /// </summary>
        public DefaultBoolean HeaderAutoFill { get { return SizeMode == TabSizeMode.FillToRight ? DefaultBoolean.True : DefaultBoolean.Default; } set { SizeMode = value == DefaultBoolean.True ? TabSizeMode.FillToRight : TabSizeMode.Normal; } }
        public DefaultBoolean MultiLine { get { return Multiline ? DefaultBoolean.True : DefaultBoolean.False; } set { Multiline = value == DefaultBoolean.True; } }
        /// <summary>
        /// Anything other than an ImageList becomes null here, while DevExpress also accepts its
        /// own image collections.
        /// </summary>
        public object Images { get { return ImageList; } set { ImageList = value as ImageList; } }
        public TabHeaderLocation HeaderLocation
        {
            get { return (TabHeaderLocation)Alignment; }
            set { Alignment = (TabAlignment)value; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override Control.ControlCollection CreateControlsInstance() { return new PageControls( this ); }

        class PageControls : TabControl.ControlCollection
        {
            public PageControls( TabControl owner ) : base( owner ) { }
            public override void Add( Control value ) { if ( value.Parent != Owner ) base.Add( value ); }
        }
    }
}
