/*
 * Checks two library-manager pieces against real data. One test builds a fresh Jet library file
 * and has TreeTool turn its book, chapter and section rows into a TreeView. The other has
 * MoveUpBottomControl reorder rows of a filtered DevExpress grid by swapping their 索引 values. The
 * tree test points the global FeeQuery.DBHelper at its own file and sets it back to null before
 * the connection is disposed.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using LANBERIO;
using LANBERIO.CommonTools;
using ObviLix.LibManager;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ObviLix.Controls;
using Xunit;

namespace ObviLix.Tests
{
    public class LibManagerCoreTests
    {
        private static int Insert(DbHelper h, string sql, params object[] values)
        {
            FeeQuery.Query(h, sql, values);
            return Convert.ToInt32(h.ExecuteScalar("Select @@IDENTITY"));
        }

        [Fact]
        public void TreeToolBuildsBooksChaptersSectionsAndSubsections()
        {
            string path = Path.GetTempFileName();
            DataFile.Create(path, DataFile.LibrarySchema);
            using (OleDbHelper h = new OleDbHelper(Utility.GetJetConnectionString(path)))
            {
                FeeQuery.DBHelper = h;
                int book = Insert(h, "Insert Into T_定额手册名表 (名称,定额库ID,手册序号) Values (?,1,1)", "第一册");
                // A book that belongs to library 2; only library 1 is asked for below, so the tree
                // must end up with exactly one book.
                Insert(h, "Insert Into T_定额手册名表 (名称,定额库ID,手册序号) Values (?,2,1)", "他库");
                // Chapters are inserted in reverse order, so the assertions check that nodes
                // follow 章序号 and not insertion order.
                int ch2 = Insert(h, "Insert Into T_定额手册章表 (名称,手册ID,章序号) Values (?,?,2)", "二章", book);
                int ch1 = Insert(h, "Insert Into T_定额手册章表 (名称,手册ID,章序号) Values (?,?,1)", "一章", book);
                // These two rows share 节名称 and 节序号 1 and differ only in 小节序号. They must come out
                // as one section node with two subsection children, and the section's tag carries
                // the first row's ID.
                int sec = Insert(h, "Insert Into T_定额手册节表 (节名称,小节名称,章ID,节序号,小节序号) Values (?,?,?,1,1)", "一节", "甲", ch1);
                int sub2 = Insert(h, "Insert Into T_定额手册节表 (节名称,小节名称,章ID,节序号,小节序号) Values (?,?,?,1,2)", "一节", "乙", ch1);
                // 小节序号 0 with an empty 小节名称 makes a plain section: a leaf node whose tag carries
                // this row's own ID.
                int leaf = Insert(h, "Insert Into T_定额手册节表 (节名称,小节名称,章ID,节序号,小节序号) Values (?,'',?,2,0)", "二节", ch1);
                using (TreeView tv = new TreeView())
                {
                    TreeTool.InitialRationTreeView(tv, 1, false);
                    Assert.Equal(1, tv.Nodes.Count);
                    TreeNode b = tv.Nodes[0], c = b.Nodes[0];
                    Assert.Equal("第一册", b.Text);
                    Assert.Equal(new[] { "1 一章", "2 二章" }, new[] { c.Text, b.Nodes[1].Text });
                    Assert.Equal(ch1, ((TreeTool.RationTypeData)c.Tag).ID);
                    Assert.Equal(new[] { "1 一节", "2 二节" }, new[] { c.Nodes[0].Text, c.Nodes[1].Text });
                    TreeTool.RationTypeData s = (TreeTool.RationTypeData)c.Nodes[0].Tag;
                    Assert.True(s.IsSection);
                    Assert.Equal(sec, s.ID);
                    Assert.Equal(new[] { "1 甲", "2 乙" }, new[] { c.Nodes[0].Nodes[0].Text, c.Nodes[0].Nodes[1].Text });
                    TreeTool.RationTypeData sub = (TreeTool.RationTypeData)c.Nodes[0].Nodes[1].Tag;
                    Assert.True(sub.IsSubSection);
                    Assert.Equal(new object[] { sub2, 2, "T_定额手册节表" }, new object[] { sub.ID, sub.SubNO, sub.TableName });
                    Assert.Equal(0, c.Nodes[1].Nodes.Count);
                    Assert.Equal(leaf, ((TreeTool.RationTypeData)c.Nodes[1].Tag).ID);
                }
                // Reset before the using block disposes the helper, so the global is not left
                // pointing at a disposed connection.
                FeeQuery.DBHelper = null;
            }
            File.Delete(path);
        }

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
            // Sorted by 索引, the view shows only A (索引 1) and B (索引 3). X lies between them in 索引
            // but falls outside the filter.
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
                // The helper is given the same filter as the view, so it looks for the neighbour
                // among the filtered rows only.
                mover.MoveUpBottomHelper.RowFilter = dv.RowFilter;
                // Handle 1 is B, the second visible row.
                view.FocusedRowHandle = 1;
                view.SelectRow(1);
                mover.MoveUpBottomHelper.Move(true);
                // Moving B up swaps its 索引 with A, the previous filtered row. A goes from 1 to 3,
                // B from 3 to 1, and X keeps 2.
                Assert.Equal(new object[] { 3, 2, 1 }, new object[] { dt.Rows[0]["索引"], dt.Rows[1]["索引"], dt.Rows[2]["索引"] });
                // Focus follows the moved row, which now sorts first.
                Assert.Equal("B", view.GetDataRow(view.FocusedRowHandle)["编码"]);
            }
        }
    }
}
