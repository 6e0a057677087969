/*
 * Pairs a left category tree, hosted in a DevExpress dock panel with a bottom toolbar, with a
 * right-side editor control whose class is picked by reflection from the manager type. Initial or
 * InitialInRation must run before anything else: they store the manager type, build the right
 * control through CreateChild (which also fills or disposes the tree), and hook tree selection.
 * Selecting a node hands it to the right control and sets toolbar button states; the toolbar
 * buttons call type-specific methods on MaterialControl or DeviceControl. Rows dragged onto a tree
 * node go to the right control's OnDrag, with m_dragNode holding the current drop target across
 * the drag handlers. The save, reject, check and closing methods pass through to the right control
 * only when it is editable.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using LANBERIO.CommonTools;
using System.Collections.Generic;
using DevExpress.XtraEditors;


namespace ObviLix.LibManager.Controls
{
    /// <summary>
    /// 用于编辑数据的用户控件
    /// </summary>
    sealed partial class LibEditControl : UserControl
    {
        #region 属性

        /// <summary>
        /// 公开了RightControl属性，访问右边控件的数据
        /// </summary>
        [Browsable(false)]
        public RightBaseControl RightControl
        {
            // Stays null until Initial or InitialInRation has run CreateChild.
            get { return m_ctrlRight; }
        }

        /// <summary>
        /// 获得右边控件按编码排序的DataView
        /// </summary>
        /// <returns></returns>
        public DataView GetRightDataViewSortedBy编码()
        {
            // Valid only when the right control derives from RightEditBaseControl; otherwise the
            // as-cast gives null and reading the property throws.
            return (m_ctrlRight as RightEditBaseControl).SortedBy编码DataView;
        }

        /// <summary>
        /// 双击DataGridView事件
        /// </summary>
        [System.ComponentModel.Description("双击Grid")]
        public event EventHandler DblClickGridViewEvent;
        #endregion

        #region 构造函数
        public LibEditControl()
        {
            // Builds only the designer layout; the right control and the tree contents come later,
            // from Initial or InitialInRation.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化定义库的内容
        /// </summary>
        /// <param name="eManagerType"></param>
        /// <param name="nRationLibID"></param>
        /// <param name="bIsRationCanEdit"></param>
        public void InitialInRation(ManagerForm.ManagerTypeEnum eManagerType, int nRationLibID, bool bIsRationCanEdit)
        {
            m_eManagerType = eManagerType;
            // Passing -1 makes InitialDock skip filling the tree, because it loads nodes only for
            // a positive library ID; the drag handlers are still attached.
            CreateChild(-1);

            //定额层次中用到的控件初始化
            m_ctrlRight.InRationRelativeInitial(nRationLibID, bIsRationCanEdit);
            (m_ctrlRight as RightEditBaseControl).DblClickGridViewEvent += new EventHandler(LibEditControl_DblClickGridViewEvent);
            // Unlike Initial, this path does not call BindData, Perform or ResetToolBar, so the
            // right control's setup rests on InRationRelativeInitial.
            AddTreeViewEvent();
        }

        private void LibEditControl_DblClickGridViewEvent(object sender, EventArgs e)
        {
            // Passes the right grid's double-click on to this control's subscribers, keeping the
            // original sender; nothing happens when no one has subscribed.
            if (DblClickGridViewEvent != null)
            {
                DblClickGridViewEvent.Invoke(sender, e);
            }
        }

        /// <summary>
        /// 初始化库的内容。eManagerType表明了哪一个库。
        /// </summary>
        /// <param name="eManagerType"></param>
        /// <param name="nLibID"></param>
        public void Initial(ManagerForm.ManagerTypeEnum eManagerType, bool bIsEdit, int nLibID)
        {
            m_eManagerType = eManagerType;
            // CreateChild has to come first because it creates m_ctrlRight, and every following
            // line dereferences it.
            CreateChild(nLibID);
            m_ctrlRight.LibID = nLibID;
            // LibID and IsEdit are set before BindData so the binding sees them; ResetToolBar
            // below also reads IsEdit to decide whether the toolbar shows.
            m_ctrlRight.IsEdit = bIsEdit;
            m_ctrlRight.BindData();
            m_ctrlRight.Perform();
            AddTreeViewEvent();
            ResetToolBar(false);
        }

        /// <summary>
        /// 创建右边的控件
        /// </summary>
        /// <param name="nLibID"></param>
        private void CreateChild(int nLibID)
        {
            // GetRightType maps the manager type to a control class, and the object is made
            // through Utility.CreateObject; the as-cast gives null if the object is not a
            // RightBaseControl.
            m_ctrlRight = LANBERIO.CommonTools.Utility.CreateObject(GetRightType(m_eManagerType)) as RightBaseControl;
            m_ctrlRight.Dock = DockStyle.Fill;
            this.Controls.Add(m_ctrlRight);
            // Runs after the right control exists, because InitialDock reads
            // m_ctrlRight.ContentTitle for the dock panel caption.
            InitialDock(nLibID);

            //材料库ID变动时需要重新加载树
            if (m_eManagerType == ManagerForm.ManagerTypeEnum.MT_Material)
            {
                // Only the material type subscribes, so a library change rebuilds the tree for
                // materials and for no other type.
                m_ctrlRight.OnLibIDChangedEvent += new EventHandler(m_ctrlRight_OnLibIDChangedEvent);
            }

            //保存后接受对数据库的更改
            m_ctrlRight.OnSaved += new EventHandler(m_ctrlRight_OnSaved);
        }

        /// <summary>
        /// 当材料的库ID变化时，重新绑定树型结构
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_ctrlRight_OnLibIDChangedEvent( object sender, EventArgs e )
        {
            // Uses the same routine as the initial material load, so a library change renames the
            // add button, resets the column default and reloads the tree.
            SetMaterialInfoOnLibIDChanged(m_ctrlRight.LibID);
        }

        /// <summary>
        /// 添加TreeViewEvent，
        /// </summary>
        private void AddTreeViewEvent()
        {
            treeView1.AfterSelect -= new TreeViewEventHandler(treeView1_AfterSelect);
            // Removing before adding keeps exactly one handler even if initialization runs twice;
            // removing a handler that is not attached does nothing.
            treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
            if (treeView1.Nodes.Count > 0 && treeView1.SelectedNode == null )
            {
                // Selecting the first root raises AfterSelect, which now reaches
                // treeView1_AfterSelect, so the right control shows that node's data right away;
                // if a node is already selected, no event is raised here.
                treeView1.SelectedNode = treeView1.Nodes[0];
            }
        }

        /// <summary>
        /// 保存后要做的事情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ctrlRight_OnSaved( object sender, EventArgs e )
        {
            if (m_ctrlRight != null)
            {
                m_ctrlRight.AcceptAllChanges();
            }
        }

        /// <summary>
        /// 根据管理类型获得右边对应的控件类型
        /// </summary>
        /// <param name="eManagerType"></param>
        /// <returns></returns>
        Type GetRightType(ManagerForm.ManagerTypeEnum eManagerType)
        {
            string strType = eManagerType.ToString();
            // The type name is taken from the enum member's text after its last underscore plus
            // "Control", so MT_Material resolves to ObviLix.LibManager.Controls.MaterialControl.
            // Renaming an enum member or a control class breaks this lookup, and Type.GetType then
            // returns null.
            strType = strType.Substring(strType.LastIndexOf('_') + 1);
            // Type.GetType with a name that has no assembly part searches only the calling
            // assembly and mscorlib, so the right-side control classes must live in this assembly.
            return Type.GetType("ObviLix.LibManager.Controls." + strType + "Control");
        }

        /// <summary>
        /// 初始化TreeView
        /// </summary>
        /// <param name="nLibID">库ID</param>
        private void InitialDock(int nLibID)
        {
            this.Controls.Remove(panelLeft);
            // Apparatus and machine libraries have no category tree: the whole left side is
            // disposed, the drag handlers are never attached, and the right control fills the
            // control alone.
            if (m_eManagerType == ManagerForm.ManagerTypeEnum.MT_Apparatus || m_eManagerType == ManagerForm.ManagerTypeEnum.MT_Machine)
            {
                //这里要释放掉该声明的控件，因为外面没有办法去掉这些控件
                bar1.Dispose();
                barManager1.Dispose();
                treeView1.Dispose();
                panelLeft.Dispose();
                dockPanel1.Dispose();
                dockManager1.Dispose();
                return;
            }

            // The drag handlers are attached here rather than in the designer, so only types that
            // keep the tree receive them.
            treeView1.DragDrop += new DragEventHandler(treeView1_DragDrop);
            treeView1.DragOver += new DragEventHandler(treeView1_DragOver);
            treeView1.DragLeave += new System.EventHandler(treeView1_DragLeave);
            treeView1.DragEnter += new DragEventHandler(treeView1_DragEnter);
            // Replaces the designer caption "dockPanel1" with the right control's title.
            dockPanel1.Text = m_ctrlRight.ContentTitle;
            // The tree is filled only for a positive library ID; for other IDs it keeps whatever
            // nodes it already has.
            if (nLibID > 0)
            {
                switch (m_eManagerType)
                {
                    case ManagerForm.ManagerTypeEnum.MT_Material:
                        SetMaterialInfoOnLibIDChanged(nLibID);
                        break;
                    case ManagerForm.ManagerTypeEnum.MT_Device:
                        //设备  根据类别递归查TreeView
                        TreeTool.InitialDeviceTreeView( treeView1, nLibID);
                        // DataColumn.DefaultValue makes new rows created in CommonTable.T_设备类别表
                        // start with this library's ID in 设备库ID.
                        CommonTable.T_设备类别表.Columns["设备库ID"].DefaultValue = nLibID;
                        break;
                    case ManagerForm.ManagerTypeEnum.MT_Ration:
                        //定额
                        TreeTool.InitialRationTreeView(treeView1, nLibID, false);
                        break;
                    case ManagerForm.ManagerTypeEnum.MT_WorkLoading:
                        // This branch ignores nLibID; the workload tree is loaded the same way for
                        // any positive ID.
                        TreeTool.InitialWorkloadingTreeView(treeView1);
                        break;
                }

                // TreeNode.Expand opens only the node it is called on, so only the first level of
                // children becomes visible.
                foreach (TreeNode objNode in treeView1.Nodes)
                {
                    objNode.Expand();
                }
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 当材料库ID变化时，改变标题和小类名
        /// </summary>
        /// <param name="nLibID"></param>
        private void SetMaterialInfoOnLibIDChanged( int nLibID )
        {
            // Called both at initial load and on each library change, so repeated calls overwrite
            // the same caption, default value and tree contents.
            toolStripButton添加新类.Caption = "添加小类";
            // New rows in CommonTable.T_材料子类表 take nLibID as their 材料库ID by default.
            CommonTable.T_材料子类表.Columns["材料库ID"].DefaultValue = nLibID;
            TreeTool.InitialMaterialTreeView(treeView1, nLibID);
        }

        /// <summary>
        /// 重设工具栏：
        /// 添加类型需要在添加工具栏中进行设置
        /// </summary>
        /// <param name="bTreeViewSelRoot"></param>
        public void ResetToolBar(bool bTreeViewSelRoot)
        {
            // The toolbar is shown only for an editable right control whose type is neither
            // apparatus nor workload; for example, an editable device library shows it, while an
            // editable workload library hides it.
            bar1.Visible = m_eManagerType != ManagerForm.ManagerTypeEnum.MT_Apparatus && m_eManagerType != ManagerForm.ManagerTypeEnum.MT_WorkLoading && m_ctrlRight.IsEdit;
            // Only runs when the caller passes true; selecting the root raises AfterSelect, which
            // for materials turns off rename, add and delete because the root has no parent.
            if (bTreeViewSelRoot && m_eManagerType == ManagerForm.ManagerTypeEnum.MT_Material && treeView1.Nodes.Count > 0)
            {
                //如果是材料库需要把selectnode设置为第一个节点，这样Delete.就不会出错了
                treeView1.SelectedNode = treeView1.Nodes[0];
            }
        }

        /// <summary>
        /// 放弃所有改变
        /// </summary>
        public void RejectChanges()
        {
            // Read-only or uninitialized controls have nothing to undo, so the call does nothing
            // for them.
            if ( m_ctrlRight != null && m_ctrlRight.IsEdit)
            {
                m_ctrlRight.RejectAllChanges();
            }
        }

        /// <summary>
        /// 接受所有改变
        /// </summary>
        public void AcceptChanges()
        {
            // Same guard as RejectChanges: acts only on an editable right control.
            if (m_ctrlRight != null && m_ctrlRight.IsEdit)
            {
                m_ctrlRight.AcceptAllChanges();
            }
        }

        /// <summary>
        /// 检查EditRow
        /// </summary>
        public void CheckEdit()
        {
            // Forwards CheckEdit only when editing is possible; otherwise it does nothing.
            if (m_ctrlRight != null && m_ctrlRight.IsEdit)
            {
                m_ctrlRight.CheckEdit();
            }
        }

        /// <summary>
        /// 如果右边控件是可编辑的，而且右边控件的数据已经被修改，则返回True
        /// </summary>
        public bool Modified
        {
            get
            {
                // Short-circuits, so it is false before initialization and for read-only libraries
                // regardless of the right control's own flag.
                return m_ctrlRight != null && m_ctrlRight.IsEdit && m_ctrlRight.Modified;
            }
        }

        /// <summary>
        /// 存储数据
        /// </summary>
        /// <returns></returns>
        public bool SaveData()
        {
            if (m_ctrlRight == null || !m_ctrlRight.IsEdit)
            {
                // Nothing to save counts as success, so callers can treat read-only libraries like
                // a completed save.
                return true;
            }
            return m_ctrlRight.SaveData();
        }

        /// <summary>
        /// 检查是否要保存，提示用户
        /// </summary>
        /// <param name="e"></param>
        public void ClosingCheck(FormClosingEventArgs e)
        {
            try
            {
                if (m_ctrlRight == null || !m_ctrlRight.IsEdit)
                {
                    return;
                }

                // CheckEdit runs before Modified is read, so its effect on the current edit is in
                // place when the test is made.
                m_ctrlRight.CheckEdit();
                if (!m_ctrlRight.Modified)
                {
                    return;
                }
                // Cancel keeps the form open; Yes saves and keeps the form open only if SaveData
                // returns false; No discards all changes and lets it close.
                DialogResult drResult = XtraMessageBox.Show(this, "当前数据有修改，保存吗?", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (drResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (drResult == DialogResult.Yes)
                {
                    if (!m_ctrlRight.SaveData())
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    m_ctrlRight.RejectAllChanges();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message);
                // Any error during the check is shown and also stops the form from closing.
                e.Cancel = true;
            }
        }

        #endregion

        #region TreeView相关

        #region 选择节点CallBack
        /// <summary>
        /// 选择节点改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The right control always gets the node first; button states are changed only for
            // editable material and device libraries.
            m_ctrlRight.OnTreeNodeTagChanged(e.Node);
            if (m_ctrlRight.IsEdit)
            {
                switch (m_eManagerType)
                {
                    case ManagerForm.ManagerTypeEnum.MT_Material:
                        // For materials, the tree depth decides the buttons: a root enables only
                        // clear, a second-level node also enables add, and any deeper node enables
                        // rename and delete instead of add.
                        toolStripButton清除.Enabled = true;
                        //大类
                        if (e.Node.Parent == null)
                        {
                            toolStripButton重命名.Enabled = false;
                            toolStripButton添加新类.Enabled = false;
                            toolStripButton删除.Enabled = false;
                        }
                        //小类
                        else if (e.Node.Parent.Parent == null)
                        {
                            toolStripButton重命名.Enabled = false;
                            toolStripButton删除.Enabled = false;
                            toolStripButton添加新类.Enabled = true;
                        }
                        //材料
                        else
                        {
                            toolStripButton重命名.Enabled = true;
                            toolStripButton删除.Enabled = true;
                            toolStripButton添加新类.Enabled = false;
                        }
                        break;

                    case ManagerForm.ManagerTypeEnum.MT_Device:
                        toolStripButton清除.Enabled = true;
                        // For devices, rename and delete are on for any non-root node and off for
                        // roots; the add button is not touched here.
                        toolStripButton重命名.Enabled = toolStripButton删除.Enabled = e.Node.Parent != null;
                        break;
                }
            }
        }
        #endregion

        #region 工具栏按钮事件
        /// <summary>
        /// 添加小类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton添加新类_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A null value or a name that is only spaces falls through to the message below; after
            // trimming, " 钢材 " becomes "钢材" and is passed on with the selected node.
            if (toolStripTextBox名称.EditValue != null)
            {
                string strName = toolStripTextBox名称.EditValue.ToString().Trim();
                if (strName.Length > 0)
                {
                    // Only the material and device types act on the name; for any other type the
                    // click returns quietly once a name was entered.
                    switch (m_eManagerType)
                    {
                        case ManagerForm.ManagerTypeEnum.MT_Material:
                            ((MaterialControl)m_ctrlRight).AddNewSubType(treeView1.SelectedNode, strName);
                            break;
                        case ManagerForm.ManagerTypeEnum.MT_Device:
                            ((DeviceControl)m_ctrlRight).AddNewType(treeView1.SelectedNode, strName);
                            break;
                    }
                    return;
                }
            }

            XtraMessageBox.Show(this, "    请先输入新名称。\n新名称为空，无法添加！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // OwnerEdit can be null, so focus is moved back to the name box only when it is set.
            if (toolStripTextBox名称.Edit.OwnerEdit != null)
            {
                //把焦点定位到输入框
                toolStripTextBox名称.Edit.OwnerEdit.Select();
            }

        }

        /// <summary>
        /// 对小类改名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton重命名_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The same emptiness rule as adding: a null value becomes "", and a trimmed empty name
            // stops the rename with a message.
            string strName = toolStripTextBox名称.EditValue == null ? "" : toolStripTextBox名称.EditValue.ToString().Trim();
            if (strName.Length == 0)
            {
                XtraMessageBox.Show(this, "    请先输入新名称。\n新名称为空，无法重命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (toolStripTextBox名称.Edit.OwnerEdit != null)
                {
                    //把焦点定位到输入框
                    toolStripTextBox名称.Edit.OwnerEdit.Select();
                }
                return;
            }

            // Renaming goes through the right control with the selected node; types other than
            // material and device do nothing.
            switch (m_eManagerType)
            {
                case ManagerForm.ManagerTypeEnum.MT_Material:
                    ((MaterialControl)m_ctrlRight).RenameSubType(treeView1.SelectedNode, strName);
                    break;
                case ManagerForm.ManagerTypeEnum.MT_Device:
                    ((DeviceControl)m_ctrlRight).RenameType(treeView1.SelectedNode, strName);
                    break;
            }
        }

        /// <summary>
        /// 删除材料小类或设备类别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton删除_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Deletion has two checks: the right control's own row count for the current category,
            // then a database query; types other than material and device leave strTable null and
            // return.
            string strTable = null;
            string strColumnName = null;
            switch (m_eManagerType)
            {
                case ManagerForm.ManagerTypeEnum.MT_Material:
                    if (((MaterialControl)m_ctrlRight).CurrentRowCount > 0)
                    {
                        XtraMessageBox.Show(this, "当前小类下还有材料存在，不能删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    strTable = "Z_标准材料表";
                    strColumnName = "小类ID";
                    break;
                case ManagerForm.ManagerTypeEnum.MT_Device:
                    if (((DeviceControl)m_ctrlRight).CurrentRowCount > 0)
                    {
                        XtraMessageBox.Show(this, "当前小类下还有设备存在，不能删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    strTable = "Z_标准设备表";
                    strColumnName = "类别ID";
                    break;
            }
            if (strTable == null)
            {
                return;
            }

            TreeNode selectedNode = treeView1.SelectedNode;
            try
            {
                // The node's Tag must hold a numeric ID. A parse failure, like any other error in
                // this block, is shown in a message box.
                long nTypeID = long.Parse(selectedNode.Tag.ToString());
                // ExecuteScalar returns the first column of the first row; for ID 12 of a material
                // category the text is "Select 小类ID From Z_标准材料表 Where 小类ID=12", and any matching
                // row, in any library, blocks the delete.
                object objRowCount = FeeQuery.DBHelper.ExecuteScalar(string.Format("Select {0} From {1} Where {0}={2}", strColumnName, strTable, nTypeID));
                if (objRowCount != null && objRowCount != DBNull.Value)
                {
                    if (m_eManagerType == ManagerForm.ManagerTypeEnum.MT_Material)
                    {
                        XtraMessageBox.Show(this, "当前小类下还有材料存在或在别的库下有材料存在，不能删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        XtraMessageBox.Show(this, "当前小类下还有设备存在或在别的库下有设备存在，不能删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return;
                }


                // Only after both checks pass does the user confirm by the node's text, and the
                // removal itself is left to the right control.
                switch (m_eManagerType)
                {
                    case ManagerForm.ManagerTypeEnum.MT_Material:
                        {
                            if (XtraMessageBox.Show(this, "真的要删除当前小类:" + selectedNode.Text + " 吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                ((MaterialControl)m_ctrlRight).DeleteSubType(selectedNode);
                            }
                        }

                        break;
                    case ManagerForm.ManagerTypeEnum.MT_Device:
                        {
                            if (XtraMessageBox.Show(this, "真的要删除当前类别:" + selectedNode.Text + " 吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                ((DeviceControl)m_ctrlRight).DeleteType(selectedNode);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message);
            }
        }

        /// <summary>
        /// 清除当前材料小类下的所有材料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton清除_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The selected node supplies only the text of the prompt; ClearCur works on the right
            // control's current contents.
            TreeNode curNode = treeView1.SelectedNode;
            switch (m_eManagerType)
            {
                case ManagerForm.ManagerTypeEnum.MT_Material:
                    {
                        if (XtraMessageBox.Show(this, "真的要全部删除当前小类:" + curNode.Text + " 下的材料吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            ((MaterialControl)m_ctrlRight).ClearCur();
                        }
                    }
                    break;
                case ManagerForm.ManagerTypeEnum.MT_Device:
                    {
                        if (XtraMessageBox.Show(this, "真的要全部删除当前类别:" + curNode.Text + " 下的设备吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            ((DeviceControl)m_ctrlRight).ClearCur();
                        }
                    }
                    break;
            }
        }

        #endregion

        #region Drag & Drop
        /// <summary>
        /// 拖拽公共代码
        /// </summary>
        private void RedrawLastDrag()
        {
            // The highlight is drawn straight onto the tree window, outside normal painting, so it
            // is erased by invalidating the node bounds grown by 2 pixels on every side and
            // repainting at once; bounds at (10,20) sized 80x16 become (8,18) sized 84x20.
            if (m_dragNode != null)
            {
                Rectangle oRect = m_dragNode.Bounds;
                oRect.Inflate(2, 2);
                treeView1.Invalidate(oRect);
                treeView1.Update();
                // Clearing the target here also means a later drop without a fresh DragOver is
                // ignored.
                m_dragNode = null;
            }
        }

        /// <summary>
        /// DragDrop事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_DragDrop( object sender, DragEventArgs e )
        {
            // m_dragNode is set only when DragOver found an acceptable target, so a drop elsewhere
            // does nothing.
            if ( m_dragNode == null )
            {
                return;
            }

            // GetData returns null when the drag carries no List<DataRow>, and then nothing is
            // dropped.
            List<DataRow> dataRowList = (List<DataRow>)e.Data.GetData( typeof( List<DataRow> ) );
            if ( dataRowList == null )
            {
                return;
            }
            m_ctrlRight.OnDrag( dataRowList, m_dragNode );
            // Clears the highlight and the stored target after the rows are handed over.
            RedrawLastDrag();
        }

        private void treeView1_DragEnter( object sender, DragEventArgs e )
        {
            // A new drag starts without a target; DragOver decides the effect and any highlight.
            m_dragNode = null;
        }

        /// <summary>
        /// 拖拽离开回复原状
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_DragLeave( object sender, EventArgs e )
        {
            // Leaving the tree removes the highlight and forgets the target.
            RedrawLastDrag();
        }

        /// <summary>
        /// 拖拽事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_DragOver( object sender, DragEventArgs e )
        {
            // The data format is checked on every move; drags of any other data get no drop
            // effect.
            List<DataRow> dataRowList = ( List<DataRow> )e.Data.GetData( typeof( List<DataRow> ) );
            if ( dataRowList == null )
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = DragDropEffects.Move;
            Point pt = new Point( e.X, e.Y );
            // e.X and e.Y are screen coordinates, so they are converted to tree client coordinates
            // before GetNodeAt.
            Point ptTv = this.treeView1.PointToClient( pt );
            TreeNode tnOver = this.treeView1.GetNodeAt( ptTv );
            //不能拖到当前选中的节点
            if ( tnOver == treeView1.SelectedNode )
            {
                e.Effect = DragDropEffects.None;
                RedrawLastDrag();
                return;
            }

            // The highlight is redrawn only when the pointer reaches a different node; moving from
            // node A to node B erases A's frame before B is tested.
            if ( m_dragNode != tnOver )
            {
                RedrawLastDrag();
            }
            // Over empty space the effect stays Move but no target is stored, so a drop there is
            // ignored by treeView1_DragDrop.
            if ( tnOver == null || m_dragNode == tnOver )
            {
                return;
            }

            // CheckCanDrag on the right control decides whether this node accepts the rows; an
            // accepted node is stored and framed with the system highlight pen.
            if ( m_ctrlRight.CheckCanDrag( tnOver ) )
            {
                m_dragNode = tnOver;

                using ( Graphics g = Graphics.FromHwnd( treeView1.Handle ) )
                {
                    g.DrawRectangle( System.Drawing.SystemPens.Highlight, tnOver.Bounds );
                }
            }
            else
            {
                // A refused node is expanded so its children show, and the drop effect is set to
                // None.
                tnOver.Expand();
                e.Effect = DragDropEffects.None;
            }

        }
        #endregion
        /// <summary>
        /// treeView1属性
        /// </summary>
        public TreeView LeftTreeView
        {
            get
            {
                // Gives callers direct access to the left tree.
                return treeView1;
            }
        }

        /// <summary>
        /// 在dataGridView中选中指定编码的一行
        /// </summary>
        public void SelectAppointCode(string strCode)
        {
            (m_ctrlRight as RightEditBaseControl).SelectAppointCode(strCode);
        }
        #endregion
    }
}
