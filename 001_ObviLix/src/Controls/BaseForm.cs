/*
 * Supplies a modal dialog base with OK/Cancel buttons and shared checks that derived forms and
 * other code reuse. On load it walks the control tree once: numeric masked editors get the input
 * method turned off, percentage editors get a 0-to-1 range check, and grids and tree lists get the
 * same input-method handling for their numeric cell editors. Grids also get delete-key handling
 * routed to an overridable hook. OK and Cancel route through the OnOK and OnCancel overrides, and
 * either one can keep the dialog open. On dispose, grids and DevExpress controls in the tree are
 * disposed along with the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using DevExpress.Data;

namespace ObviLix.Controls
{
    public class BaseForm : XtraForm
    {
        private System.ComponentModel.IContainer components;
        protected DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        protected DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        /// <summary>
        /// Light gray background for read-only cells; the Excel title column in
        /// ExcelRelationControl uses the same 240,240,240 value.
        /// </summary>
        public readonly static Color m_colorReadOnlyBK = Color.FromArgb( 240, 240, 240 );

        [DefaultValue( true ),Description("一次性设置窗口是否可放大缩小")]
        public bool CanSizable
        {
            // Only the border style is checked here; MaximizeBox is not consulted.
            get{ return this.FormBorderStyle == FormBorderStyle.Sizable; }
            set
            {
                if ( value )
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                else
                    this.FormBorderStyle = FormBorderStyle.FixedDialog;
                // The maximize box follows the flag, so a fixed dialog cannot be maximized either.
                this.MaximizeBox = value;
            }
        }
        /// <summary>
        /// Sets all three flags together so that a read-only column can be neither edited nor
        /// focused.
        /// </summary>
        public static void SetXtraGridColumnsReadOnly( GridColumn col, bool bReadOnly )
        {
            col.OptionsColumn.AllowEdit = !bReadOnly;
            col.OptionsColumn.ReadOnly = bReadOnly;
            col.OptionsColumn.AllowFocus = !bReadOnly;
        }
        /// <summary>
        /// Static, so subscribers are shared by every BaseForm; it is raised for each grid found on
        /// load, with the grid as sender and null event args.
        /// </summary>
        public static event EventHandler DoGridEvent;
        /// <summary>
        /// Rejects empty or whitespace-only text by cancelling validation, which keeps focus in the
        /// editor; it is not attached anywhere in this class.
        /// </summary>
        public static void repositoryItemTextEdit_Validating( object sender, CancelEventArgs e )
        {
            TextEdit edit = sender as TextEdit;
            if ( edit == null )
                return;
            if ( edit.Text.Trim().Length == 0 )
                e.Cancel = true;
        }
        public static void edit_Validating( object sender, CancelEventArgs e )
        {
            TextEdit edit = sender as TextEdit;
            if ( edit == null )
                return;
            // The valid range is 0 to 1 inclusive: 0.35 passes, while 1.2 or -0.1 sets the
            // error text and cancels.
            decimal d = Convert.ToDecimal( edit.EditValue );
            if ( d > 1.0m || d < decimal.Zero )
            {
                edit.ErrorText = "无效的百分比数值";
                e.Cancel = true;
            }
            else
                edit.ErrorText = "";
        }
        /// <summary>
        /// Recurses through container controls, but not into other DevExpress BaseControls.
        /// TextEdit, GridControl and TreeList are tested first, so they are handled before that
        /// exclusion applies.
        /// </summary>
        private void CheckDevControl( Control ctrlParent )
        {
            foreach ( Control c in ctrlParent.Controls )
            {
                if ( c is TextEdit )
                {
                    TextEdit txt = (TextEdit)c;
                    if ( txt.Properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric )
                    {
                        txt.ImeMode = ImeMode.Disable;
                        // A mask of "p" or "P", or one ending in "%", marks a percentage editor.
                        if ( txt.Properties.Mask.EditMask.ToLower() == "p" || txt.Properties.Mask.EditMask.EndsWith( "%" ) )
                        {
                            // Removing before adding keeps the handler attached only once, even if
                            // this runs again on the same editor.
                            txt.Validating -= new CancelEventHandler( edit_Validating );
                            txt.Validating += new CancelEventHandler( edit_Validating );
                        }
                    }
                }
                else if ( c is GridControl )
                {
                    if ( DoGridEvent != null )
                        DoGridEvent( c, null );
                    // The grid's KeyDown handler is attached on every call, so this walk is
                    // expected once per form load.
                    SetGridIme( (GridControl)c);
                    ((GridControl)c).KeyDown += new KeyEventHandler( BaseForm_KeyDown );
                }
                else if ( c is TreeList )
                    SetTreeListIme( (TreeList)c );
                else if ( !( c is BaseControl ) )
                    CheckDevControl( c );
            }
        }

        private void BaseForm_KeyDown( object sender, KeyEventArgs e )
        {
            if ( CheckPressDeleteKey( sender, e ) )
                GridControlPressDelete( sender as GridControl );
        }
        protected virtual void GridControlPressDelete( GridControl gridControl )
        { }
        /// <summary>
        /// Accepts Delete, or Alt+D, as long as Ctrl is not held; Shift is not checked. The focused
        /// view must be an editable GridView that is not in an active cell editor, so Delete inside
        /// a cell still edits text. For example, Alt+D on an editable grid with no open editor
        /// returns true.
        /// </summary>
        public static bool CheckPressDeleteKey( object sender, KeyEventArgs e )
        {
            if ( e.Control )
                return false;
            if ( e.Alt )
            {
                if ( e.KeyCode != Keys.D )
                    return false;
            }
            else
                if ( e.KeyCode != Keys.Delete )
                return false;
            GridControl gridControl = sender as GridControl;
            if ( gridControl == null )
                return false;
            GridView gridView = gridControl.FocusedView as GridView;
            if ( gridView == null || !gridView.Editable || gridView.IsEditing )
                return false;
            return true;
        }
        public static void SetTreeListIme( TreeList treeList )
        {
            SetRepositoryItemCollectionIme( treeList.RepositoryItems );
        }

        /// <summary>
        /// Only numeric-masked text repository items are affected; the remove-then-add keeps one
        /// Enter handler per item.
        /// </summary>
        private static void SetRepositoryItemCollectionIme( RepositoryItemCollection items )
        {
            foreach ( RepositoryItem item in items )
            {
                if ( item is RepositoryItemTextEdit && ((RepositoryItemTextEdit)item).Mask.MaskType == global::DevExpress.XtraEditors.Mask.MaskType.Numeric )
                {
                    item.Enter -= new EventHandler( item_Enter );
                    item.Enter += new EventHandler( item_Enter );
                }
            }
        }

        public static void SetGridIme( GridControl grid )
        {
            SetRepositoryItemCollectionIme( grid.RepositoryItems );
        }

        /// <summary>
        /// Runs when a cell editor built from a numeric repository item gains focus, so the input
        /// method is turned off for each edit session.
        /// </summary>
        private static void item_Enter( object sender, EventArgs e )
        {
            if ( sender == null )
                return;
            Control c = sender as Control;
            if ( c != null )
            {
                if ( c.ImeMode != ImeMode.Disable )
                    c.ImeMode = ImeMode.Disable;
            }
        }
        public delegate void BeforeDisposeGridControlHandler( GridControl grid );
        public static void DisposeGridControl( Control ctrlParent )
        {
            DisposeGridControl( ctrlParent, null );
        }
        /// <summary>
        /// Grids get the callback and are disposed. Other DevExpress BaseControls are disposed
        /// without descending into them. Plain containers are searched recursively.
        /// </summary>
        public static void DisposeGridControl( Control ctrlParent, BeforeDisposeGridControlHandler handler )
        {
            foreach ( Control c in ctrlParent.Controls )
            {
                if ( c is GridControl )
                {
                    if ( handler != null )
                        handler( c as GridControl );
                    c.Dispose();
                }
                else if ( c is BaseControl )
                {
                    c.Dispose();
                }
                else
                    DisposeGridControl( c, handler );
            }
        }
        /// <summary>
        /// Shows the exception message with its error number. If showing the box itself throws,
        /// Cancel is returned instead.
        /// </summary>
        public DialogResult ExceptionMessageBox( int nCode, System.Exception ee )
        {
            try
            {
                return  XtraMessageBox.Show( this, "    " + ee.Message + "\n" + "错误号:" + nCode, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            catch { }
            return DialogResult.Cancel;
        }
        //重载MessageBox
        public System.Windows.Forms.DialogResult MessageBox(string text, string strCaption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
        {
            return XtraMessageBox.Show( this,  text, strCaption, buttons, icon );
        }
        public System.Windows.Forms.DialogResult MessageBox( string text )
        {
            return MessageBox( text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information );
        }
        #region 设计器生成代码
        public BaseForm()
        {
            InitializeComponent();
        }
        public static System.Drawing.Icon m_icon;
        /// <summary>
        /// Skipped at design time so the designer does not apply the shared icon or attach runtime
        /// handlers.
        /// </summary>
        private void BaseForm_Load( object sender, EventArgs e )
        {
            if ( this.DesignMode )
                return;
            // The static icon is shared by every BaseForm and must be set before forms load.
            this.Icon = m_icon;
            CheckDevControl( this );
        }

        private void simpleButtonOK_Click( object sender, EventArgs e )
        {
            try
            {
                // Setting DialogResult closes a modal dialog. When OnOK returns false the form
                // stays open, and an exception from OnOK is reported with code 2001 and also
                // leaves it open.
                if ( OnOK() )
                    DialogResult = DialogResult.OK;
            }
            catch ( Exception ee )
            {
                ExceptionMessageBox( 2001, ee );
            }
        }
        protected virtual bool OnOK()
        {
            return true;
        }
        protected virtual bool OnCancel()
        {
            return true;
        }

        private void BaseForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            // Closes forced by the system, the owner or an application exit skip OnCancel and
            // cannot be vetoed here.
            switch ( e.CloseReason )
            {
                case CloseReason.ApplicationExitCall:
                case CloseReason.FormOwnerClosing:
                case CloseReason.MdiFormClosing:
                case CloseReason.TaskManagerClosing:
                case CloseReason.WindowsShutDown:
                    return;
            }
            // The Cancel button, the Escape key and the title-bar close all arrive here with
            // DialogResult Cancel; OnCancel returning false keeps the dialog open.
            if ( this.Modal && DialogResult == DialogResult.Cancel )
                e.Cancel = !OnCancel();
        }
        private void simpleButtonCancel_Click( object sender, EventArgs e )
        {
            // In a modal dialog the button's DialogResult closes the form, and FormClosing calls
            // OnCancel, so returning here avoids calling it twice. A modeless form only gets the
            // OnCancel call.
            if ( this.Modal )
                return;
            OnCancel();
        }
        #endregion

        protected override void Dispose( bool disposing )
        {
            // Finalizer path: managed components and grids are left alone.
            if ( !disposing )
            {
                base.Dispose( false );
                return;
            }
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            // Grids and DevExpress controls in the tree are disposed before the base form disposes
            // its remaining children.
            DisposeGridControl( this );
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BaseForm ) );
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            System.Windows.Forms.ImageList imageList1 = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            imageList1.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList1.ImageStream" ) ) );
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName( 0, "cancel.png" );
            imageList1.Images.SetKeyName( 1, "ok.png" );
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.simpleButtonOK.ImageIndex = 1;
            this.simpleButtonOK.ImageList = imageList1;
            this.simpleButtonOK.Location = new System.Drawing.Point( 335, 281 );
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size( 70, 27 );
            this.simpleButtonOK.TabIndex = 400;
            this.simpleButtonOK.Text = "确定(&O)";
            this.simpleButtonOK.Click += new System.EventHandler( this.simpleButtonOK_Click );
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.simpleButtonCancel.CausesValidation = false;
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.ImageIndex = 0;
            this.simpleButtonCancel.ImageList = imageList1;
            this.simpleButtonCancel.Location = new System.Drawing.Point( 425, 281 );
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size( 70, 27 );
            this.simpleButtonCancel.TabIndex = 401;
            this.simpleButtonCancel.Text = "取消(&C)";
            this.simpleButtonCancel.Click += new System.EventHandler( this.simpleButtonCancel_Click );
            // 
            // BaseForm
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size( 526, 320 );
            this.Controls.Add( this.simpleButtonCancel );
            this.Controls.Add( this.simpleButtonOK );
            this.MinimizeBox = false;
            this.Name = "BaseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BaseForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.BaseForm_FormClosing );
            this.Load += new System.EventHandler( this.BaseForm_Load );
            this.ResumeLayout( false );

        }
        #endregion
    }
}
