/*
 * A dialog for picking and editing the tables in imported fee-rate library 1. Load fills a combo
 * box with one entry per table ID and name from that library. Choosing an entry loads that table
 * into the import grid, and OK saves the grid before the dialog closes. Errors in loading or
 * saving are shown through ExceptionMessageBox with their own codes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ObviLix.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ObviLix.Maintenance
{
	/// <summary>
	/// 引进工程费率库窗体
	/// </summary>
	public sealed class 引进工程费率库Form : BaseForm
	{
		DataTable m_dt引进费率库;
		private System.ComponentModel.IContainer components = null;
		private ComboBoxEdit comboBoxEdit1;
		private ImportGridControl importGridControl1;

		/// <summary>
		/// 构造函数
		/// </summary>
		public 引进工程费率库Form()
		{
			InitializeComponent();
		}

		//载入引进工程费率库
		private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each combo item wraps its source row, so the table ID is read from that row and not
			// from the shown name.
			importGridControl1.LoadData(((LANBERIO.DataRowData)comboBoxEdit1.SelectedItem).DataRow["表格ID"]);
		}

		//保存
		private void SaveData()
		{ importGridControl1.SaveData(); }

		//加载
		private void 引进工程费率库Form_Load(object sender, EventArgs e)
		{
			try
			{
				importGridControl1.DBHelper = FeeQuery.DBHelper;
				// Grouping by table ID and name gives one row per table, even when the library
				// holds many rows for it.
				m_dt引进费率库 = FeeQuery.DBHelper.GetDataTable("Select A.表格ID,B.表格名称 From F_引进费率库 A Left Join T_系统表格 B On A.表格ID=B.表格ID Where 费率库ID=1 Group By A.表格ID,B.表格名称 Order By A.表格ID");
				comboBoxEdit1.Properties.Items.BeginUpdate();
				foreach (DataRow r in m_dt引进费率库.Rows)
				{ comboBoxEdit1.Properties.Items.Add(new LANBERIO.DataRowData(r, "表格名称")); }
				comboBoxEdit1.Properties.Items.EndUpdate();
				// Setting the index raises SelectedIndexChanged, which loads the first table into
				// the grid.
				comboBoxEdit1.SelectedIndex = 0;
			}
			catch (Exception ex)
			{ ExceptionMessageBox(1027, ex); }
		}

		//确认
		protected override bool OnOK()
		{
			try
			{
				SaveData();   //保存
			}
			catch (Exception e)
			{
				ExceptionMessageBox(1029, e);
				// Returning false stops the base OK handling, so the dialog stays open after a
				// failed save.
				return false;
			}

			return base.OnOK();
		}

		//释放所用的资源
		protected override void Dispose(bool disposing)
		{
			if (!disposing)
			{
				base.Dispose(false);
				return;
			}
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The grid is disposed here, and the cached table list only after the base dispose.
			importGridControl1.Dispose();
			base.Dispose(disposing);

			if (m_dt引进费率库 != null)
			{
				m_dt引进费率库.Dispose();
			}
		}

		private void InitializeComponent()
		{
			this.comboBoxEdit1 = new ComboBoxEdit();
			this.importGridControl1 = new ImportGridControl();
			Label label1 = new Label();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(13, 13);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(59, 12);
			label1.TabIndex = 0;
			label1.Text = "选择表格:";
			// 
			// comboBoxEdit1
			// 
			this.comboBoxEdit1.EditValue = "";
			this.comboBoxEdit1.Location = new System.Drawing.Point(79, 13);
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.comboBoxEdit1.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			this.comboBoxEdit1.Size = new System.Drawing.Size(383, 20);
			this.comboBoxEdit1.TabIndex = 402;
			this.comboBoxEdit1.SelectedIndexChanged += new EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
			// 
			// importGridControl1
			// 
			this.importGridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.importGridControl1.Location = new System.Drawing.Point(15, 49);
			this.importGridControl1.Name = "importGridControl1";
			this.importGridControl1.Size = new System.Drawing.Size(499, 226);
			this.importGridControl1.TabIndex = 403;
			// 
			// 引进工程费率库Form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(526, 320);
			this.Controls.Add(this.comboBoxEdit1);
			this.Controls.Add(label1);
			this.Controls.Add(this.importGridControl1);
			this.Name = "引进工程费率库Form";
			this.Text = "引进工程费率库维护";
			this.Load += new EventHandler(this.引进工程费率库Form_Load);
			this.Controls.SetChildIndex(this.importGridControl1, 0);
			this.Controls.SetChildIndex(label1, 0);
			this.Controls.SetChildIndex(this.comboBoxEdit1, 0);
			this.Controls.SetChildIndex(this.simpleButtonOK, 0);
			this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
