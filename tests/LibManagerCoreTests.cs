using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ObviLix.Controls;
using Xunit;

namespace ObviLix.Tests
{
    public class LibManagerCoreTests
    {
        [Fact]
        public void MoveUpSwaps索引WithThePreviousRowInTheFilter()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("编码", typeof(string));
            dt.Columns.Add("小节ID", typeof(int));
            dt.Columns.Add("索引", typeof(int));
            dt.Rows.Add("A", 1, 1);
            dt.Rows.Add("X", 2, 2);
            dt.Rows.Add("B", 1, 3);
            DataView dv = new DataView(dt, "小节ID=1", "索引", DataViewRowState.CurrentRows);
            using (Form form = new Form())
            {
                GridControl grid = new GridControl();
                GridView view = new GridView();
                grid.MainView = view;
                grid.ViewCollection.Add(view);
                grid.DataSource = dv;
                MoveUpBottomControl mover = new MoveUpBottomControl();
                form.Controls.Add(grid);
                form.Controls.Add(mover);
                form.Show();
                mover.GridView = view;
                mover.MoveUpBottomHelper.RowFilter = dv.RowFilter;
                view.FocusedRowHandle = 1;
                view.SelectRow(1);
                mover.MoveUpBottomHelper.Move(true);
                Assert.Equal(new object[] { 3, 2, 1 }, new object[] { dt.Rows[0]["索引"], dt.Rows[1]["索引"], dt.Rows[2]["索引"] });
                Assert.Equal("B", view.GetDataRow(view.FocusedRowHandle)["编码"]);
            }
        }
    }
}
