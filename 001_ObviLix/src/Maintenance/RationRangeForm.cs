/*
 * Maintains one category's rows of the shared table T_表三甲特殊取费定额范围表. RationRangeType picks the
 * category and the window title. Load filters the table to that category and hands the view to
 * RationRangeControl, which does the saving and cancelling. Dispose releases the view but leaves
 * the table in place.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using LANBERIO;
using ObviLix.Controls;

namespace ObviLix.Maintenance
{
	/// <summary>
	/// 定额号范围维护
	/// </summary>
	public sealed class RationRangeForm : BaseForm
	{
        private DataView m_dv;
        /// <summary>
        /// Must be set before the form loads, since Load reads it once to build the filter and the
        /// column default.
        /// </summary>
        private RationRangeTypeEnum m_eRationRangeType = (RationRangeTypeEnum)(-1);

        private System.ComponentModel.IContainer components;

        private ObviLix.Controls.RationRangeControl rationRangeControl1;
        
        /// <summary>
        /// 定额号范围维护
        /// </summary>
        public RationRangeForm()
		{
            InitializeComponent();
        }

        /// <summary>
        /// 获取或设置类别
        /// </summary>
        [Description("设置类别")]
        [Browsable(false)]
        public RationRangeTypeEnum RationRangeType
        {
            get
            {
                return this.m_eRationRangeType;
            }
            set
            {
                // Assigning the current value does nothing. A value outside the four cases updates
                // the field but leaves the title unchanged.
                if (this.m_eRationRangeType == value)
                {
                    return;
                }
                m_eRationRangeType = value;
                switch (this.m_eRationRangeType)
                {
                    case RationRangeTypeEnum.冬雨季施工增加费:
                        this.Text = "冬雨季施工增加费定额范围维护";
                        break;
                    case RationRangeTypeEnum.夜间施工增加费:
                        this.Text = "夜间施工增加费定额范围维护";
                        break;
                    case RationRangeTypeEnum.工程干扰费:
                        this.Text = "工程干扰费定额范围维护";
                        break;
                    case RationRangeTypeEnum.特殊地区施工增加费:
                        this.Text = "特殊地区施工增加费定额范围维护";
                        break;
                }
            }
        }
        
        /// <summary>
        /// 获取类别的字符串
        /// </summary>
        private string Type
        {
            get
            {
                // Used both as the filter literal and as the default for new rows, which keeps new
                // rows inside the filtered view.
                return CommonTable.GetRationRangeTypeString(
                    this.m_eRationRangeType);
            }
        }

		/// <summary>
		/// 窗口载入
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RationRangeForm_Load(object sender, EventArgs e)
		{
			try 
			{
                // The category is placed between single quotes in the row filter. Sort "" keeps
                // the table's own order, and CurrentRows hides deleted rows.
                m_dv = new DataView(
                    CommonTable.T_表三甲特殊取费定额范围表,
                    "类别='" + this.Type + "'",
                    "",
                    DataViewRowState.CurrentRows);
                // This default is set on the shared table itself, so it stays in effect for rows
                // added elsewhere after the form closes.
                m_dv.Table.Columns["类别"].DefaultValue = this.Type;
                rationRangeControl1.DataSource = m_dv;
			}
			catch (Exception ex)
			{
				ExceptionMessageBox(27, ex);
			}
		}

        protected override bool OnOK()
        {
            try
            {
                // If saving fails, the error is shown with code 1101 and the dialog stays open.
                this.rationRangeControl1.SaveData();
            }
            catch(Exception ex)
            {
                ExceptionMessageBox(1101, ex);
                return false;
            }
            return base.OnOK();
        }

        protected override bool OnCancel()
        {
            // The control discards the edits, and the form returns true directly without going
            // through base.OnCancel.
            this.rationRangeControl1.Cancel();
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            if (components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (this.m_dv != null)
            {
                // Disposes only the filtered view, and the shared table keeps its rows.
                m_dv.Dispose();
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		///  设计器支持所需的方法 - 不要使用代码编辑器修改
		///  此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.rationRangeControl1 = new ObviLix.Controls.RationRangeControl();
            this.SuspendLayout();
            // 
            // simpleButton确定
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(159, 281);
            // 
            // simpleButton取消
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(249, 281);
            // 
            // rationRangeControl1
            // 
            this.rationRangeControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rationRangeControl1.Location = new System.Drawing.Point(12, 12);
            this.rationRangeControl1.Name = "rationRangeControl1";
            this.rationRangeControl1.Size = new System.Drawing.Size(326, 252);
            this.rationRangeControl1.TabIndex = 0;
            // 
            // RationRangeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CanSizable = false;
            this.ClientSize = new System.Drawing.Size(350, 320);
            this.Controls.Add(this.rationRangeControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "RationRangeForm";
            this.Load += new System.EventHandler(this.RationRangeForm_Load);
            this.Controls.SetChildIndex(this.rationRangeControl1, 0);
            this.Controls.SetChildIndex(this.simpleButtonOK, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
