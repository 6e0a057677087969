/*
 * Lets the user pick an Excel file, list its sheets and choose one. It checks that the chosen
 * sheet has every column of the field table passed in, then hands the open OleDbConnection, sheet
 * name and a checkbox flag to the caller. The FileOk handler checks that the file can be opened
 * exclusively. It may swap in an alternate path from LibManagerTool._CheckXLSXFileForADO, opens
 * the connection and fills the sheet list. The button handler then selects the first sheet, which
 * triggers the column check that decides whether OK stays enabled. On Cancel the connection is
 * disposed here; otherwise it is left for the caller. Recorded alternate files are deleted on
 * Dispose.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using LANBERIO;
using LANBERIO.CommonTools;

namespace ObviLix.LibManager
{
    /// <summary>
    /// 导入Excel对话框
    /// </summary>
    internal sealed partial class ImportExcelParameterForm : ObviLix.Controls.BaseForm
    {
        /// <summary>
        /// Holds the connection of the last file that passed FileOk. It is replaced and disposed
        /// when another file passes.
        /// </summary>
        OleDbConnection m_con;
        DataTable m_dt字段表;
        /// <summary>
        /// Alternate paths returned by the check delegate, kept so Dispose can delete them.
        /// </summary>
        private List<string> _listTempFile;
        public ImportExcelParameterForm(DataTable dt字段表)
        {
            InitializeComponent();
            this.m_dt字段表 = dt字段表;
        }

        private void ImportExcelParameterForm_Load(object sender, EventArgs e)
        {
        }

        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // FileOk runs inside ShowDialog, so a rejected file keeps the dialog open and
                // never reaches the lines below.
                if (this.openFileDialog1.ShowDialog(this) != DialogResult.OK) return;
                this.buttonEdit1.Text = this.openFileDialog1.FileName;
                this.simpleButtonOK.Enabled = true;
                this.comboBoxEdit1.SelectedIndex = 0;//默认选择第一个
            }
            catch (Exception ee)
            {
                this.MessageBox(ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OpenFileDialog ofd = sender as OpenFileDialog;
            try
            {
                //文件被打开测试
                try { using (var f = File.Open(ofd.FileName, FileMode.Open, FileAccess.Read, FileShare.None)) { } }
                catch { throw new MyException("文件：" + ofd.FileName + " 可能被Excel打开，请先关闭！"); }

                string fn;
                // When the delegate is set and returns true, fn is read instead of the chosen file
                // and recorded for deletion. A false result, or no delegate, reads the chosen file
                // directly.
                if (LibManagerTool._CheckXLSXFileForADO != null)
                {
                    if (!LibManagerTool._CheckXLSXFileForADO(ofd.FileName, out fn)) { fn = ofd.FileName; }
                    else
                    {
                        if (_listTempFile == null) _listTempFile = new List<string>();
                        _listTempFile.Add(fn);
                    }
                }
                else fn = ofd.FileName;

                var conn = new OleDbConnection(Utility.GetExcelConnectionString(fn, true, false, false));
                try
                {
                    conn.Open();
                    // The restriction array limits the schema rows to TABLE entries. Each
                    // TABLE_NAME becomes one combo item, and an empty result is rejected.
                    using (DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }))
                    {
                        if (dt.Rows.Count == 0) throw new MyException("没有找到工作表");
                        // The handler is detached while the list is rebuilt so clearing and
                        // refilling items does not validate a half-filled sheet list. The selection
                        // is cleared too, so selecting the first sheet afterwards always checks it.
                        this.comboBoxEdit1.SelectedIndexChanged -= new EventHandler(comboBoxEdit1_SelectedIndexChanged);
                        this.comboBoxEdit1.Properties.BeginUpdate();
                        this.comboBoxEdit1.Properties.Items.Clear();
                        this.comboBoxEdit1.EditValue = null;
                        foreach (DataRow r in dt.Rows)
                        {
                            this.comboBoxEdit1.Properties.Items.Add(r["TABLE_NAME"]);
                        }
                        this.comboBoxEdit1.Properties.EndUpdate();
                        this.comboBoxEdit1.Properties.Enabled = true;
                        this.comboBoxEdit1.SelectedIndexChanged += new EventHandler(comboBoxEdit1_SelectedIndexChanged);
                    }
                    // The old connection is replaced only after the sheet list is built. Nulling
                    // conn passes ownership so the finally block keeps it open; any earlier
                    // failure disposes the new connection and leaves m_con as it was.
                    if (this.m_con != null) this.m_con.Dispose();
                    m_con = conn; conn = null;
                }
                finally
                {
                    if (conn != null) conn.Dispose();
                }

            }
            catch (MyException me)
            {
                this.MessageBox(me.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
            }
            catch (Exception te)
            {
                // Any error other than MyException is shown with a format hint, and the file is
                // rejected the same way.
                this.MessageBox("所选择的文件："+ofd.FileName+"，格式不符合，请看说明。\n错误：" + te.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 文件打开后检查工作表
        /// </summary>
        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // OK is disabled first and re-enabled only if the whole check below succeeds.
                this.simpleButtonOK.Enabled = false;
                using (OleDbHelper oh = new OleDbHelper(this.m_con))
                {
                    // The condition 1=-1 matches no rows, so only the sheet's column schema is
                    // fetched.
                    using (DataTable dt = oh.GetDataTable("Select * From [" + this.comboBoxEdit1.Text + "] Where 1=-1"))
                    {
                        // Extra sheet columns are allowed. The first field-table column missing
                        // from the sheet stops the check and leaves OK disabled.
                        foreach(DataColumn c in this.m_dt字段表.Columns)
                        {
                            if (!dt.Columns.Contains(c.ColumnName)) throw new Exception("没有在工作表中找到列："+c.ColumnName);
                        }
                    }
                }
                this.simpleButtonOK.Enabled = true;
            }
            catch (Exception ee)
            {
                this.MessageBox(ee.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public bool SkipSameNO { get { return this.checkEdit1.Checked; } }
        public string SheetName { get { return this.comboBoxEdit1.Text; } }
        public OleDbConnection Connection { get { return this.m_con; } }

        protected override bool OnCancel()
        {
            if (this.m_con != null) m_con.Dispose();
            return base.OnCancel();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (_listTempFile != null)
            {
                // Temp files are deleted whether or not disposing is true, and a failed delete is
                // ignored.
                _listTempFile.ForEach(x => { try { File.Delete(x); } catch { } });
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 用于终止过程并提示用户
        /// </summary>
        private sealed class MyException : Exception
        {
            /// <summary>
            /// Marks errors whose message is shown to the user as written, unlike the generic
            /// format message.
            /// </summary>
            public MyException(string strMsg) : base(strMsg) { }
        }

    }
}
