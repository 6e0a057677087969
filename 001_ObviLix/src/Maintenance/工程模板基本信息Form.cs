/*
 * A dialog for creating or editing a project template's name and description, checked against a
 * table of existing templates. The caller passes that table, the row's IID (greater than zero
 * means edit, otherwise new) and an optional reference template name. Load fills the fields from
 * the matching row when editing. Validating on the new-name box blocks empty or duplicate names.
 * The caller reads the trimmed results from STR_LibName and STR_DesName.
 */
using System.Data;
using System.Windows.Forms;
using ObviLix.Controls;
using DevExpress.XtraEditors;

namespace ObviLix.Maintenance
{
	internal sealed class 工程模板基本信息Form : BaseForm
	{
		private DataTable m_dt;
		private int m_nID;
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private TextEdit textEdit1;
		private TextEdit textEdit2;
		private Label label2;
		private Label label3;
		private MemoEdit textEdit3;

		//得到新名
		public string STR_LibName
		{ get { return textEdit2.Text.Trim(); } }
		//得到说明
		public string STR_DesName
		{ get { return textEdit3.Text.Trim(); } }

		//构造函数
		public 工程模板基本信息Form(DataTable dt, int nID, string strSrcName)
		{
			InitializeComponent();
			m_dt = dt;
			m_nID = nID;
			if (strSrcName == null)
			{
				// With no reference name, the form gets shorter by the gap between the two name
				// rows (51 - 22 = 29 pixels), so the hidden reference row leaves no blank space.
				Size = new System.Drawing.Size(Width, Height - textEdit2.Location.Y + textEdit1.Location.Y);
				label1.Visible = textEdit1.Visible = false;
			}
			else textEdit1.Text = strSrcName;
		}

		//修改后的新名，验证
		private void textEdit2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//检验名字是否重复
			string strName = STR_LibName.Replace("'", "''");
			// The name is trimmed first, so input made only of spaces counts as empty.
			if (strName.Length == 0)
			{
				e.Cancel = true;
				textEdit2.ErrorText = "工程模板名称不能为空";
			}
			else if (m_dt.Select(string.Format("IID<>{0} And 名称='{1}'", m_nID, strName)).Length > 0)
			{
				// The match skips the row with this form's own IID, so an edited template that
				// keeps its current name still passes.
				e.Cancel = true;
				textEdit2.ErrorText = "已有相同工程模板名称存在";
			}
			else textEdit2.ErrorText = "";
		}

		//加载
		private void 工程模板基本信息Form_Load(object sender, System.EventArgs e)
		{
			if (m_nID > 0)
			{//编辑
				// Only the first row with this IID is used; its name and wizard description fill
				// the editors.
				DataRow[] drs = m_dt.Select("IID=" + m_nID);
				textEdit2.Text = (string)drs[0]["名称"];
				Text = "编辑工程模板基本信息";
				label2.Text = "模板新名称:";
				textEdit3.Text = (string)drs[0]["向导说明"];
			}
			else
			{//新建
				Text = "新建工程模板";
			}
		}

		//释放所用的资源
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.textEdit1 = new TextEdit();
			this.textEdit2 = new TextEdit();
			this.label2 = new Label();
			this.label3 = new Label();
			this.textEdit3 = new MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// simpleButtonOK
			// 
			this.simpleButtonOK.Location = new System.Drawing.Point(335, 219);
			// 
			// simpleButtonCancel
			// 
			this.simpleButtonCancel.Location = new System.Drawing.Point(425, 219);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(14, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "参考模板名称：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textEdit1
			// 
			this.textEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textEdit1.EditValue = "";
			this.textEdit1.Location = new System.Drawing.Point(132, 22);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Properties.Enabled = false;
			this.textEdit1.Properties.ReadOnly = true;
			this.textEdit1.Size = new System.Drawing.Size(368, 20);
			this.textEdit1.TabIndex = 1;
			// 
			// textEdit2
			// 
			this.textEdit2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textEdit2.EditValue = "";
			this.textEdit2.Location = new System.Drawing.Point(132, 51);
			this.textEdit2.Name = "textEdit2";
			this.textEdit2.Size = new System.Drawing.Size(368, 20);
			this.textEdit2.TabIndex = 3;
			this.textEdit2.Validating += new System.ComponentModel.CancelEventHandler(this.textEdit2_Validating);
			// 
			// label2
			// 
			this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.label2.Location = new System.Drawing.Point(12, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(114, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "新模板名称：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.label3.Location = new System.Drawing.Point(12, 76);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(114, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "说明：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textEdit3
			// 
			this.textEdit3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textEdit3.EditValue = "";
			this.textEdit3.Location = new System.Drawing.Point(132, 76);
			this.textEdit3.Name = "textEdit3";
			this.textEdit3.Size = new System.Drawing.Size(368, 133);
			this.textEdit3.TabIndex = 402;
			// 
			// 工程模板基本信息Form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.CanSizable = false;
			this.ClientSize = new System.Drawing.Size(526, 258);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textEdit1);
			this.Controls.Add(this.textEdit3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textEdit2);
			this.Controls.Add(this.label3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "工程模板基本信息Form";
			this.Text = "工程模板基本信息";
			this.Load += new System.EventHandler(this.工程模板基本信息Form_Load);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.textEdit2, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.textEdit3, 0);
			this.Controls.SetChildIndex(this.textEdit1, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.simpleButtonOK, 0);
			this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
