using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace ObviLix.Tests
{
    /// <summary>A user's clicks and typing on a grid view's rows (the stand-in shows them in a DataGridView).</summary>
    internal static class GridInput
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static DataGridView Rows(ColumnView view)
        {
            return (DataGridView)typeof(ColumnView).GetField("surface", Any).GetValue(view);
        }

        private static void Raise(Control c, string method, object e)
        {
            c.GetType().GetMethod(method, Any, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>Clicks the cell of the field in the row (RowCount: the new-item row).</summary>
        public static void Click(ColumnView view, string field, int row)
        {
            DataGridView rows = Rows(view);
            rows.Focus();
            Application.DoEvents();
            int col = rows.Columns.Cast<DataGridViewColumn>().First(c => ((GridColumn)c.Tag).FieldName == field).Index;
            System.Drawing.Rectangle r = rows.GetCellDisplayRectangle(col, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + 5, 0);
            Raise(rows, "OnMouseDown", e);
            Raise(rows, "OnMouseUp", e);
            Raise(rows, "OnMouseClick", e);
        }

        /// <summary>The text a cell of the field in the row shows.</summary>
        public static string Text(ColumnView view, string field, int row)
        {
            DataGridView rows = Rows(view);
            return (string)rows.Rows[row].Cells.Cast<DataGridViewCell>().First(c => ((GridColumn)c.OwningColumn.Tag).FieldName == field).FormattedValue;
        }

        /// <summary>Types the text into the focused cell (opening its editor), then the key given (Enter, Escape).</summary>
        public static void Type(ColumnView view, string text, Keys end = Keys.None)
        {
            DataGridView rows = Rows(view);
            if (Box(rows) == null)
                Raise(rows, "OnKeyPress", new KeyPressEventArgs(text[0]));
            TextBox box = Box(rows);
            box.Text = text;
            if (end != Keys.None)
                Raise(box, "OnKeyDown", new KeyEventArgs(end));
        }

        /// <summary>Presses a dialog key (Tab, Escape) where the keyboard is; gives the control that has it afterwards.</summary>
        public static Control Press(Form form, Keys key)
        {
            Control c = Focused(form);
            Xunit.Assert.True(c != null, "no control of the form has the keyboard");
            Raise(c, "ProcessDialogKey", key);
            return Focused(form);
        }

        private static TextBox Box(Control c) { return (TextBox)Find(c, x => x is TextBox); }

        private static Control Focused(Control c) { return Find(c, x => x.Focused); }

        private static Control Find(Control c, Predicate<Control> match)
        {
            if (match(c)) return c;
            foreach (Control x in c.Controls)
            {
                Control f = Find(x, match);
                if (f != null) return f;
            }
            return null;
        }
    }
}
