// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository): editor settings objects
// shared by stand-alone editors, grid cells and toolbar edit items, written from the calling code only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of an editor. Grid hook: CreateEditor() returns a live editor bound to this item (null for
    /// display-only items); that editor raises this item's Enter/Validating with itself as sender, and
    /// GetDisplayText/ParseText convert cell values to and from text.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        int updating;
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        bool enabled = true, readOnly;
        public bool Enabled { get { return enabled; } set { enabled = value; OnPropertiesChanged(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
        /// <summary>The live editor that uses these settings (last one attached), or null.</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        public event EventHandler Enter;
        public event CancelEventHandler Validating;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ConvertEditValueEventHandler ParseEditValue;
        /// <summary>Raised when a setting that live editors show has changed.</summary>
        public event EventHandler PropertiesChanged;

        public void BeginInit() { }
        public void EndInit() { OnPropertiesChanged(); }
        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if ( --updating <= 0 ) { updating = 0; OnPropertiesChanged(); } }

        protected void OnPropertiesChanged()
        {
            if ( updating == 0 && PropertiesChanged != null )
                PropertiesChanged( this, EventArgs.Empty );
        }

        public void RaiseEnter( object sender, EventArgs e ) { if ( Enter != null ) Enter( sender, e ); }
        public void RaiseValidating( object sender, CancelEventArgs e ) { if ( Validating != null ) Validating( sender, e ); }

        /// <summary>Runs FormatEditValue; true when a handler produced the value.</summary>
        protected bool TryFormat( ref object value )
        {
            if ( FormatEditValue == null )
                return false;
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs( value );
            FormatEditValue( this, e );
            if ( e.Handled )
                value = e.Value;
            return e.Handled;
        }

        /// <summary>Runs ParseEditValue; true when a handler produced the value.</summary>
        protected bool TryParse( ref object value )
        {
            if ( ParseEditValue == null )
                return false;
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs( value );
            ParseEditValue( this, e );
            if ( e.Handled )
                value = e.Value;
            return e.Handled;
        }

        /// <summary>Text shown for a value outside editing.</summary>
        public virtual string GetDisplayText( object value )
        {
            if ( TryFormat( ref value ) )
                return Convert.ToString( value );
            return DisplayFormat.GetDisplayText( value );
        }

        /// <summary>Text put in the editor for a value while editing.</summary>
        public virtual string GetEditText( object value )
        {
            if ( TryFormat( ref value ) )
                return Convert.ToString( value );
            return value == null || value is DBNull ? "" : EditFormat.GetDisplayText( value );
        }

        /// <summary>Value for the text typed in the editor.</summary>
        public virtual object ParseText( string text )
        {
            object v = text;
            TryParse( ref v );
            return v;
        }

        /// <summary>A new live editor using these settings; null when this item only displays.</summary>
        public BaseEdit CreateEditor()
        {
            BaseEdit edit = CreateEditorCore();
            if ( edit != null )
                edit.SetProperties( this );
            return edit;
        }

        protected virtual BaseEdit CreateEditorCore() { return null; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        CharacterCasing casing;
        char passwordChar;
        public MaskProperties Mask { get; } = new MaskProperties();
        public CharacterCasing CharacterCasing { get { return casing; } set { casing = value; OnPropertiesChanged(); } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }

        public override string GetDisplayText( object value )
        {
            if ( TryFormat( ref value ) )
                return Convert.ToString( value );
            if ( Mask.MaskType == MaskType.Numeric && ( Mask.UseMaskAsDisplayFormat || DisplayFormat.FormatType == FormatType.None ) )
                return Mask.Format( value );
            return DisplayFormat.GetDisplayText( value );
        }

        public override string GetEditText( object value )
        {
            if ( TryFormat( ref value ) )
                return Convert.ToString( value );
            if ( Mask.MaskType == MaskType.Numeric )
                return Mask.Format( value );
            return base.GetEditText( value );
        }

        public override object ParseText( string text )
        {
            object v = text;
            if ( TryParse( ref v ) )
                return v;
            return Mask.Parse( text );
        }

        protected override BaseEdit CreateEditorCore() { return new TextEdit(); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles style;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get { return style; } set { style = value; OnPropertiesChanged(); } }
        protected override BaseEdit CreateEditorCore() { return new ButtonEdit(); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        protected override BaseEdit CreateEditorCore() { return new MemoEdit(); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items.Changed += delegate { OnPropertiesChanged(); }; }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool PopupSizeable { get; set; }
        public new void BeginUpdate() { base.BeginUpdate(); Items.BeginUpdate(); }
        public new void EndUpdate() { Items.EndUpdate(); base.EndUpdate(); }
        protected override BaseEdit CreateEditorCore() { return new ComboBoxEdit(); }
    }

    /// <summary>Numeric editor: the value is a decimal.</summary>
    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemCalcEdit() { Mask.MaskType = MaskType.Numeric; }
        public bool ShowCloseButton { get; set; }
        /// <summary>
        /// Returns a plain TextEdit, so the live editor has no calculator popup, whereas the
        /// library's calc item creates a CalcEdit.
        /// </summary>
        protected override BaseEdit CreateEditorCore() { return new TextEdit(); }
    }

    /// <summary>Numeric editor: the value is a decimal kept within MinValue..MaxValue (when MaxValue is set).</summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit() { Mask.MaskType = MaskType.Numeric; }
        public decimal Increment { get; set; } = 1;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }

        public override object ParseText( string text )
        {
            object v = base.ParseText( text );
            if ( v is decimal && MaxValue > MinValue )
                v = Math.Min( MaxValue, Math.Max( MinValue, (decimal)v ) );
            return v;
        }

        /// <summary>
        /// A plain TextEdit again, with no spin buttons, unlike the library, which creates a
        /// SpinEdit; in this stub, keeping the value within MinValue..MaxValue happens only in
        /// ParseText.
        /// </summary>
        protected override BaseEdit CreateEditorCore() { return new TextEdit(); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get { return caption; } set { caption = value; OnPropertiesChanged(); } }
        public override string GetDisplayText( object value ) { return IsChecked( value ) ? "√" : ""; }
        public override object ParseText( string text ) { return IsChecked( text ); }
        public static bool IsChecked( object value )
        {
            if ( value == null || value is DBNull ) return false;
            if ( value is bool ) return (bool)value;
            string s = value.ToString().Trim();
            bool b;
            if ( bool.TryParse( s, out b ) ) return b;
            decimal d;
            return decimal.TryParse( s, out d ) && d != 0;
        }
        protected override BaseEdit CreateEditorCore() { return new CheckEdit(); }
    }

    /// <summary>Shows the Description of the item whose Value equals the cell value.</summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        /// <summary>
        /// With no CreateEditorCore override, CreateEditor gives null for this item in this stub,
        /// whereas the library creates a RadioGroup editor for it; here the item only turns values
        /// into text.
        /// </summary>
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public override string GetDisplayText( object value )
        {
            foreach ( RadioGroupItem i in Items )
                if ( object.Equals( i.Value, value ) )
                    return i.Description;
            return base.GetDisplayText( value );
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        /// <summary>
        /// CreateEditorCore is not overridden, so CreateEditor gives null and no bar is drawn from
        /// this stub, unlike the library, which creates a ProgressBarControl; these settings only
        /// raise PropertiesChanged.
        /// </summary>
        int min, max = 100, step = 10;
        public int Minimum { get { return min; } set { min = value; OnPropertiesChanged(); } }
        public int Maximum { get { return max; } set { max = value; OnPropertiesChanged(); } }
        public int Step { get { return step; } set { step = value; OnPropertiesChanged(); } }
        public bool ShowTitle { get; set; }
        public bool AllowFocused { get; set; } = true;
    }

    public class RepositoryItemCollection : IEnumerable
    {
        readonly List<RepositoryItem> items = new List<RepositoryItem>();
        public int Count { get { return items.Count; } }
        public RepositoryItem this[int index] { get { return items[index]; } }
        public int Add( RepositoryItem item ) { if ( !items.Contains( item ) ) items.Add( item ); return items.IndexOf( item ); }
        public void AddRange( RepositoryItem[] list ) { foreach ( RepositoryItem i in list ) Add( i ); }
        public bool Contains( RepositoryItem item ) { return items.Contains( item ); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
