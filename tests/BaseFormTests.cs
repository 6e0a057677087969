/*
 * Calls two static helpers of BaseForm directly on bare DevExpress controls, with no form shown.
 * CheckPressDeleteKey is expected to count a Delete press on a grid only while no cell editor is
 * open. edit_Validating is expected to cancel validation and leave an error text when a value
 * falls outside 0 to 1.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ObviLix.Controls;
using Xunit;

namespace ObviLix.Tests
{
    public class BaseFormTests
    {
        [Fact]
        public void DeleteKeyCountsOnlyOutsideAnOpenCellEditor()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("名称", typeof(string));
            dt.Rows.Add("甲");
            using (GridControl grid = new GridControl())
            {
                GridView view = new GridView();
                grid.MainView = view;
                GridColumn col = new GridColumn();
                col.FieldName = "名称";
                col.Visible = true;
                view.Columns.Add(col);
                grid.DataSource = dt;
                KeyEventArgs delete = new KeyEventArgs(Keys.Delete);

                Assert.True(BaseForm.CheckPressDeleteKey(grid, delete));
                // ShowEditor opens the in-place editor on the focused cell of the one bound row.
                // The IsEditing assertion makes sure an editor really opened before the same
                // Delete press is expected to be refused.
                view.ShowEditor();
                Assert.True(view.IsEditing);
                Assert.False(BaseForm.CheckPressDeleteKey(grid, delete));
            }
        }

        [Fact]
        public void PercentEditorAcceptsOnlyZeroToOne()
        {
            using (TextEdit edit = new TextEdit())
            {
                // 1.2 is just above the upper bound of 1, so validation must be cancelled and some
                // error text left on the editor.
                edit.EditValue = 1.2m;
                CancelEventArgs e = new CancelEventArgs();
                BaseForm.edit_Validating(edit, e);
                Assert.True(e.Cancel);
                Assert.NotEqual("", edit.ErrorText);

                // 0.35 lies inside the range, so the error text must be emptied again. A fresh
                // CancelEventArgs is needed because Cancel, set to true by the first call, would
                // otherwise still be true here.
                edit.EditValue = 0.35m;
                e = new CancelEventArgs();
                BaseForm.edit_Validating(edit, e);
                Assert.False(e.Cancel);
                Assert.Equal("", edit.ErrorText);
            }
        }
    }
}
