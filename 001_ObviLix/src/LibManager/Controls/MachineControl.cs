/*
 * Serves as the machine library's grid control. It reports the machine manager type and view to
 * its base class and reuses the base column list, adding one extra column unless the library is in
 * simple mode.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObviLix.LibManager.Controls
{
    internal sealed class MachineControl : ApparatusMachineBaseControl
	{
        private System.ComponentModel.IContainer components;

        public MachineControl()
		{
			InitializeComponent();
		}

        protected override ManagerForm.ManagerTypeEnum? ManagerType
        {
            get { return ManagerForm.ManagerTypeEnum.MT_Machine; }
        }

        protected override ViewEnum CurViewEnum
        {
            get { return ViewEnum.Machine; }
        }

        protected override List<ColumnInfo> GetColumnInfo()
		{
            List<ColumnInfo> columnInfoList = base.GetColumnInfo();

            // In full mode the "调遣吨位" column is appended after every column the base class
            // supplies; simple mode keeps the base list unchanged.
            if (!LibManagerTool.m_bSimpleType)
            {
                AddColumnInfoRange(columnInfoList, "调遣吨位");
            }

            return columnInfoList;
		}

		#region 释放资源

        protected override void Dispose(bool disposing)
		{
			// The designer container is released before the base disposal runs.
			if(disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary> 
        /// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

        #endregion
    }
}
