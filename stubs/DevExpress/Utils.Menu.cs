// Stand-in for the DevExpress WinForms suite (DevExpress.Utils.Menu): context-menu items shown through a
// ContextMenuStrip, written from the calling code only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem( string caption ) { Caption = caption; }
        public DXMenuItem( string caption, EventHandler click ) : this( caption ) { if ( click != null ) Click += click; }

        public string Caption { get; set; }
        public bool BeginGroup { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public event EventHandler Click;

        /// <summary>Runs the click handlers with this item as sender.</summary>
        public void PerformClick()
        {
            if ( Click != null )
                Click( this, EventArgs.Empty );
        }
    }

    public class DXMenuItemCollection : List<DXMenuItem> { }

    public class DXPopupMenu
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        /// <summary>Builds a ContextMenuStrip whose entries call PerformClick of the items.</summary>
        public ContextMenuStrip CreateContextMenu()
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            foreach ( DXMenuItem item in Items )
            {
                if ( item.BeginGroup && cms.Items.Count > 0 )
                    cms.Items.Add( new ToolStripSeparator() );
                DXMenuItem mi = item;
                ToolStripMenuItem tsi = new ToolStripMenuItem( mi.Caption );
                tsi.Enabled = mi.Enabled;
                tsi.Click += delegate { mi.PerformClick(); };
                cms.Items.Add( tsi );
            }
            return cms;
        }

        /// <summary>Shows the menu at a point of a control (client coordinates).</summary>
        public void ShowPopup( Control control, Point pos )
        {
            if ( Items.Count == 0 )
                return;
            ContextMenuStrip cms = CreateContextMenu();
            cms.Closed += delegate { control.BeginInvoke( new MethodInvoker( cms.Dispose ) ); };
            cms.Show( control, pos );
        }
    }
}
