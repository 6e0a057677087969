// Stand-in for the DevExpress WinForms suite (DevExpress.XtraBars.Docking): a captioned panel docked to a
// side of its container, written from the calling code only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public class DockPanelOptions
    {
        public bool AllowDockBottom { get; set; } = true;
        public bool AllowDockTop { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
    }

    /// <summary>Docked side panel with its Text as a caption bar above its ControlContainer.</summary>
    public class DockPanel : Panel
    {
        const int CaptionHeight = 19;
        public DockPanel() { Padding = new Padding( 4, CaptionHeight + 4, 4, 4 ); SetStyle( ControlStyles.ResizeRedraw, true ); }
        public Guid ID { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Size OriginalSize { get; set; }

        public new DockingStyle Dock
        {
            get { return base.Dock == DockStyle.Top ? DockingStyle.Top : base.Dock == DockStyle.Bottom ? DockingStyle.Bottom : base.Dock == DockStyle.Left ? DockingStyle.Left
                    : base.Dock == DockStyle.Right ? DockingStyle.Right : base.Dock == DockStyle.Fill ? DockingStyle.Fill : DockingStyle.Float; }
            // Float maps to DockStyle.None, so the panel stays inside its container undocked,
            // whereas DevExpress moves a floating panel into a separate floating window.
            set { base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom : value == DockingStyle.Left ? DockStyle.Left
                    : value == DockingStyle.Right ? DockStyle.Right : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None; }
        }

        protected override void OnTextChanged( EventArgs e ) { base.OnTextChanged( e ); Invalidate(); }

        /// <summary>
        /// Only the caption bar is drawn, with no buttons, so Options.ShowCloseButton has no effect
        /// here; DevExpress draws a close button in the caption when that option is true.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );
            Rectangle r = new Rectangle( 2, 2, Width - 4, CaptionHeight );
            e.Graphics.FillRectangle( SystemBrushes.ActiveCaption, r );
            TextRenderer.DrawText( e.Graphics, Text, Font, r, SystemColors.ActiveCaptionText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis );
        }
    }

    /// <summary>Client area of a DockPanel.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
    }

    public class DockPanelCollection : IEnumerable
    {
        readonly List<DockPanel> panels = new List<DockPanel>();
        readonly DockManager manager;
        internal DockPanelCollection( DockManager manager ) { this.manager = manager; }
        public int Count { get { return panels.Count; } }
        public DockPanel this[int index] { get { return panels[index]; } }
        public void AddRange( DockPanel[] list ) { panels.AddRange( list ); manager.Attach(); }
        public IEnumerator GetEnumerator() { return panels.GetEnumerator(); }
    }

    /// <summary>Places its root panels on the container (Form).</summary>
    public class DockManager : Component, ISupportInitialize
    {
        Control form;
        public DockManager() { RootPanels = new DockPanelCollection( this ); }
        public DockManager( IContainer container ) : this() { if ( container != null ) container.Add( this ); }
        public Control Form { get { return form; } set { form = value; Attach(); if ( form != null ) form.ControlAdded += delegate { Attach(); }; } }
        public DockPanelCollection RootPanels { get; private set; }
        public StringCollection TopZIndexControls { get; } = new StringCollection();
        public void BeginInit() { }
        public void EndInit() { Attach(); }

        internal void Attach()
        {
            if ( form == null )
                return;
            // docked panels are laid out before the container's other (filled) controls
            foreach ( DockPanel p in RootPanels )
                if ( !p.IsDisposed && p.Parent != form )
                    form.Controls.Add( p );
                else if ( !p.IsDisposed && form.Controls.GetChildIndex( p ) < form.Controls.Count - 1 )
                    p.SendToBack();
        }
    }
}
