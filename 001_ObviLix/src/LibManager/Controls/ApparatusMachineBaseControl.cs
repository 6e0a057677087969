/*
 * Describes the columns of the machine and instrument entry lists and how the lists behave: focus
 * tracking is hooked once at construction, adding new rows follows the edit state each time
 * Perform runs, and dragging rows out is switched off. The column set depends on the global
 * simple-type switch.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObviLix.LibManager.Controls
{
    internal class ApparatusMachineBaseControl : RightEditBaseControl
    {
        private IContainer components = null;

        public ApparatusMachineBaseControl()
        {
            InitializeComponent();
            AddGridViewFocusedRowChanged();
        }

        public override void Perform()
        {
            base.Perform();
            // Set after the base work, so the add option always matches the current IsEdit value.
            SetCanAddNew(IsEdit);
        }

        protected override List<ColumnInfo> GetColumnInfo()
        {
            List<ColumnInfo> columnInfo = new List<ColumnInfo>();
            columnInfo.Add(new ColumnInfo("名称", 200));
            AddColumnInfoRange(columnInfo, new string[] { "编码" });
            columnInfo.Add(new ColumnInfo("规格型号", 100));
            // In simple mode the national price is left out, and the local price column is built
            // with 单价 passed as its second argument.
            if (!LibManagerTool.m_bSimpleType)
            {
                AddColumnInfoRange(columnInfo, new string[] { "单位", "全国价", "地方价" });
            }
            else
            {
                columnInfo.Add(new ColumnInfo("单位"));
                columnInfo.Add(new ColumnInfo("地方价", "单价"));
            }
            columnInfo.Add(new ColumnInfo("备注", 170));
            AddColumnInfoRange(columnInfo, new string[] { "附加编码" });
            return columnInfo;
        }

        protected override bool CanDrag
        {
            get
            {
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
