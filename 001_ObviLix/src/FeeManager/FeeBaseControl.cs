/*
 * Base control for fee-rate editors: it loads rate rows for the current N_费率库ID through
 * FeeQuery.QueryItem into m_dt, which is also what the base class saves through DataSource. Every
 * DataView made with CreateDataView is tracked, so CheckEdit can push pending bound edits before
 * the base check and Dispose can release them. Save commands key on IID, and after a save the
 * OnSaved handler accepts the changes in m_dt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObviLix.Controls;
using LANBERIO;

namespace ObviLix.FeeManager
{
    internal class FeeBaseControl : BaseControl
    {
        /// <summary>
        /// Table exposed through DataSource for saving; set by Create工程大类DataTable and disposed
        /// along with the control.
        /// </summary>
        protected DataTable m_dt;
        private bool m_bIsEdit;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Views registered by CreateDataView; CheckEdit and Dispose walk this list, so views made
        /// any other way are skipped by both.
        /// </summary>
        private List<DataView> m_listDataView = new List<DataView>();

        private int m_n费率库ID =1;//当前编辑的库ID

        public FeeBaseControl()
        {
            InitializeComponent();
        }
        [Browsable(false),DefaultValue(false)]
        public bool IsEdit
        {
            get { return m_bIsEdit; }
            set
            {
                m_bIsEdit = value;
            }
        }

        /// <summary>
        /// Centres the control horizontally and keeps its Y; e.g. host width 522 and label width
        /// 345 give X = (522 - 345) / 2 = 88.
        /// </summary>
        private void MoveControl(Control ctrl)
        {
            Point pt = ctrl.Location;
            pt.X = (this.Size.Width - ctrl.Size.Width) / 2;
            ctrl.Location = pt;
        }
        
        [Description("标题")]
        [DefaultValue("")]
        public string Title
        {
            get { return labelTitle.Text; }
            set
            {
                labelTitle.Text = value;
                // Both labels are AutoSize, so a new text changes their width and both are
                // re-centred after it is set.
                MoveControl(label1);
                MoveControl(labelTitle);
            }
        }
        [DefaultValue(1)]
        [Description("当前编辑的费率库ID")]
        [Browsable(false)]
        public int N_费率库ID
        {
            get
            {
                return m_n费率库ID;
            }
            set
            {
                m_n费率库ID = value;
            }
        }
        /// <summary>
        /// The result is always renamed S_费率表, whatever the query returns.
        /// </summary>
        protected DataTable QueryItem(string strFeeName, string str名称,
            string str条件, string str基数, string str字段)
        {
            DataTable dt = FeeQuery.QueryItem(strFeeName, N_费率库ID, str名称,
              str条件, str基数, str字段);
            dt.TableName = "S_费率表";
            return dt;        
        }

        /// <summary>
        /// Short form that passes null for 名称, 条件 and 基数.
        /// </summary>
        protected DataTable QueryItem(string strFeeName, string str字段)
        {
            return QueryItem(strFeeName, null, null, null, str字段);
        }

        /// <summary>
        /// Stops tracking the view and disposes it, so callers must not use dv afterwards.
        /// </summary>
        protected void RemoveDataView(DataView dv)
        {
            m_listDataView.Remove(dv);
            dv.Dispose();
        }

        protected DataView CreateDataView(DataTable dt, string strRowFilter, string strSort, 
            DataViewRowState state)
        {
            DataView dv = new DataView(dt, strRowFilter, strSort, state);
            m_listDataView.Add(dv);
            return dv;
        }

        protected DataView CreateDataView(DataTable dt, string strRowFilter, string strSort)
        {
            return CreateDataView(dt, strRowFilter, strSort, DataViewRowState.CurrentRows);
        }

        protected DataView CreateDataView(DataTable dt, string strRowFilter)
        {
            return CreateDataView(dt, strRowFilter, null);
        }

        protected DataView CreateDataView(DataTable dt)
        {
            return CreateDataView(dt, null);
        }

        /// <summary>
        /// Binds to the 费率值 column unless a field is given.
        /// </summary>
        protected Binding AddDevDataBind(Control ctrl, object objDataSource)
        {
            return AddDevDataBind(ctrl, objDataSource, "费率值");
        }

        /// <summary>
        /// Does nothing unless IsEdit is true.
        /// </summary>
        public override void CheckEdit()
        {
            if (!m_bIsEdit) return;
            foreach (DataView dv in m_listDataView)
            {
                CurrencyManager cm = (CurrencyManager)this.BindingContext[dv];
                // Assigning Position to itself makes the CurrencyManager finish the current edit,
                // so values typed into bound controls reach their rows before the base check runs.
                cm.Position = cm.Position;
            }
            base.CheckEdit();
        }

        protected override DataTable DataSource
        {
            get { return m_dt; }
        }

        /// <summary>
        /// Adds IID as the key and passes IID and 费率值 to SetIFFromUF; auto-increment replacement
        /// stays off.
        /// </summary>
        protected override bool SetCmdOtherParameter(OleDbCommandGenerator cmd, out bool bAutoReplaceAutoInc)
        {                                
            bAutoReplaceAutoInc = false;
            cmd.AddPK("IID");
            cmd.SetIFFromUF("IID", "费率值");
            return false;
        }

        private void FeeBaseControl_OnSaved(object sender, EventArgs e)
        {
            // Marks the saved rows unchanged so the next save does not send them again.
            if (m_dt != null) m_dt.AcceptChanges();
        }

        protected void Create措施费工程大类DataTable(string str名称)
        {
            // Uses an empty fee name.
            Create工程大类DataTable("", str名称);        
        }

        protected void Create工程大类DataTable(string strFeeName, string str名称)
        {
            m_dt = QueryItem(strFeeName, str名称, null, null,
                "IID,费率值,条件,提示文字");
            Create工程大类DataTable();
        }

        /// <summary>
        /// Replaces each row's 条件 with the matching 主类名称 from T_工程主类名表. The first two characters of
        /// the trimmed 条件 give the 主类ID, e.g. "03…" gives 3 and the filter "主类ID=3". Rows with no
        /// match keep their 条件, and AcceptChanges then keeps these display swaps from being saved
        /// as edits.
        /// </summary>
        protected void Create工程大类DataTable()
        {
            DataTable dt = CommonTable.T_工程主类名表;
            foreach (DataRow dr in m_dt.Rows)
            {
                int n主类id = Convert.ToInt32                    
                    (((string)dr["条件"]).Trim().Substring(0, 2));
                DataRow[] drs = dt.Select("主类ID=" + n主类id);
                if (drs.Length == 0) continue;
                dr["条件"] = drs[0]["主类名称"];
            }
            m_dt.AcceptChanges();
        }

        protected override void Dispose(bool disposing)
        {
            // Tracked views and m_dt are released only on an explicit dispose.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                foreach (DataView dv in m_listDataView)
                {
                    dv.Dispose();
                }
                if (m_dt != null) m_dt.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(172, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(345, 10);
            this.label1.TabIndex = 1;
            this.label1.Text = "－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle.ForeColor = System.Drawing.Color.Blue;
            this.labelTitle.Location = new System.Drawing.Point(168, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(49, 20);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "秒月";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FeeBaseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelTitle);
            this.Name = "FeeBaseControl";
            this.Size = new System.Drawing.Size(522, 344);
            this.OnSaved += new System.EventHandler(this.FeeBaseControl_OnSaved);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
