/*
 * Base for the right-hand panels of a library editor. It keeps the library ID and an edit flag,
 * and takes its database helper from FeeQuery when it is built. Subclasses override its empty
 * virtual hooks for binding, tree-node changes, drag-and-drop and ration setup. SaveData does
 * nothing unless IsEdit is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ObviLix.LibManager.Controls
{
    internal partial class RightBaseControl : ObviLix.Controls.BaseControl
    {
        public RightBaseControl()
        {
            InitializeComponent();

            DBHelper = FeeQuery.DBHelper;
        }

        /// <summary>
        /// 获取父级库管理控件
        /// </summary>
        /// <returns>库管理控件</returns>
        public LibEditControl GetParentLibEditControl()
        {
            return GetParentLibEditControl(this.Parent);
        }

        /// <summary>
        /// Climbs the Parent chain by recursion and stops only at a LibEditControl, so the control
        /// must sit under one; a null parent is not checked.
        /// </summary>
        private LibEditControl GetParentLibEditControl(Control ctrl)
        {
            if (ctrl is LibEditControl)
            {
                return ctrl as LibEditControl;
            }
            else
            {
                return GetParentLibEditControl(ctrl.Parent);
            }
        }
        /// <summary>
        /// 树标题
        /// </summary>
        public virtual string ContentTitle
        {
            get
            {
                return "条目树";
            }
        }

        /// <summary>
        /// Starts at -1 to match the DefaultValue attribute; the setter does not raise
        /// OnLibIDChanged, so subclasses must call it themselves.
        /// </summary>
        private int m_nLibID = -1;
        [DefaultValue(-1)]
        [Browsable(false)]
        public int LibID
        {
            set
            {
                m_nLibID = value;
            }
            get
            {
                return m_nLibID;
            }
        }

        private bool m_bIsEdit = false;
        [DefaultValue(false)]
        [Browsable(false)]
        public bool IsEdit
        {
            set { m_bIsEdit = value; }
            get { return m_bIsEdit; }
        }

        protected virtual ManagerForm.ManagerTypeEnum? ManagerType
        {
            get
            {
                return null;
            }
        }


        public override bool SaveData()
        {
            // When not in edit mode it reports success without calling the base save.
            if (m_bIsEdit == false)
            {
                return true;
            }

            return base.SaveData();
        }

        public virtual void Perform()
        { 

        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        public virtual void BindData()
        { 
        }

        public virtual void AcceptAllChanges()
        {
            AcceptChanges();
        }

        public virtual void RejectAllChanges()
        {
            RejectChanges();
        }


        public virtual void OnTreeNodeTagChanged(TreeNode tn)
        { 
            
        }

    


        #region 拖拽处理

        public virtual void OnDrag(List<DataRow> drList,TreeNode tn)
        { 
            
        }

        /// <summary>
        /// 检查能否拖拽
        /// </summary>
        public virtual bool CheckCanDrag(TreeNode tn)
        {
            // Only leaf nodes accept a drop: a node with 3 children gives false, and a node with
            // none gives true.
            return tn.Nodes.Count == 0;
        }



        #endregion
   

 
        public virtual void InRationRelativeInitial(int nRationLibID, bool bIsRationCanEdit)
        {
  
        }



        



        #region 定义事件
        public event EventHandler OnLibIDChangedEvent;
        /// <summary>
        /// The event is raised with this as sender and null args, so handlers must not read the
        /// EventArgs.
        /// </summary>
        protected void OnLibIDChanged()
        {
            if (OnLibIDChangedEvent != null)
            {
                OnLibIDChangedEvent(this, null);
            }
        }

        #endregion



    }
}
