// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Controls): editor buttons, item
// collections and conversion events, written from the calling code only.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Only some of the library's button kinds are listed here; the real enum also has values such
    /// as DropDown, SpinUp, SpinDown, Left and Right, which code built against this stub cannot
    /// use.
    /// </summary>
    public enum ButtonPredefines { Ellipsis, Combo, Glyph, Close, OK, Plus, Minus, Delete, Search }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() : this( ButtonPredefines.Ellipsis ) { }
        public EditorButton( ButtonPredefines kind ) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs( EditorButton button ) { Button = button; }
        public EditorButton Button { get; private set; }
    }
    public delegate void ButtonPressedEventHandler( object sender, ButtonPressedEventArgs e );

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs( object value ) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ConvertEditValueEventHandler( object sender, ConvertEditValueEventArgs e );

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem( object value, string description ) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public override string ToString() { return Description; }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        public new int Add( RadioGroupItem item ) { base.Add( item ); return Count - 1; }
    }

    /// <summary>Items of a combo (any objects, shown by ToString); Changed fires outside Begin/EndUpdate.</summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        readonly List<object> items = new List<object>();
        int updating;
        public event EventHandler Changed;

        public int Count { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } }
        public int Add( object item ) { items.Add( item ); OnChanged(); return items.Count - 1; }
        public void AddRange( object[] list ) { items.AddRange( list ); OnChanged(); }
        public void Clear() { items.Clear(); OnChanged(); }
        public int IndexOf( object item ) { return items.IndexOf( item ); }
        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if ( --updating == 0 ) OnChanged(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        void OnChanged() { if ( updating == 0 && Changed != null ) Changed( this, EventArgs.Empty ); }
    }
}
