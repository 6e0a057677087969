// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Mask): editor input masks, written
// from the calling code only.
using System;
using System.Globalization;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, Regular, RegEx, DateTime }

    /// <summary>
    /// Numeric masks are .NET numeric format strings ("f", "F3", "##", "p", "#0.00######%"); the value
    /// stays the number itself, so a percent mask shows 0.35 as 35% and reads "35%" back as 0.35.
    /// </summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
        public char PlaceHolder { get; set; } = '_';

        public bool IsPercent
        {
            get { return MaskType == MaskType.Numeric && EditMask != null && ( EditMask.ToLower().StartsWith( "p" ) || EditMask.EndsWith( "%" ) ); }
        }

        public string Format( object value )
        {
            if ( value == null || value is DBNull )
                return "";
            if ( MaskType != MaskType.Numeric || string.IsNullOrEmpty( EditMask ) )
                return value.ToString();
            decimal d;
            try { d = Convert.ToDecimal( value ); }
            catch ( Exception ) { return value.ToString(); }
            return d.ToString( EditMask, CultureInfo.CurrentCulture );
        }

        /// <summary>Text to a decimal for numeric masks (null when empty or not a number); else the text.</summary>
        public object Parse( string text )
        {
            if ( MaskType != MaskType.Numeric )
                return text;
            string s = ( text ?? "" ).Replace( "%", "" ).Replace( CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "" ).Trim();
            if ( s.Length == 0 )
                return null;
            decimal d;
            if ( !decimal.TryParse( s, NumberStyles.Number, CultureInfo.CurrentCulture, out d ) )
                return null;
            return IsPercent ? d / 100m : d;
        }
    }
}
