/*
 * Runs an Excel export on a button click, reading its inputs from the object array held in Tag and
 * passing the export's project query on to the host through GetCollectProjectEvent; Tag must be
 * set before the click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANBERIO;
using DevExpress.XtraEditors;

namespace RalbeVik.info.武汉
{
    internal sealed class CollectControl : UserControl, ObviLix.MenuPlugin.ICollectFormHelper
    {
        public CollectControl(string strCommandCaption, int nWidth, MyPlugin plugIn)
        {
            InitializeComponent();

            // The caption replaces the designer default set in InitializeComponent, so it must
            // come after that call.
            this.simpleButton导出Excel.Text = strCommandCaption;
            this.Width = nWidth;

            m_plugIn = plugIn;
        }
        #region FormHelper事件
        public event ObviLix.MenuPlugin.GetCollectProjectHandler GetCollectProjectEvent;
        #endregion

        private MyPlugin m_plugIn = null;

        private void simpleButton导出Excel_Click(object sender, EventArgs e)
        {
            try
            {
                object[] objs = this.Tag as object[];

                // Slots are read by position: the database helper, an integer, and the bytes of
                // the previous result.
                Export exp = new Export(objs[0] as OleDbHelper, (int)objs[1],
                    m_plugIn, objs[2] as byte[]);
                exp.GetCollectProjectEvent +=
                    new ObviLix.MenuPlugin.GetCollectProjectHandler(OnGetCollectProject);
                if (exp.DoIt())
                {
                    // Writing into the same array that Tag holds keeps the bytes for the next
                    // click; a failed export leaves them unchanged.
                    objs[2] = exp.Result;
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "提示");
            }
        }

        private SortedList<string, List<int>> OnGetCollectProject()
        {
            // Lets the host, not Export, choose which projects are included.
            return GetCollectProjectEvent.Invoke();
        }

        private IContainer components = null;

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
            this.simpleButton导出Excel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // simpleButton导出Excel
            // 
            this.simpleButton导出Excel.Dock = System.Windows.Forms.DockStyle.Top;
            this.simpleButton导出Excel.Location = new System.Drawing.Point(0, 0);
            this.simpleButton导出Excel.Name = "simpleButton导出Excel";
            this.simpleButton导出Excel.Size = new System.Drawing.Size(222, 23);
            this.simpleButton导出Excel.TabIndex = 1;
            this.simpleButton导出Excel.Text = "导出Excel(&3)";
            this.simpleButton导出Excel.Click += new System.EventHandler(this.simpleButton导出Excel_Click);
            // 
            // CollectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.simpleButton导出Excel);
            this.Name = "CollectControl";
            this.Size = new System.Drawing.Size(222, 23);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton simpleButton导出Excel;
    }
}
