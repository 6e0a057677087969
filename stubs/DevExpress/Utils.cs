// Stand-in for the DevExpress WinForms suite (DevExpress.Utils): appearance, text and format settings,
// written from the calling code only.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, NoWrap, Wrap }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        /// <summary>"{0:F0}%" is a composite format, "F3" a plain one; no type or format shows ToString().</summary>
        public string GetDisplayText( object value )
        {
            if ( value == null || value is DBNull )
                return "";
            if ( FormatType == FormatType.None || string.IsNullOrEmpty( FormatString ) )
                return value.ToString();
            if ( FormatString.Contains( "{" ) )
                return string.Format( FormatString, value );
            IFormattable f = value as IFormattable;
            return f != null ? f.ToString( FormatString, null ) : value.ToString();
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }

        public StringFormat GetStringFormat()
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = HAlignment == HorzAlignment.Center ? StringAlignment.Center : HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            sf.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if ( WordWrap != WordWrap.Wrap )
                sf.FormatFlags |= StringFormatFlags.NoWrap;
            sf.Trimming = StringTrimming.EllipsisCharacter;
            return sf;
        }

        public ContentAlignment ContentAlignment
        {
            get
            {
                int h = HAlignment == HorzAlignment.Center ? 1 : HAlignment == HorzAlignment.Far ? 2 : 0;
                int v = VAlignment == VertAlignment.Top ? 0 : VAlignment == VertAlignment.Bottom ? 8 : 4;
                return (ContentAlignment)( ( 1 << h ) << v );
            }
        }
    }

    /// <summary>Colours, font and text layout; the Use* options say which settings apply.</summary>
    public class AppearanceObject
    {
        Color backColor = Color.Empty;
        Color foreColor = Color.Empty;
        Font font;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public event EventHandler Changed;

        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Font Font { get { return font; } set { font = value; Options.UseFont = true; OnChanged(); } }

        void OnChanged() { if ( Changed != null ) Changed( this, EventArgs.Empty ); }

        /// <summary>Applies the colours and font this appearance uses to a control.</summary>
        public void ApplyTo( Control c )
        {
            if ( Options.UseBackColor && !backColor.IsEmpty ) c.BackColor = backColor;
            if ( Options.UseForeColor && !foreColor.IsEmpty ) c.ForeColor = foreColor;
            if ( Options.UseFont && font != null ) c.Font = font;
        }

        public void DrawString( GraphicsCache cache, string text, Rectangle bounds )
        {
            using ( StringFormat sf = TextOptions.GetStringFormat() )
            using ( Brush b = new SolidBrush( foreColor.IsEmpty ? SystemColors.ControlText : foreColor ) )
                cache.Graphics.DrawString( text ?? "", font ?? Control.DefaultFont, b, bounds, sf );
        }
    }

    public class BaseToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : BaseToolTipItem
    {
        public Image Image { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class ToolTipItemCollection : System.Collections.Generic.List<BaseToolTipItem> { }

    /// <summary>A tooltip made of a title and text items; ToString gives its plain text.</summary>
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach ( BaseToolTipItem i in Items )
            {
                if ( sb.Length > 0 ) sb.Append( "\r\n" );
                sb.Append( i.Text );
            }
            return sb.ToString();
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Wraps the Graphics a custom-draw handler paints on.</summary>
    public class GraphicsCache
    {
        /// <summary>
        /// This GraphicsCache only holds the Graphics it is given, while the DevExpress class also
        /// caches pens, brushes and fonts and has its own drawing methods.
        /// </summary>
        public GraphicsCache( System.Drawing.Graphics graphics ) { Graphics = graphics; }
        public System.Drawing.Graphics Graphics { get; private set; }
    }
}
