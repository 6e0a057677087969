/*
 * Maintains the list of libraries for one kind of catalogue data, chosen once by the
 * ManagerTypeEnum passed to the constructor, and runs every library-level operation on them. The
 * library names live in m_dtName, loaded on Load from the M_…库名表 table and saved through one
 * lazily built OleDbCommandGenerator. Toolbar clicks all go through barManager1_ItemClick, which
 * checks the management password for changing commands and runs its SQL inside a
 * DbHelperTransHelper, setting UseCommit only after every statement has run. Library copies
 * rebuild foreign keys by shifting identity values and by staging rows in the temporary tables
 * B_Temp and A_Temp, then clear the CommonTable caches. Long steps report through labelTip and
 * progressBarControl1, which EndUseLabelTipAndProgressBar hides and resets in each finally block.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using LANBERIO.CommonTools;
using LANBERIO;
using ObviLix.Controls;
using System.Data.OleDb;
using ObviLix.LibManager.Controls;
using System.Data.Common;
using ObviLix.LibManager.ImportExport;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ObviLix.LibManager
{
    /// <summary>
    /// 库管理窗体
    /// </summary>
    sealed partial class ManagerForm : BaseForm
    {
        /// <summary>
        /// 管理类型
        /// </summary>
        public enum ManagerTypeEnum
        {
            /// <summary>
            /// 定额
            /// </summary>
            MT_Ration,
            /// <summary>
            /// 机械
            /// </summary>
            MT_Machine,
            /// <summary>
            /// 设备
            /// </summary>
            MT_Device,
            /// <summary>
            /// 材料
            /// </summary>
            MT_Material,
            /// <summary>
            /// 仪器仪表
            /// </summary>
            MT_Apparatus,
            /// <summary>
            /// 工程量清单
            /// </summary>
            MT_WorkLoading
        }

        /// <summary>
        /// Fixed by the constructor. It selects the name table, the Z_标准…表 item table, the …库ID
        /// column names built from CurrentName, and which toolbar buttons are shown or enabled.
        /// </summary>
        private ManagerTypeEnum m_eManagerType;
        /// <summary>
        /// 名表
        /// </summary>
        private DataTable m_dtName = null;
        /// <summary>
        /// Created on the first save by CreateOleDbCommandGenerator and bound to m_dtName, so
        /// rename, add and delete all push their pending m_dtName changes through the same
        /// generator. It is disposed with the form in Dispose.
        /// </summary>
        private LANBERIO.OleDbCommandGenerator m_cmd;

        /// <summary>
        /// Set by every MouseDown on the grid and read by the DoubleClick handler, so only a
        /// double-click made with the left button opens a library.
        /// </summary>
        private bool m_bIsLeftButton;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="eType">管理类型</param>
        public ManagerForm( ManagerTypeEnum eType )
        {
            InitializeComponent();
            m_eManagerType = eType;
            this.Text = CurrentName + "库维护";
            // Only the ration manager relabels 附加复制 as 附加导入, because for rations that button reads
            // a file instead of copying from another library. It also swaps the import and export
            // icons and widens the form. For every other type 清除关联 is hidden for good, since
            // FocusedRowChanged later changes only its Enabled state.
            if ( eType == ManagerForm.ManagerTypeEnum.MT_Ration )
            {
                toolStripButton附加复制.Caption = "附加导入";
                toolStripButton导入.Glyph = Properties.Resources.Import;
                toolStripButton导出.Glyph = Properties.Resources.Export;
                this.ClientSize = new System.Drawing.Size( 685, 356 );
            }
            else
                this.toolStripButton清除关联.Visibility = BarItemVisibility.Never;
        }

        private void ManagerForm_Load( object sender , EventArgs e )
        {
            try
            {
                // The label shares its place with the progress bar, so it is brought to the front
                // to stay readable when both are shown.
                labelTip.BringToFront();
                // The table name comes from TableName, for example "M_材料库名表" for the material
                // manager. Rows arrive in IID order.
                m_dtName = FeeQuery.DBHelper.GetDataTable( "Select * From " + TableName + " Order By IID" );
                // IID is made a local auto-increment column counting downward, so a row added
                // before it is saved still gets a distinct key for the generator to use. Later
                // only the 名称 column is filled by the user.
                m_dtName.Columns[ "IID" ].AutoIncrement = true;
                m_dtName.Columns[ "IID" ].AutoIncrementStep = -1;
                // Every other column gets a default, "" for strings and 0 otherwise, so a new row
                // that has only 名称 set still carries a value in each column when the generator
                // inserts it.
                foreach ( DataColumn dc in m_dtName.Columns )
                {
                    if ( !dc.AutoIncrement )
                    {
                        if ( dc.DataType == typeof( string ) )
                            dc.DefaultValue = "";
                        else
                            dc.DefaultValue = 0;
                    }
                }
                m_dtName.TableName = TableName;
                // The grid's 名称 column binds to this table by field name. The 序号 column has no
                // field and takes its text from gridView1_CustomColumnDisplayText.
                gridControl1.DataSource = m_dtName;
            }
            catch ( Exception ex )
            {
                // Any load failure is shown through ExceptionMessageBox and leaves the grid with
                // no data source.
                ExceptionMessageBox( 2001 , ex );
            }
        }

        /// <summary>
        /// 得到当前名称
        /// </summary>
        private string CurrentName
        {
            // Returns the type name used to build table and column names, for example "机械" for
            // MT_Machine.
            get { return GetManagerTypeName( m_eManagerType ); }
        }

        /// <summary>
        /// 当前查看枚举变量
        /// </summary>
        private ViewEnum CurrentViewEnum
        {
            get
            {
                // Maps each manager type to the ViewEnum used by the CommonTable cache. Any value
                // outside the six cases maps to ViewEnum.Nothing instead of throwing, unlike
                // GetViewEnum.
                switch ( m_eManagerType )
                {
                    case ManagerTypeEnum.MT_Ration:
                        return ViewEnum.E_Ration;
                    case ManagerTypeEnum.MT_Material:
                        return ViewEnum.E_Material;
                    case ManagerTypeEnum.MT_Machine:
                        return ViewEnum.E_Machine;
                    case ManagerTypeEnum.MT_Device:
                        return ViewEnum.E_Device;
                    case ManagerTypeEnum.MT_Apparatus:
                        return ViewEnum.E_Apparatus;
                    case ManagerTypeEnum.MT_WorkLoading:
                        return ViewEnum.E_WorkLoading;
                    default:
                        return ViewEnum.Nothing;
                }
            }
        }

        /// <summary>
        /// 得到管理类型名称
        /// </summary>
        /// <param name="eManagerType">管理类型</param>
        /// <returns>类型名称</returns>
        internal static string GetManagerTypeName( ManagerTypeEnum? eManagerType )
        {
            // Accepts a nullable value so callers without a type get null back. A value outside
            // the six listed cases also returns null.
            if ( eManagerType != null )
            {
                switch ( eManagerType.Value )
                {
                    case ManagerTypeEnum.MT_Ration:
                        return "定额";
                    case ManagerTypeEnum.MT_Material:
                        return "材料";
                    case ManagerTypeEnum.MT_Machine:
                        return "机械";
                    case ManagerTypeEnum.MT_Device:
                        return "设备";
                    case ManagerTypeEnum.MT_Apparatus:
                        return "仪器仪表";
                    case ManagerTypeEnum.MT_WorkLoading:
                        return "工程量清单";
                }
            }
            return null;
        }

        /// <summary>
        /// 库名表
        /// </summary>
        private string TableName
        {
            // For example MT_Device gives "M_设备库名表". CurrentName is null for no listed type, which
            // would give "M_库名表".
            get { return "M_" + CurrentName + "库名表"; }
        }

        /// <summary>
        /// 建立OleDbCommandGenerator
        /// </summary>
        private void CreateOleDbCommandGenerator()
        {
            // Built once per form on first use. IID becomes the auto-increment primary key, so
            // updates and deletes on m_dtName are keyed by IID.
            if ( m_cmd == null )
            {
                m_cmd = new OleDbCommandGenerator( m_dtName );
                m_cmd.AutoIncField = "IID";
                m_cmd.SetAutoIncFieldAsPKField();
            }
        }

        /// <summary>
        /// 创建复制SQL语句(以strLibIDField字段相等为条件)
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <param name="strIDField">要排除的ID字段</param>
        /// <param name="helper">DbHelper，表的数据用于判断字段顺序</param>
        /// <param name="strLibIDField">库ID字段</param>
        /// <returns>包含2个参数{0},{1}的SQL语句，可以使用string.Format</returns>
        public static string CreateCopySQLString( string strTableName , string strIDField , string strLibIDField , DbHelper helper )
        {
            // Same as the overload below with the source table equal to the target table, which
            // gives a copy between two libraries of one table.
            return CreateCopySQLString( strTableName , strIDField , strLibIDField , helper , strTableName );
        }

        /// <summary>
        /// 创建复制SQL语句(以strLibIDField字段相等为条件)
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <param name="strIDField">要排除的ID字段</param>
        /// <param name="helper">DbHelper，表的数据用于判断字段顺序</param>
        /// <param name="strLibIDField">库ID字段</param>
        /// <param name="strFromTableName">复制源表名</param>
        /// <returns>包含2个参数{0},{1}的SQL语句，可以使用string.Format</returns>
        public static string CreateCopySQLString( string strTableName , string strIDField ,
            string strLibIDField , DbHelper helper , string strFromTableName )
        {
            // Builds "Insert Into T (cols) Select cols From Src Where LibID={1}", with the library
            // column in the Select list replaced by "{0} As LibID". Callers fill it with
            // string.Format(sql, destID, srcID). The query filtered on LibID=-1 is used only for
            // its column list and order. Example: columns IID, 编码, 机械库ID, 名称, ID field "IID" and
            // library field "机械库ID" give "Insert Into Z (编码,机械库ID,名称) Select 编码,{0} As 机械库ID,名称
            // From Z Where 机械库ID={1} Order By IID".
            using ( DataTable table = helper.GetDataTable( string.Format( "Select * From {0} Where {1}=-1" , strTableName , strLibIDField ) ) )
            {
                // An ID field that the table does not have is dropped, so no column is excluded
                // and no Order By is appended.
                if ( strIDField != null && !table.Columns.Contains( strIDField ) )
                    strIDField = null;
                StringBuilder sForm = new StringBuilder( "Insert Into " );
                sForm.Append( strTableName );
                sForm.Append( " (" );
                StringBuilder sSelect = new StringBuilder( ") Select " );
                bool bNeedComma = false;
                foreach ( DataColumn dc in table.Columns )
                {
                    // The excluded ID column is matched without regard to case, so the target's
                    // own identity assigns new keys to the copied rows.
                    if ( strIDField == null || string.Compare( dc.ColumnName , strIDField , true ) != 0 )
                    {
                        // The comma goes into both lists together, which keeps the Insert column
                        // list and the Select list in the same order and the same length.
                        if ( bNeedComma )
                        {
                            sForm.Append( "," );
                            sSelect.Append( "," );
                        }
                        // The library column is matched case-sensitively here. The substituted
                        // "{0} As …" keeps the column name so that later text edits in CopyDevice
                        // and CopyMaterial still find the other column names in the Select list.
                        if ( dc.ColumnName == strLibIDField )
                        {
                            sSelect.Append( "{0} As " );
                            sSelect.Append( strLibIDField );
                        }
                        else
                            sSelect.Append( dc.ColumnName );
                        sForm.Append( dc.ColumnName );
                        bNeedComma = true;
                    }
                }

                // The Where clause filters the source table on the same library column. With
                // B_Temp as source this works because Select Into keeps the source library ID in
                // that column.
                sSelect.Append( " From " );
                sSelect.Append( strFromTableName );
                sSelect.Append( " Where " );
                sSelect.Append( strLibIDField );
                sSelect.Append( "={1}" );
                // Ordering by the excluded ID keeps copied rows in their original insert order.
                // CopyDevice and Copy不相同编码的Lib rely on this exact " Order By IID" suffix.
                if ( strIDField != null )
                {
                    sSelect.Append( " Order By " );
                    sSelect.Append( strIDField );
                }

                // sSelect already begins with ") Select ", so appending it closes the Insert
                // column list.
                sForm.Append( sSelect );
                return sForm.ToString();
            }
        }

        private void barManager1_ItemClick( object sender , DevExpress.XtraBars.ItemClickEventArgs e )
        {
            // Each branch handles one toolbar item and returns. Every branch that changes data
            // first asks LibManagerTool.CheckManagePassword and stops if it fails.
            if ( e.Item == toolStripButton加空库 )
            {//加空库
                if ( !LibManagerTool.CheckManagePassword() )
                    return;
                // Passing null makes RenameLib add a new empty library row and save it, instead of
                // renaming the focused one.
                RenameLib( null );
                return;
            }
            if ( e.Item == toolStripButton改库名 )
            {//改库名
                if ( !LibManagerTool.CheckManagePassword() )
                    return;
                // The focused row may be null when the grid is empty. The button is disabled for
                // rows whose 系统标志 is set.
                DataRow dr = gridView1.GetDataRow( gridView1.FocusedRowHandle );
                RenameLib( dr );
                return;
            }

            if ( e.Item == toolStripButton参考增加 )
            {//参考增加
                if ( !LibManagerTool.CheckManagePassword() )
                    return;

                try
                {
                    // The focused library is the template. Its IID is passed as n参考增加ID, so for
                    // rations the name dialog also offers the manual selection whose IDs come back
                    // in list参考IDs.
                    string srcLibName, strDestName;
                    using ( DbHelperTransHelper h = new DbHelperTransHelper( FeeQuery.DBHelper ) )
                    {
                        // GetLibName adds and saves the new row, so after it returns the new
                        // library is the last row of m_dtName. A row it failed to save is dropped.
                        DataRow dr = gridView1.GetDataRow( gridView1.FocusedRowHandle );
                        srcLibName = ( string )dr[ "名称" ];
                        List<int> list参考IDs; 
                        int nSrcID = ( int )dr[ "IID" ];
                        if ( !GetLibName( null , srcLibName , nSrcID , out list参考IDs ) )
                        {
                            // A cancelled dialog or unchanged name leaves an unsaved new row in
                            // m_dtName, and RejectChanges removes it from the grid.
                            m_dtName.RejectChanges();
                            return;
                        }
                        // Repaints the form after the dialog closes and before the long copy
                        // starts.
                        this.Refresh();
                        DataRow lastDR = m_dtName.Rows[ m_dtName.Rows.Count - 1 ];
                        int nDestID = ( int )(lastDR[ "IID" ]);
                        strDestName = ( string )lastDR[ "名称" ];

                        LabelTip = "正在建库:" + strDestName + "......";
                        // The items are copied inside h, the transaction opened above. Only after
                        // CopyLib returns is UseCommit set and m_dtName accepted. If CopyLib
                        // throws, the catch below rejects the in-memory changes.
                        CopyLib( h , list参考IDs , nSrcID , nDestID );
                        h.UseCommit = true;
                        m_dtName.AcceptChanges();
                        // Blue marks success. EndUseLabelTipAndProgressBar in the finally block
                        // restores red for the next operation.
                        labelTip.ForeColor = Color.Blue;
                        LabelTip = "库复制已完成。";
                    }
                    MessageBox( "以库: " + srcLibName + " 为模板建新库: " + strDestName + " 成功!" );
                }
                catch ( Exception ex )
                {
                    m_dtName.RejectChanges();
                    ExceptionMessageBox( 2003 , ex );
                }
                finally
                {
                    EndUseLabelTipAndProgressBar();
                }
                return;
            }

            if ( e.Item == toolStripButton删除 )
            {//删除
                if ( !LibManagerTool.CheckManagePassword() )
                    return;
                DataRow dr = gridView1.GetDataRow( gridView1.FocusedRowHandle );
                // The delete is confirmed with the library name before anything is run.
                if ( MessageBox( "真的要删除库: " + dr[ "名称" ] + " 吗？" , "提示" , MessageBoxButtons.YesNo , MessageBoxIcon.Question ) != DialogResult.Yes )
                    return;
                try
                {
                    LabelTip = "正在删除库:" + dr[ "名称" ] + "......";
                    int nLibID = ( int )dr[ "IID" ];
                    // All deletes and the removal of the name row share one transaction, so either
                    // they all take effect or none does.
                    using ( DbHelperTransHelper h = new DbHelperTransHelper( FeeQuery.DBHelper ) )
                    {
                        DbCommand cmd = h.DbHelper.GetCommand( "" );
                        switch ( m_eManagerType )
                        {
                            case ManagerTypeEnum.MT_Ration:
                                {
                                    // The bar is set to eight steps: one at the start, one per
                                    // link table, and one per manual-level table.
                                    InitialProgressBar( 8 );
                                    ProgressBarStep();
                                    // These tables carry 定额库ID directly, so each is cleared with
                                    // one statement per table.
                                    string[] strTable = new string[] { "Z_标准定额表", "R_定额材料表", "R_定额机械表", "R_定额仪器仪表表" ,
                                        "R_X定额材料表"};
                                    for ( int i = 0 ; i < strTable.Length ; ++i )
                                    {
                                        LabelTip = "正在删除" + strTable[ i ] + "......";
                                        cmd.CommandText = string.Format( "Delete From {0} Where 定额库ID={1}" , strTable[ i ] , nLibID );
                                        cmd.ExecuteNonQuery();
                                        ProgressBarStep();
                                    }
                                    LabelTip = "正在删除定额手册节表......";
                                    // The manual hierarchy is deleted from the child level up.
                                    // Sections are found through chapters and manuals, so they
                                    // must go before those rows, and chapters before the manual
                                    // names they reference.
                                    cmd.CommandText = string.Format( "Delete From T_定额手册节表 Where 章ID In (Select IID From T_定额手册章表 Where 手册ID In (Select IID From T_定额手册名表 Where 定额库ID={0}))" , nLibID );
                                    cmd.ExecuteNonQuery();
                                    ProgressBarStep();

                                    LabelTip = "正在删除定额手册章表......";
                                    cmd.CommandText = string.Format( "Delete From T_定额手册章表 Where 手册ID In (Select IID From T_定额手册名表 Where 定额库ID={0})" , nLibID );
                                    cmd.ExecuteNonQuery();
                                    ProgressBarStep();

                                    LabelTip = "正在删除定额手册名表......";
                                    cmd.CommandText = string.Format( "Delete From T_定额手册名表 Where 定额库ID={0}" , nLibID );
                                    cmd.ExecuteNonQuery();
                                    ProgressBarStep();
                                }
                                break;
                            // Material subcategories are stored per library and are removed along
                            // with it.
                            case ManagerTypeEnum.MT_Material: {
                                cmd.CommandText = string.Format( "Delete From T_材料小类表 Where 材料库ID={0}", nLibID );
                                cmd.ExecuteNonQuery();
                            }
                                break;
                            // Devices also own per-library category rows and sub-item rows.
                            case ManagerTypeEnum.MT_Device: {
                                cmd.CommandText = string.Format("Delete From T_设备类别表 Where 设备库ID={0}", nLibID);
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = string.Format("Delete From Z_标准设备下级表 Where 设备库ID={0}", nLibID);
                                cmd.ExecuteNonQuery();
                            }
                                break;
                        }

                        // For every non-ration type the item table name follows the type name. For
                        // example 材料 with library 7 gives "Delete From Z_标准材料表 Where 材料库ID=7".
                        if ( m_eManagerType != ManagerTypeEnum.MT_Ration )
                        {
                            cmd.CommandText = string.Format( "Delete From Z_标准{0}表 Where {0}库ID={1}" , CurrentName , nLibID );
                            cmd.ExecuteNonQuery();
                        }

                        // Marking the row deleted lets the shared generator send the matching
                        // Delete for M_…库名表 inside the same transaction.
                        dr.Delete();

                        CreateOleDbCommandGenerator();
                        m_cmd.Execute( h.OleDbTransaction , false );
                        h.UseCommit = true;
                    }
                    m_dtName.AcceptChanges();
                    // The cached category tables still hold rows of the deleted library, so they
                    // are cleared after the commit.
                    switch ( m_eManagerType )
                    {
                        case ManagerTypeEnum.MT_Device:
                            CommonTable.Clear设备类别表();
                            break;
                        case ManagerTypeEnum.MT_Material:
                            CommonTable.Clear材料小类表();
                            break;
                    }
                }
                catch ( Exception ex )
                {
                    // Restores the deleted row in the grid when any statement failed.
                    m_dtName.RejectChanges();
                    ExceptionMessageBox( 2004 , ex );
                }
                finally
                {
                    EndUseLabelTipAndProgressBar();
                }
                return;
            }

            if ( e.Item == toolStripButton附加复制 )
            {//附加复制
                if ( !LibManagerTool.CheckManagePassword() )
                    return;
                try
                {
                    // For rations this button attaches a data file instead of copying from another
                    // library, so the code below is for the other types only.
                    if ( m_eManagerType == ManagerTypeEnum.MT_Ration )
                    {
                        AddCopySelRation();
                        return;
                    }

                    int nCurrentID = ( int )gridView1.GetDataRow( gridView1.FocusedRowHandle )[ "IID" ];
                    using ( AddCopySelForm frm = new AddCopySelForm() )
                    {
                        // The dialog lists the libraries in m_dtName other than the current one.
                        // The chosen library's IID is returned in N_ID.
                        frm.Initial( m_dtName , nCurrentID );
                        if ( frm.ShowDialog( this ) == DialogResult.OK )
                        {
                            int nSelID = frm.N_ID;
                            // Both names follow the type name, for example "Z_标准机械表" and "机械库ID".
                            string strTableName = "Z_标准" + CurrentName + "表";
                            string strLibIDField = CurrentName + "库ID";
                            LabelTip = "附加复制开始......";
                            using ( DbHelperTransHelper h = new DbHelperTransHelper( FeeQuery.DBHelper ) )
                            {
                                DbCommand cmd = h.DbHelper.GetCommand( "" );
                                // In this branch the source library's data wins. Current items
                                // whose 编码 also exists in the source are deleted first, and then
                                // the whole source library is copied in.
                                if ( !frm.B_相同编码时以原库中数据为准 )
                                {//将当前库中与选择的库有相同编码的录入项先删除
                                    cmd.CommandText = string.Format( "Delete From {0} Where {1}={2} And 编码 In (Select 编码 From {0} Where {1}={3})" , strTableName , strLibIDField , nCurrentID , nSelID );
                                    cmd.ExecuteNonQuery();
                                    if ( m_eManagerType == ManagerTypeEnum.MT_Device )
                                    {
                                        // Deleting main devices can leave sub-items whose 主设备编码 no
                                        // longer matches any device of this library. Those
                                        // sub-items are removed before the copy brings in the
                                        // source's sub-items.
                                        cmd.CommandText = string.Format( "Delete From Z_标准设备下级表 Where 设备库ID={0} And 主设备编码 Not In (Select 编码 From Z_标准设备表 Where 设备库ID={0})" , nCurrentID );
                                        cmd.ExecuteNonQuery();
                                    }
                                    // A null list tells CopyLib that this is an attach copy, so
                                    // CopyMaterial and CopyDevice merge subcategories with the
                                    // same name.
                                    CopyLib( h , null , nSelID , nCurrentID );
                                }
                                else
                                {//当有相同编码的录入项时以当前库中数据为准
                                    // In this branch the current library's data wins, and only
                                    // source items with codes not yet present are added.
                                    Copy不相同编码的Lib( h , nSelID , nCurrentID );
                                }
                                h.UseCommit = true;
                            }
                            // The cached item table for the current library is out of date after
                            // the copy, so it is dropped. GetViewEnum is used here, which throws
                            // for rations, but rations never reach this line.
                            CommonTable.ClearLibDataTable( GetViewEnum() , nCurrentID );
                            labelTip.ForeColor = Color.Blue;
                            LabelTip = "附加复制成功。";
                            MessageBox( "附加复制成功!" );
                        }
                    }
                }
                catch ( Exception ex )
                {
                    ExceptionMessageBox( 2005 , ex );
                }
                finally
                {
                    EndUseLabelTipAndProgressBar();
                }
                return;
            }

            if ( e.Item == toolStripButton导出 )
            {//导出
                if ( !LibManagerTool.CheckManagePassword() )
                    return;
                using ( SaveFileDialog fg = new SaveFileDialog() )
                {
                    fg.AddExtension = true;
                    fg.OverwritePrompt = true;
                    // Rations export to a .RAT data file, and every other type to an Excel sheet.
                    if ( m_eManagerType == ManagerTypeEnum.MT_Ration )
                    {
                        fg.DefaultExt = "RAT";
                        fg.Filter = "定额库数据文件 文件(*.RAT)|*.RAT";
                        fg.Title = "导出定额库数据文件";
                    }
                    else
                    {
                        fg.DefaultExt = "xls";
                        fg.Filter = "Excel 文件(*.XLS)|*.XLS";
                        fg.Title = "导出Excel";
                    }
                    if ( fg.ShowDialog() != DialogResult.OK )
                        return;

                    // GetExportDataTable fills this list with library-ID and category-ID columns
                    // that are not written to the sheet.
                    List<string> ignoreColumns = new List<string>();
                    int nLibID = ( int )gridView1.GetDataRow( gridView1.FocusedRowHandle )[ "IID" ];
                    // The ration export writes its own file and message, then returns before the
                    // grid export.
                    if ( m_eManagerType == ManagerTypeEnum.MT_Ration )
                    {
                        ExportRationFile( fg.FileName , nLibID );
                        return;
                    }

                    // GetExportDataTable selects the focused library's items. For materials and
                    // devices it also adds the category names as leading columns.
                    using ( DataTable dt = GetExportDataTable( ignoreColumns , nLibID ) )
                    {
                        using ( GridControl gridControl = new GridControl() )
                        {
                            GridView gridView = new GridView();
                            gridControl.ViewCollection.Add( gridView );
                            gridControl.MainView = gridView;
                            gridView.GridControl = gridControl;
                            gridView.OptionsView.ShowGroupPanel = false;
                            gridView.OptionsView.ColumnAutoWidth = false;
                            gridView.OptionsPrint.AutoWidth = false;

                            // Bool columns are shown with this two-item radio group, the true and
                            // false items both with empty captions, and not as check boxes.
                            RepositoryItemRadioGroup ig = new RepositoryItemRadioGroup();
                            ig.Items.Add( new RadioGroupItem( true , "" ) );
                            ig.Items.Add( new RadioGroupItem( false , "" ) );
                            gridControl.RepositoryItems.Add( ig );

                            // Each kept column gets a visible index in source order. Columns whose
                            // name contains 名称 start at width 150 before BestFitColumns runs.
                            int i = 0;
                            List<GridColumn> changeList = new List<GridColumn>();
                            foreach ( DataColumn dc in dt.Columns )
                            {
                                if ( !ignoreColumns.Contains( dc.ColumnName ) )
                                {
                                    GridColumn column = new GridColumn();
                                    column.FieldName = dc.ColumnName;
                                    column.Caption = dc.ColumnName;
                                    column.Visible = true;
                                    column.VisibleIndex = i++;
                                    if ( dc.ColumnName.Contains( "名称" ) )
                                        column.Width = 150;
                                    changeList.Add( column );
                                    if ( dc.DataType == typeof( bool ) )
                                        column.ColumnEdit = ig;
                                }
                            }
                            gridView.Columns.AddRange( changeList.ToArray() );

                            // The temporary grid is placed on the form over the library grid,
                            // receives the data, and is measured and exported before being removed
                            // again.
                            gridControl.Location = gridControl1.Location;
                            gridControl.Size = gridControl1.Size;
                            this.Controls.Add( gridControl );
                            gridControl.DataSource = dt;
                            gridControl.BringToFront();

                            // Column widths are fitted on at most the first 100 rows, then the
                            // view is exported as .xls to the chosen file.
                            gridView.BestFitMaxRowCount = 100;
                            gridView.BestFitColumns();
                            gridView.ExportToXls( fg.FileName );

                            this.Controls.Remove( gridControl );
                        }
                    }
                    // Non-ration exports end with LibManagerTool.ExportOKPrompt, which is given
                    // the file name and this form.
                    if ( m_eManagerType == ManagerTypeEnum.MT_Ration )
                        MessageBox( "成功导出到:" + fg.FileName );
                    else
                        LibManagerTool.ExportOKPrompt( fg.FileName , this );
                }
                return;
            }

            if ( e.Item == toolStripButton导入 )
            {//导入EXCEL
                if ( !LibManagerTool.CheckManagePassword() )
                    return;
                List<string> ignoreColumns;
                // Rations import a whole library from a .RAT file. Other types import items from
                // an Excel sheet into the focused library.
                if ( m_eManagerType == ManagerTypeEnum.MT_Ration )
                {
                    using ( OpenFileDialog fg = new OpenFileDialog() )
                    {
                        fg.DefaultExt = "RAT";
                        fg.Filter = "定额库数据文件(*.RAT)|*.RAT";
                        fg.Title = "选择导入的定额库数据文件";
                        if ( fg.ShowDialog( this ) != DialogResult.OK )
                            return;

                        ImportRationFile( fg.FileName );
                    }
                    return;
                }
                #region EXCEL
                ignoreColumns = new List<string>();
                // Library ID -1 is used only to get the export column layout. After the ignored
                // columns are removed, it tells the parameter form which columns an import sheet
                // should have.
                using ( DataTable dt = GetExportDataTable( ignoreColumns , -1 ) )
                {
                    foreach ( string str in ignoreColumns )
                        dt.Columns.Remove( str );
                    using ( ImportExcelParameterForm fg = new ImportExcelParameterForm( dt ) )
                    {
                        if ( fg.ShowDialog( this ) != DialogResult.OK )
                            return;
                        try
                        {
                            using ( OleDbHelper helper = new OleDbHelper( fg.Connection ) )
                            {
                                helper.NeedDispose = true;
                                // The whole chosen sheet is read through the connection built by
                                // the parameter form. SkipSameNO decides whether rows whose 编码
                                // already exists are skipped or overwrite the existing item.
                                using ( DataTable dtFromExcel = helper.GetDataTable( "Select * From [" + fg.SheetName + "]" ) )
                                {
                                    Import( dtFromExcel , fg.SkipSameNO );
                                }
                            }
                            MessageBox( "成功导入!" );
                        }
                        catch ( Exception ex )
                        {
                            ExceptionMessageBox( 2007 , ex );
                        }
                        finally
                        {
                            // Import shows the label and progress bar, so they are reset here
                            // whether it succeeded or threw.
                            EndUseLabelTipAndProgressBar();
                        }
                    }
                }
                #endregion
                return;
            }

            if ( e.Item == toolStripButton浏览 || e.Item == toolStripButton编辑浏览 )
            {//编辑浏览
                using ( new WaitCursor( this ) )
                {
                    DataRow dr = gridView1.GetDataRow( gridView1.FocusedRowHandle );
                    if ( dr == null )
                        return;

                    LabelTip = "正在加载库....";

                    // 编辑浏览 always opens in edit mode. 浏览 opens read-only unless both Shift and
                    // Ctrl are held when it is clicked, and edit mode in either case needs the
                    // management password.
                    bool bCanEdit = e.Item == toolStripButton编辑浏览;
                    if ( !bCanEdit )
                        bCanEdit = ( Control.ModifierKeys & ( Keys.Shift | Keys.Control ) ) == ( Keys.Shift | Keys.Control );
                    if ( bCanEdit )
                        if ( !LibManagerTool.CheckManagePassword() )
                            return;

                    try
                    {
                        // The library's IID and name are passed to the editor, which is shown
                        // modally and disposed when it closes.
                        using ( LibEditForm frm = new LibEditForm( m_eManagerType , bCanEdit , ( int )dr[ "IID" ] , ( string )dr[ "名称" ] ) )
                        {
                            frm.ShowDialog( this );
                        }
                    }
                    catch ( Exception ex )
                    {
                        ExceptionMessageBox( 2106 , ex );
                    }
                    finally
                    {
                        EndUseLabelTipAndProgressBar();
                    }
                }
                return;
            }
            if ( e.Item == toolStripButton清除关联 )
            {
                if ( !LibManagerTool.CheckManagePassword() )
                    return;
                DataRow dr = gridView1.GetDataRow( gridView1.FocusedRowHandle );
                if ( dr == null )
                    return;
                using ( RemoveRelationForm frm = new RemoveRelationForm() )
                {
                    // The selected library's IID is handed over through the dialog's Tag.
                    frm.Tag = dr[ "IID" ];
                    frm.ShowDialog( this );
                }
            }
        }

        /// <summary>
        /// 定额附加复制
        /// </summary>
        private void AddCopySelRation()
        {
            DataRow fcDr = gridView1.GetDataRow( gridView1.FocusedRowHandle );
            // Nothing happens when no row is focused.
            if ( fcDr == null )
                return;
            int nIID = Convert.ToInt32( fcDr[ "IID" ] );

            string strFileName;
            using ( OpenFileDialog fg = new OpenFileDialog() )
            {
                fg.DefaultExt = "UAT";
                fg.Filter = "定额库附加导入数据文件(*.UAT)|*.UAT";
                fg.Title = "选择附加导入的定额库数据文件";
                if ( fg.ShowDialog( this ) != DialogResult.OK )
                    return;

                strFileName = fg.FileName;
            }

            // The confirmation shows both the file and the target library name. Only an explicit
            // No cancels.
            if ( MessageBox( "    真的要把文件：" + strFileName + "\r\n中的定额条目附加到库：“" + fcDr[ "名称" ] + "”中吗？" , "提示" , MessageBoxButtons.YesNo , MessageBoxIcon.Question ) == DialogResult.No )
                return;
            this.Refresh();
            using ( new WaitCursor( this ) )
            {
                // ShowLabelTip and the form's progress bar are passed so the static AttachImport
                // can report progress on this form.
                AttachImport( strFileName , FeeQuery.DBHelper , nIID , ShowLabelTip , progressBarControl1 );
                MessageBox( "成功附加导入，需要重新启动软件才能正确显示!" );
            }
        }

        /// <summary>
        /// 附加导入
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="nRationID">指定的定额库ID</param>
        /// <param name="h">显示提示</param>
        /// <param name="p">进度条</param>
        internal static void AttachImport( string strFileName , DbHelper dbHelper , int nRationID , LibManagerTool.ImportEventHandler h = null , DevExpress.XtraEditors.ProgressBarControl p = null )
        {
            // Reads a ration data file into a RationDataSet and writes its tables into the library
            // nRationID, all in one transaction on dbHelper. The label and progress callbacks are
            // optional, so a caller without a form can pass null.
            using ( RationDataSet ds = new RationDataSet() )
            {
                using ( DbHelperTransHelper hh = new DbHelperTransHelper( dbHelper ) )
                {
                    // The bar has one step for reading the file plus one per table written below.
                    if ( p != null )
                        InitialProgressBar( p , ds.Tables.Count + 1 );
                    if ( h != null )
                        h( "读取定额数据文件..." );
                    ds.ReadXml( strFileName );
                    if ( p != null )
                        ProgressBarStep( p );
                    SortedList<int , DataTable> listLib = null;
                    foreach ( RationDataSet.M_定额库名表Row row in ds.M_定额库名表 )
                    {
                        // Library-name rows whose 创建人ID is 0 take the target library's ID. Rows
                        // with any other 创建人ID are used as carriers for extra catalogue items, not
                        // as libraries.
                        if ( row.创建人ID == 0 )
                            row.IID = nRationID;
                        else
                        {
                            if ( listLib == null )
                                listLib = new SortedList<int , DataTable>();
                            // 创建人ID selects the target item table: 1 for Z_标准材料表, 2 for Z_标准机械表, 3
                            // for Z_标准仪器仪表表. Any other value is skipped. One DataTable per table
                            // is kept in listLib, keyed by that value.
                            int nManagerType = row.创建人ID;
                            DataTable libDt;
                            if ( !listLib.TryGetValue( nManagerType , out libDt ) )
                            {
                                libDt = new DataTable();
                                switch ( nManagerType )
                                {
                                    case 1:
                                        libDt.TableName = "Z_标准材料表";
                                        break;
                                    case 2:
                                        libDt.TableName = "Z_标准机械表";
                                        break;
                                    case 3:
                                        libDt.TableName = "Z_标准仪器仪表表";
                                        break;
                                    default:
                                        libDt.Dispose();
                                        libDt = null;
                                        break;
                                }
                                if ( libDt == null )
                                    continue;
                                // Loads only the column structure, since Where 1=2 matches no row,
                                // and then sets the library defaults so new rows are complete.
                                hh.DbHelper.GetDataTable( libDt , string.Format( "Select * From {0} Where 1=2" , libDt.TableName ) );
                                RightEditBaseControl.SetLibDataTableDefaultValue( libDt );
                                listLib[ nManagerType ] = libDt;
                            }
                            if ( libDt != null )
                            {
                                DataRow newRow = libDt.NewRow();
                                // The carrier row's 名称 holds the item code. For materials its 索引
                                // goes into 小类ID; SaveAddCopySelLink later reads it as a material
                                // main-category ID.
                                newRow[ "编码" ] = row.名称;
                                if ( nManagerType == 1 )
                                    newRow[ "小类ID" ] = row.索引;
                                // 备注 holds the other columns as "name=value" pairs separated by
                                // "＄$". For example "X=3＄$Y=abc" sets column X to 3 and column Y
                                // to "abc", each converted to the column's type.
                                foreach ( string strCol in row.备注.Split( new string[] { "＄$" } , StringSplitOptions.RemoveEmptyEntries ) )
                                {
                                    string[] strSplit = strCol.Split( new char[] { '=' } , StringSplitOptions.RemoveEmptyEntries );
                                    // A pair without exactly one name and one value after
                                    // splitting on '=' is ignored, so a value that contains '=' is
                                    // dropped.
                                    if ( strSplit.Length == 2 )
                                    {
                                        DataColumn libCol = libDt.Columns[ strSplit[ 0 ].Trim() ];
                                        if ( libCol.DataType == typeof( int ) )
                                            newRow[ libCol ] = Convert.ToInt32( strSplit[ 1 ] );
                                        else if ( libCol.DataType == typeof( decimal ) )
                                            newRow[ libCol ] = Convert.ToDecimal( strSplit[ 1 ] );
                                        else if ( libCol.DataType == typeof( bool ) )
                                            newRow[ libCol ] = Convert.ToBoolean( strSplit[ 1 ] );
                                        else
                                            newRow[ libCol ] = strSplit[ 1 ];
                                    }
                                }
                                libDt.Rows.Add( newRow );
                            }
                        }
                    }
                    if ( listLib != null )
                    {
                        // The extra items are saved before the ration tables. SaveAddCopySelLink
                        // may rewrite codes in the R_定额…表 tables of the dataset, and those tables
                        // are written only in the loop below.
                        foreach ( int key in listLib.Keys )
                            SaveAddCopySelLink( listLib[ key ] , ds , hh );
                    }
                    foreach ( DataTable table in ds.Tables )
                    {
                        if ( h != null )
                            h( "正在读入:" + table.TableName );
                        // The library-name table is not written, because the rations attach to an
                        // existing library. The progress bar still steps for it.
                        if ( table != ds.M_定额库名表 )
                            ExecuteOneRationTable( table , hh.OleDbTransaction );
                        if ( p != null )
                            ProgressBarStep( p );
                    }
                    if ( h != null )
                        h( "完成!" );
                    // Commit is requested only after every table was written. An exception
                    // anywhere leaves UseCommit false.
                    hh.UseCommit = true;
                }
            }
        }

        private void ShowLabelTip( string strMsg )
        {
            // Adapter that lets the static import code update this form's label through a
            // LibManagerTool.ImportEventHandler.
            LabelTip = strMsg;
        }

        /// <summary>
        /// 保存附加导入时的新建人表链接
        /// </summary>
        private static void SaveAddCopySelLink( DataTable dt , RationDataSet ds , DbHelperTransHelper hh )
        {
            // The table name decides the type name used for the library-name table, the …库ID
            // column and the matching R_定额…表 link table.
            bool bIsMaterial = dt.TableName.Contains( "材料" );
            string strName = bIsMaterial ? "材料" : ( dt.TableName.Contains( "机械" ) ? "机械" : "仪器仪表" );
            using ( OleDbCommandGenerator cmd = new OleDbCommandGenerator( dt ) )
            {
                List<int> list = null;
                SortedList<string , int> sl = null;
                foreach ( DataRow dr in dt.Rows )
                {
                    // Looks for an item with the same 名称 in any library of this type.
                    object oo = hh.DbHelper.ExecuteScalar( string.Format( "Select 编码 From {0} Where 名称='{1}'" , dt.TableName , ( ( string )dr[ "名称" ] ).Replace( "'" , "''" ) ) );
                    if ( oo is string )
                    {
                        // When that item exists under another code, the file's ration links that
                        // use the file's code are pointed to the existing code, and the item
                        // itself is not inserted.
                        if ( !oo.Equals( dr[ "编码" ] ) )
                        {
                            using ( DataView dv = new DataView( ds.Tables[ "R_定额" + strName + "表" ] , "编码='" + dr[ "编码" ] + "'" , "" , DataViewRowState.CurrentRows ) )
                            {
                                foreach ( DataRowView drv in dv )
                                    drv[ "编码" ] = oo;
                            }
                        }
                    }
                    else
                    {
                        // The lists below are built once, on the first item that has no match.
                        if ( list == null )
                        {
                            list = new List<int>();
                            // New items are inserted into every library of this type, so all
                            // library IDs are collected.
                            using ( DataTable libDt = hh.DbHelper.GetDataTable( string.Format( "Select IID From M_{0}库名表" , strName ) ) )
                            {
                                foreach ( DataRow libRow in libDt.Rows )
                                    list.Add( ( int )libRow[ "IID" ] );
                            }

                            if ( bIsMaterial )
                            {
                                sl = new SortedList<string , int>();
                                // For each material library and main category, the smallest
                                // subcategory IID is recorded under the key "libraryID-mainID".
                                // For example library 2 and main category 4 with subcategories 17
                                // and 21 give sl["2-4"] = 17.
                                using ( DataTable subDt = hh.DbHelper.GetDataTable( "Select Min(IID) As 小类ID,材料主类ID,材料库ID From T_材料小类表 Group By 材料主类ID,材料库ID" ) )
                                {
                                    foreach ( DataRow subRow in subDt.Rows )
                                        sl[ subRow[ "材料库ID" ] + "-" + subRow[ "材料主类ID" ] ] = Convert.ToInt32( subRow[ "小类ID" ] );
                                }
                            }
                        }

                        // oo captures the main-category ID before the loop, because the loop
                        // overwrites dr["小类ID"] with a per-library subcategory.
                        oo = null;
                        if ( bIsMaterial )
                            oo = dr[ "小类ID" ];

                        foreach ( int nLibID in list )
                        {
                            if ( bIsMaterial )
                            {
                                string strKey = nLibID + "-" + oo;
                                // A library with no subcategory under that main category stops the
                                // whole import. The message names the main category found in
                                // CommonTable.T_材料主类表.
                                if ( !sl.ContainsKey( strKey ) )
                                {
                                    int n = CommonTable.T_材料主类表.DefaultView.Find( oo );
                                    throw new Exception( "进行本导入，需要每一个材料库中的“" + CommonTable.T_材料主类表.DefaultView[ n ][ "类别名称" ] + "”下至少有一个小类别。" );
                                }
                                dr[ "小类ID" ] = sl[ strKey ];
                            }
                            // The same DataRow is sent as an insert once per library, with only
                            // the library ID and, for materials, the subcategory changed between
                            // inserts.
                            dr[ strName + "库ID" ] = nLibID;
                            cmd.Execute( dr , hh.DbHelper.Connection , hh.DbHelper.Transaction , false , false , DataRowState.Added );
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 升级库
        /// </summary>
        /// <returns>库ID</returns>
        public static int ImportVer2011RationDB( LibManagerTool.ImportEventHandler h )
        {
            // Reads the bundled Rat2011.DAT from the software folder and writes each of its tables
            // with the transaction already open on FeeQuery.DBHelper. The caller owns that
            // transaction and must commit it.
            using ( RationDataSet ds = new RationDataSet() )
            {
                h( "读取扩展定额数据,请稍候..." );
                ds.ReadXml( CommonTable.SoftFileFullPath( "Rat2011.DAT" ) );

                foreach ( DataTable dt in ds.Tables )
                {
                    h( "正在升级扩展定额库表:" + dt.TableName + " 升级中,请稍候..." );
                    ExecuteOneRationTable( dt , FeeQuery.DBHelper.Transaction );
                }
                // Returns the IID held by the first library-name row after all tables were
                // written.
                return ds.M_定额库名表[ 0 ].IID;
            }
        }

        private static void ExecuteOneRationTable( DataTable dt , DbTransaction tran )
        {
            // Tables with an IID column have it treated as the auto-increment primary key. The
            // second ForceInsertExecute flag is false for link tables whose name starts with "R_"
            // and for tables without IID.
            using ( OleDbCommandGenerator cmd = new OleDbCommandGenerator( dt ) )
            {
                if ( dt.Columns.Contains( "IID" ) )
                {
                    cmd.AutoIncField = "IID";
                    cmd.SetAutoIncFieldAsPKField();
                    cmd.ForceInsertExecute( tran , !dt.TableName.StartsWith( "R_" ) , false );

                }
                else
                    cmd.ForceInsertExecute( tran , false , false );
            }
        }

        /// <summary>
        /// 导入定额文件
        /// </summary>
        /// <param name="strFileName">文件名</param>
        private void ImportRationFile( string strFileName )
        {
            try
            {
                this.Refresh();
                using ( new WaitCursor( this ) )
                {
                    using ( RationDataSet ds = new RationDataSet() )
                    {
                        using ( DbHelperTransHelper hh = new DbHelperTransHelper( FeeQuery.DBHelper ) )
                        {
                            // One step for reading the file plus one per table written.
                            InitialProgressBar( ds.Tables.Count + 1 );
                            LabelTip = "读取定额数据文件...";
                            ds.ReadXml( strFileName );
                            ProgressBarStep();
                            // Every imported library is cleared of 系统标志, so it shows as a user
                            // library whose rename, delete and edit buttons are enabled.
                            foreach ( RationDataSet.M_定额库名表Row row in ds.M_定额库名表 )
                                row.系统标志 = false;
                            // All tables are written, including the library-name table, so the
                            // import creates a complete new library.
                            foreach ( DataTable table in ds.Tables )
                            {
                                LabelTip = "正在读入:" + table.TableName;
                                ExecuteOneRationTable( table , hh.OleDbTransaction );
                                ProgressBarStep();
                            }
                            LabelTip = "完成!";
                            hh.UseCommit = true;
                        }
                        // The first library-name row of the file is copied into m_dtName column by
                        // column and accepted at once, so it appears in the grid without being
                        // saved a second time.
                        DataRow row1 = m_dtName.NewRow();
                        foreach ( DataColumn dc in m_dtName.Columns )
                            row1[ dc ] = ds.M_定额库名表[ 0 ][ dc.ColumnName ];
                        m_dtName.Rows.Add( row1 );
                        m_dtName.AcceptChanges();
                        MessageBox( "成功导入!" );
                    }
                }
            }
            finally
            {
                EndUseLabelTipAndProgressBar();
            }
        }

        /// <summary>
        /// 导出定额文件
        /// </summary>
        /// <param name="strFileName">导出文件名</param>
        /// <param name="n库ID">需要导出的库ID</param>
        private void ExportRationFile( string strFileName , int n库ID )
        {
            try
            {
                this.Refresh();
                using ( RationDataSet ds = new RationDataSet() )
                {
                    // One step per table read plus one for writing the file.
                    InitialProgressBar( ds.Tables.Count + 1 );
                    foreach ( DataTable dt in ds.Tables )
                    {
                        ProgressBarStep();
                        LabelTip = "正在读取:" + dt.TableName;
                        // Tables that carry 定额库ID are filtered on it directly. The name table is
                        // filtered by its IID, and the chapter and section tables through their
                        // manual and chapter parents. Any other table stays empty.
                        if ( dt.Columns.Contains( "定额库ID" ) )
                            FeeQuery.DBHelper.GetDataTable( dt , string.Format( "Select * From {0} Where 定额库ID={1}" , dt.TableName , n库ID ) );
                        else if ( dt == ds.M_定额库名表 )
                            FeeQuery.DBHelper.GetDataTable( dt , string.Format( "Select * From M_定额库名表 Where IID={0}" , n库ID ) );
                        else if ( dt == ds.T_定额手册章表 )
                            FeeQuery.DBHelper.GetDataTable( dt , string.Format( "Select * From T_定额手册章表 Where 手册ID In (Select IID From T_定额手册名表 Where 定额库ID={0})" , n库ID ) );
                        else if ( dt == ds.T_定额手册节表 )
                            FeeQuery.DBHelper.GetDataTable( dt , string.Format( "Select * From T_定额手册节表 Where 章ID In (Select IID From T_定额手册章表 Where 手册ID In (Select IID From T_定额手册名表 Where 定额库ID={0}))" , n库ID ) );
                    }
                    // Every IID column is renumbered -1, -2, -3 … in row order within its table
                    // before writing.
                    foreach ( DataTable dt in ds.Tables )
                    {
                        if ( dt.Columns.Contains( "IID" ) )
                        {
                            int n = -1;
                            foreach ( DataRow dr in dt.Rows )
                                dr[ "IID" ] = n--;
                        }
                    }

                    LabelTip = "输出到文件:";
                    // The filled dataset is written to the chosen file as XML.
                    ds.WriteXml( strFileName );
                    ProgressBarStep();
                    LabelTip = "完成!";
                    MessageBox( "成功导出到:" + strFileName );
                }
            }
            finally
            {
                EndUseLabelTipAndProgressBar();
            }
        }

        /// <summary>
        /// Unlike CurrentViewEnum, this throws for rations and work-loading lists. Callers use it
        /// only on the machine, device, material and apparatus paths.
        /// </summary>
        private ViewEnum GetViewEnum()
        {
            switch ( m_eManagerType )
            {
                case ManagerTypeEnum.MT_Machine:
                    return ViewEnum.E_Machine;
                case ManagerTypeEnum.MT_Device:
                    return ViewEnum.E_Device;
                case ManagerTypeEnum.MT_Material:
                    return ViewEnum.E_Material;
                case ManagerTypeEnum.MT_Apparatus:
                    return ViewEnum.E_Apparatus;
                default:
                    throw new Exception( "没有!" );
            }
        }

        /// <summary>
        /// 导入指定的数据(机械、材料、仪器仪表、设备)
        /// </summary>
        /// <param name="dtSrc">导入的数据</param>
        /// <param name="bSkipSame编码">跳过相同编码吗？</param>
        private void Import( DataTable dtSrc , bool bSkipSame编码 )
        {
            // Writes the Excel rows into the focused library's item table. A row whose 编码 exists
            // updates that item or is skipped, and a new 编码 inserts a new item. Each row is saved
            // at once inside one shared transaction.
            if ( dtSrc.Rows.Count == 0 )
            {
                MessageBox( "没有数据可导入!" );
                return;
            }
            this.Refresh();
            using ( new WaitCursor( this ) )
            {
                int nLibID = ( int )( gridView1.GetDataRow( gridView1.FocusedRowHandle )[ "IID" ] );
                string strName = CurrentName;
                // Starts from the cached item table for this library. The table name is set to the
                // database table so the generator writes to it.
                DataTable destDt = CommonTable.GetLibDataTable( CurrentViewEnum , nLibID );
                destDt.TableName = "Z_标准" + strName + "表";

                using ( DbHelperTransHelper hh = new DbHelperTransHelper( FeeQuery.DBHelper ) )
                {
                    try
                    {
                        DataView dtThisView = destDt.DefaultView;
                        RightEditBaseControl.SetLibDataTableDefaultValue( destDt );
                        // New rows default to the focused library, so the library column never has
                        // to come from the sheet.
                        destDt.Columns[ strName + "库ID" ].DefaultValue = nLibID;

                        InitialProgressBar( dtSrc.Rows.Count );
                        using ( OleDbCommandGenerator destCmd = new OleDbCommandGenerator( destDt ) )
                        {
                            // The key for writing is library ID plus 编码, so an existing item is
                            // matched by code within this library.
                            destCmd.AddPKFields( new string[] { strName + "库ID" , "编码" } );
                            // Columns in this list are not copied as plain values. 编码 is set when
                            // the row is created, and the category name columns are turned into
                            // IDs by SetImportMaterialType or SetImportDeviceType.
                            List<string> list = new List<string>();
                            list.Add( "编码" );
                            if ( m_eManagerType == ManagerTypeEnum.MT_Material )
                            {
                                list.Add( "材料主类" );
                                list.Add( "材料小类" );
                                destCmd.AddIgnoreFields( new string[] { "材料主类ID" } );
                            }
                            else if ( m_eManagerType == ManagerTypeEnum.MT_Device )
                                list.Add( "设备类别" );

                            foreach ( DataRow srcDr in dtSrc.Rows )
                            {
                                ProgressBarStep();

                                // Rows with an empty 编码 after trimming are skipped without notice.
                                string str编码 = srcDr[ "编码" ].ToString().Trim();
                                if ( str编码.Length == 0 )
                                    continue;
                                // Looks the code up in the cached table's default view. -1 means
                                // the code is new to this library.
                                int n = dtThisView.Find( str编码 );
                                DataRow thisDr;
                                if ( n != -1 )
                                {
                                    if ( bSkipSame编码 )
                                        continue;
                                    thisDr = dtThisView[ n ].Row;
                                }
                                else
                                {
                                    thisDr = destDt.NewRow();
                                    thisDr[ "编码" ] = str编码;
                                }
                                // A row whose category cannot be resolved is skipped. An existing
                                // row may still have been changed in memory by then.
                                if ( m_eManagerType == ManagerTypeEnum.MT_Material )
                                {
                                    if ( !SetImportMaterialType( hh , srcDr , thisDr , nLibID ) )
                                        continue;
                                }
                                else if ( m_eManagerType == ManagerTypeEnum.MT_Device )
                                {
                                    if ( !SetImportDeviceType( hh , srcDr , thisDr , nLibID ) )
                                        continue;
                                }

                                foreach ( DataColumn col in dtSrc.Columns )
                                {
                                    if ( !list.Contains( col.ColumnName ) )
                                    {
                                        // DBNull cells are skipped, so an empty cell keeps the
                                        // existing value or the new row's default. Other values
                                        // are converted to the target column's type, for example
                                        // "12" into an int column becomes 12.
                                        object o = srcDr[ col ];
                                        if ( o != DBNull.Value )
                                        {
                                            DataColumn thisCol = destDt.Columns[ col.ColumnName ];

                                            if ( thisCol.DataType == typeof( string ) )
                                                thisDr[ thisCol ] = o.ToString().Trim();
                                            else if ( thisCol.DataType == typeof( int ) )
                                                thisDr[ thisCol ] = Convert.ToInt32( o );
                                            else if ( thisCol.DataType == typeof( decimal ) )
                                                thisDr[ thisCol ] = Convert.ToDecimal( o );
                                            else if ( thisCol.DataType == typeof( bool ) )
                                                thisDr[ thisCol ] = Convert.ToBoolean( o );
                                            else
                                                thisDr[ thisCol ] = o;
                                        }
                                    }
                                }
                                if ( n == -1 )
                                    destDt.Rows.Add( thisDr );
                                // Every row is written as it is processed, so a later failure
                                // rolls back through the transaction and the catch block below.
                                destCmd.Execute( thisDr , hh.DbHelper.Connection , hh.OleDbTransaction , false , false );
                            }
                        }
                    }
                    catch ( Exception ex )
                    {
                        // Undoes the in-memory changes to the item table and to the shared
                        // category tables before the exception is rethrown, so the caches match
                        // the rolled-back database.
                        destDt.RejectChanges();
                        if ( m_eManagerType == ManagerTypeEnum.MT_Device )
                            CommonTable.T_设备类别表.RejectChanges();
                        else if ( m_eManagerType == ManagerTypeEnum.MT_Material )
                        {
                            CommonTable.T_材料子类表.RejectChanges();
                            CommonTable.T_材料主类表.RejectChanges();
                        }
                        throw ex;
                    }
                    hh.UseCommit = true;
                    // The cached item table is dropped after the commit. The category tables are
                    // accepted afterwards, so new categories stay in the shared cache.
                    CommonTable.ClearLibDataTable( GetViewEnum() , nLibID );
                }
                if ( m_eManagerType == ManagerTypeEnum.MT_Device )
                    CommonTable.T_设备类别表.AcceptChanges();
                else if ( m_eManagerType == ManagerTypeEnum.MT_Material )
                {
                    CommonTable.T_材料子类表.AcceptChanges();
                    CommonTable.T_材料主类表.AcceptChanges();
                }
                destDt.AcceptChanges();
            }
        }

        /// <summary>
        /// 设置设备的设备类别
        /// </summary>
        /// <param name="drSrc">需要验证的行</param>
        /// <param name="drThis">改变后的新行</param>
        /// <param name="n库ID">库ID</param>
        /// <returns>true表示良好</returns>
        private bool SetImportDeviceType( LANBERIO.DbHelperTransHelper hh , DataRow drSrc , DataRow drThis , int n库ID )
        {
            try
            {
                // An empty category name rejects the row.
                string str类别 = drSrc[ "设备类别" ].ToString().Trim();
                if ( str类别.Length == 0 )
                    return false;
                // Categories are matched by name within this library only, with single quotes
                // doubled for the filter expression.
                DataRow[] rows = CommonTable.T_设备类别表.Select( "类别名称='" + str类别.Replace( "'" , "''" ) + "' And 设备库ID=" + n库ID );
                DataRow row;
                if ( rows.Length == 0 )
                {
                    // A missing category is added to the shared CommonTable.T_设备类别表 and inserted
                    // at once within the import transaction. The row's IID is then read as the new
                    // category's key.
                    row = CommonTable.T_设备类别表.NewRow();
                    row[ "类别名称" ] = str类别;
                    row[ "设备库ID" ] = n库ID;
                    CommonTable.T_设备类别表.Rows.Add( row );
                    using ( OleDbCommandGenerator dtCmd = new OleDbCommandGenerator( CommonTable.T_设备类别表 ) )
                    {
                        dtCmd.AutoIncField = "IID";
                        dtCmd.SetAutoIncFieldAsPKField();
                        dtCmd.Execute( row , hh.DbHelper.Connection , hh.OleDbTransaction , true , false );
                    }
                }
                else
                    row = rows[ 0 ];
                // Any exception in these steps returns false, and the import skips that row
                // instead of failing.
                drThis[ "类别ID" ] = row[ "IID" ];
            }
            catch ( Exception )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 设置材料的类别ID
        /// </summary>
        /// <param name="hh">Helper</param>
        /// <param name="drSrc">需要验证的行</param>
        /// <param name="drThis">改变后的新行</param>
        /// <param name="n库ID">库ID</param>
        /// <returns>true:成功 false:失败</returns>
        private bool SetImportMaterialType( LANBERIO.DbHelperTransHelper hh , DataRow drSrc , DataRow drThis , int n库ID )
        {
            try
            {
                // The main category must already exist and is matched by name alone. An unknown or
                // empty main category rejects the row.
                string str大类 = drSrc[ "材料主类" ].ToString().Trim();
                if ( str大类.Length == 0 )
                    return false;
                DataRow[] rows = CommonTable.T_材料主类表.Select( "类别名称='" + str大类.Replace( "'" , "''" ) + "'" );
                if ( rows.Length == 0 )
                    return false;
                int nSuperID = ( int )( rows[ 0 ][ "IID" ] );

                string str小类 = drSrc[ "材料小类" ].ToString().Trim();
                if ( str小类.Length == 0 )
                    return false;
                // Subcategories are matched by name, main category and library. A missing one is
                // created, so a new subcategory name in the sheet adds a category.
                rows = CommonTable.T_材料子类表.Select( "类别名称='" + str小类.Replace( "'" , "''" ) + "' And 材料主类ID=" + nSuperID + " And 材料库ID=" + n库ID );
                DataRow row;
                if ( rows.Length == 0 )
                {
                    row = CommonTable.T_材料子类表.NewRow();
                    row[ "类别名称" ] = str小类;
                    row[ "材料主类ID" ] = nSuperID;
                    row[ "材料库ID" ] = n库ID;
                    CommonTable.T_材料子类表.Rows.Add( row );
                    using ( OleDbCommandGenerator dtCmd = new OleDbCommandGenerator( CommonTable.T_材料子类表 ) )
                    {
                        dtCmd.AutoIncField = "IID";
                        dtCmd.SetAutoIncFieldAsPKField();
                        dtCmd.Execute( row , hh.DbHelper.Connection , hh.OleDbTransaction , true , false );
                    }
                }
                else
                    row = rows[ 0 ];

                // The item is linked only through 小类ID. The main category follows from the
                // subcategory row.
                drThis[ "小类ID" ] = row[ "IID" ];
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获得导出数据表
        /// </summary>
        private DataTable GetExportDataTable( List<string> listIgnoreColumns , int n库ID )
        {
            // Builds the item query for the library and records which columns are hidden from the
            // sheet. Machines and apparatus list the item table alone. Materials and devices
            // prefix their category names and hide their ID columns.
            string str;
            switch ( m_eManagerType )
            {
                case ManagerTypeEnum.MT_Machine:
                    str = string.Format( "Select * From Z_标准机械表 Where 机械库ID={0}" , n库ID );
                    listIgnoreColumns.Add( "机械库ID" );
                    break;
                case ManagerTypeEnum.MT_Apparatus:
                    str = string.Format( "Select * From Z_标准仪器仪表表 Where 仪器仪表库ID={0}" , n库ID );
                    listIgnoreColumns.Add( "仪器仪表库ID" );
                    break;
                case ManagerTypeEnum.MT_Material:
                    listIgnoreColumns.Add( "材料库ID" );
                    listIgnoreColumns.Add( "小类ID" );
                    // Materials are joined to their subcategory and main category and sorted by
                    // the main category's 排序, then by 编码.
                    str = string.Format( "Select A.类别名称 As 材料主类,B.类别名称 As 材料小类,C.* From (T_材料主类表 As A Inner Join T_材料小类表 As B On A.IID=B.材料主类ID) Inner Join Z_标准材料表 As C On B.IID=C.小类ID Where C.材料库ID={0} Order By A.排序,C.编码" , n库ID );
                    break;
                case ManagerTypeEnum.MT_Device:
                    listIgnoreColumns.Add( "设备库ID" );
                    listIgnoreColumns.Add( "类别ID" );
                    str = string.Format( "Select A.类别名称 As 设备类别,B.* From T_设备类别表 As A Inner Join Z_标准设备表 As B On A.IID=B.类别ID Where A.设备库ID={0}" , n库ID );
                    break;
                default:
                    // Rations and work-loading lists get no query here. Rations use
                    // ExportRationFile instead.
                    str = null;
                    break;
            }

            return FeeQuery.DBHelper.GetDataTable( str );
        }

        /// <summary>
        /// 复制不相同编码项
        /// </summary>
        /// <param name="nSrcID">源库ID</param>
        /// <param name="nDesID">目标库ID</param>
        private void Copy不相同编码的Lib( LANBERIO.DbHelperTransHelper hh , int nSrcID , int nDesID )
        {
            // Adds to the target library only the source items whose 编码 it does not already have.
            // The statements copy the source library into B_Temp, delete the codes already present
            // in the target, and insert what is left with the target library ID.
            List<string> list = new List<string>();
            switch ( m_eManagerType )
            {
                case ManagerTypeEnum.MT_Machine:
                    list.Add( string.Format( "Select * Into B_Temp From Z_标准机械表 Where 机械库ID={0}" , nSrcID ) );
                    // After this delete B_Temp holds only the source items with codes new to the
                    // target.
                    list.Add( string.Format( "Delete From B_temp Where 编码 In (Select 编码 From Z_标准机械表 Where 机械库ID={0})" , nDesID ) );
                    list.Add( string.Format(
                        CreateCopySQLString( "Z_标准机械表" , null , "机械库ID" ,
                        hh.DbHelper , "B_Temp" ) , nDesID , nSrcID ) );
                    break;
                case ManagerTypeEnum.MT_Apparatus:
                    list.Add( string.Format( "Select * Into B_Temp From Z_标准仪器仪表表 Where 仪器仪表库ID={0}" , nSrcID ) );
                    list.Add( string.Format( "Delete From B_temp Where 编码 In (Select 编码 From Z_标准仪器仪表表 Where 仪器仪表库ID={0})" , nDesID ) );
                    list.Add( string.Format(
                        CreateCopySQLString( "Z_标准仪器仪表表" , null , "仪器仪表库ID" ,
                         hh.DbHelper , "B_Temp" ) , nDesID , nSrcID ) );
                    break;
                case ManagerTypeEnum.MT_Material:
                    list.Add( string.Format( "Select * Into B_Temp From Z_标准材料表 Where 材料库ID={0}" , nSrcID ) );
                    list.Add( string.Format( "Delete From B_temp Where 编码 In (Select 编码 From Z_标准材料表 Where 材料库ID={0})" , nDesID ) );
                    list.Add( string.Format(
                            CreateCopySQLString( "Z_标准材料表" , null , "材料库ID" ,
                             hh.DbHelper , "B_Temp" ) , nDesID , nSrcID ) );
                    break;
                case ManagerTypeEnum.MT_Device:
                    list.Add( string.Format( "Select * Into B_Temp From Z_标准设备表 Where 设备库ID={0}" , nSrcID ) );
                    list.Add( string.Format( "Delete From B_temp Where 编码 In (Select 编码 From Z_标准设备表 Where 设备库ID={0})" , nDesID ) );
                    list.Add( string.Format(
                        CreateCopySQLString( "Z_标准设备表" , null , "设备库ID" ,
                         hh.DbHelper , "B_Temp" ) , nDesID , nSrcID ) );
                    // Sub-items are copied from the source library, but only for main devices that
                    // were copied into B_Temp. The generated " Order By IID" suffix is cut off so
                    // the extra filter can go into the Where clause, and then it is added back.
                    string str = CreateCopySQLString( "Z_标准设备下级表" , "IID" , "设备库ID" ,
                            hh.DbHelper );
                    str = str.Substring( 0 , str.Length - " Order By IID".Length );
                    list.Add( string.Format( str + " And 主设备编码 In (Select 编码 From B_Temp) Order By IID" , nDesID , nSrcID ) );
                    break;
            }

            if ( list.Count > 0 )
            {
                using ( DbCommand cmd = hh.DbHelper.GetCommand( "" ) )
                {
                    // Each statement may run for up to 90 seconds.
                    cmd.CommandTimeout = 90;
                    foreach ( string strCmd in list )
                    {
                        cmd.CommandText = strCmd;
                        cmd.ExecuteNonQuery();
                    }
                }
                // The copied items still point at the source library's categories. For each
                // category used in B_Temp, a same-named category in the target is reused, or else
                // a copy is created for the target.
                switch ( m_eManagerType )
                {
                    case ManagerTypeEnum.MT_Device:
                        {
                            using ( DataTable dtSrc = hh.DbHelper.GetDataTable( "Select * From T_设备类别表 Where IID In (Select 类别ID From B_Temp Group By 类别ID)" ) )
                            {
                                using ( DataTable dt = hh.DbHelper.GetDataTable( "Select * From T_设备类别表 Where 设备库ID=" + nDesID ) )
                                {
                                    dt.DefaultView.Sort = "类别名称";
                                    using ( OleDbCommandGenerator g = new OleDbCommandGenerator( dtSrc , "T_设备类别表" ) )
                                    {
                                        g.AutoIncField = "IID";
                                        g.SetAutoIncFieldAsPKField();
                                        foreach ( DataRow dr in dtSrc.Rows )
                                        {
                                            int n = dt.DefaultView.Find( dr[ "类别名称" ] );
                                            // oo keeps the source category ID, because Execute
                                            // overwrites dr["IID"] with the new category's key.
                                            // Example: source category 12 copied as 40 turns
                                            // target items with 类别ID 12 into 40.
                                            object oo = dr[ "IID" ];
                                            if ( n == -1 )
                                            {
                                                dr[ "设备库ID" ] = nDesID;
                                                g.Execute( dr , hh.DbHelper.Connection , hh.OleDbTransaction , true , false , DataRowState.Added );
                                                hh.DbHelper.ExecuteNonQuery( string.Format( "Update Z_标准设备表 Set 类别ID ={0} Where 类别ID ={1} And 设备库ID={2}" , dr[ "IID" ] , oo , nDesID ) );
                                            }
                                            else
                                                hh.DbHelper.ExecuteNonQuery( string.Format( "Update Z_标准设备表 Set 类别ID ={0} Where 类别ID ={1} And 设备库ID={2}" , dt.DefaultView[ n ][ "IID" ] , oo , nDesID ) );
                                        }
                                    }
                                }
                            }
                            // The category cache is cleared because rows were added to T_设备类别表.
                            CommonTable.Clear设备类别表();
                        }
                        break;
                    case ManagerTypeEnum.MT_Material:
                        {

                            using ( DataTable dtSrc = hh.DbHelper.GetDataTable( "Select * From T_材料小类表 Where IID In (Select 小类ID From B_Temp Group By 小类ID)" ) )
                            {
                                using ( DataTable dt = hh.DbHelper.GetDataTable( "Select * From T_材料小类表 Where 材料库ID=" + nDesID ) )
                                {
                                    dt.DefaultView.Sort = "类别名称";
                                    using ( OleDbCommandGenerator g = new OleDbCommandGenerator( dtSrc , "T_材料小类表" ) )
                                    {
                                        g.AutoIncField = "IID";
                                        g.SetAutoIncFieldAsPKField();
                                        foreach ( DataRow dr in dtSrc.Rows )
                                        {
                                            int n = dt.DefaultView.Find( dr[ "类别名称" ] );
                                            object oo = dr[ "IID" ];
                                            if ( n == -1 )
                                            {
                                                dr[ "材料库ID" ] = nDesID;
                                                g.Execute( dr , hh.DbHelper.Connection , hh.OleDbTransaction , true , false , DataRowState.Added );
                                                hh.DbHelper.ExecuteNonQuery( string.Format( "Update Z_标准材料表 Set 小类ID={0} Where 小类ID={1} And 材料库ID={2}" , dr[ "IID" ] , oo , nDesID ) );
                                            }
                                            else
                                                hh.DbHelper.ExecuteNonQuery( string.Format( "Update Z_标准材料表 Set 小类ID={0} Where 小类ID={1} And 材料库ID={2}" , dt.DefaultView[ n ][ "IID" ] , oo , nDesID ) );
                                        }
                                    }
                                }
                            }
                            CommonTable.Clear材料小类表();
                        }
                        break;
                }
                // The temporary table is dropped inside the same transaction once the remapping is
                // finished.
                hh.DbHelper.ExecuteNonQuery( "Drop Table B_Temp" );
            }
        }

        /// <summary>
        /// 复制库
        /// </summary>
        /// <param name="nSrcID">源库ID</param>
        /// <param name="nDesID">目标库ID</param>
        private void CopyLib( LANBERIO.DbHelperTransHelper hh , List<int> list , int nSrcID ,
            int nDesID )
        {
            // Machines and apparatus need only one Insert-Select. Materials and devices also copy
            // their category rows, and rations copy a manual hierarchy.
            string strForm = null;
            switch ( m_eManagerType )
            {
                case ManagerTypeEnum.MT_Machine:
                    strForm = string.Format( CreateCopySQLString( "Z_标准机械表" , null , "机械库ID" ,
                           hh.DbHelper ) , nDesID , nSrcID );
                    break;
                case ManagerTypeEnum.MT_Apparatus:
                    strForm = string.Format( CreateCopySQLString( "Z_标准仪器仪表表" , null , "仪器仪表库ID" ,
                          hh.DbHelper ) , nDesID , nSrcID );
                    break;
                case ManagerTypeEnum.MT_Material:
                    // list is null only for the attach copy. That case merges subcategories of the
                    // same name, because the target already has its own.
                    CopyMaterial( nDesID , nSrcID , hh.DbHelper , list == null );
                    break;
                case ManagerTypeEnum.MT_Device:
                    CopyDevice( nDesID , nSrcID , hh.DbHelper , list == null );
                    break;
                case ManagerTypeEnum.MT_Ration:
                    CopyRation( nDesID , nSrcID , list , hh.DbHelper as OleDbHelper );
                    break;
            }
            if ( strForm != null )
            {
                using ( DbCommand cmd = hh.DbHelper.GetCommand( strForm ) )
                {
                    cmd.CommandTimeout = 90;
                    cmd.ExecuteNonQuery();
                }
            }

        }

        /// <summary>
        /// 复制工程设备
        /// </summary>
        /// <param name="nDesID">目标库ID</param>
        /// <param name="nSrcID">源库ID</param>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="b合并相同设备小类">是否合并相同设备小类</param>
        private void CopyDevice( int nDesID , int nSrcID , DbHelper dbHelper , bool b合并相同设备小类 )
        {
            // Inserts a dummy category and reads its new identity as an offset, then deletes it.
            // The source categories are copied with IID plus that offset, so each keeps a fixed
            // link to its copy. Example: offset 100 turns categories 5 and 6 into 105 and 106.
            dbHelper.ExecuteNonQuery( "Insert Into T_设备类别表 (类别名称) Values ('A')" );
            int N_Distance = Convert.ToInt32( dbHelper.ExecuteScalar( "Select @@IDENTITY" ) );
            dbHelper.ExecuteNonQuery( "Delete From T_设备类别表 Where IID=" + N_Distance );
            dbHelper.ExecuteNonQuery( string.Format( "Insert Into T_设备类别表 (IID,类别名称,设备库ID) Select IID+{0},类别名称,{2} From T_设备类别表 Where 设备库ID={1}" , N_Distance , nSrcID , nDesID ) );
            string strForm = string.Format( CreateCopySQLString( "Z_标准设备表" , null , "设备库ID" , dbHelper ) , nDesID , nSrcID );
            // The last "类别ID" in the statement is the one in the Select list, since the Where
            // clause uses 设备库ID. Inserting "类别ID+offset As " there moves each copied device to its
            // shifted category: 类别ID 6 becomes 106.
            int n = strForm.LastIndexOf( "类别ID" );
            strForm = strForm.Substring( 0 , n ) + "类别ID+" + N_Distance + " As " + strForm.Substring( n );
            using ( DbCommand cmd = dbHelper.GetCommand( strForm ) )
            {
                cmd.CommandTimeout = 90;
                cmd.ExecuteNonQuery();

                // Sub-items are copied for the whole source library, without their own IIDs.
                cmd.CommandText = string.Format( CreateCopySQLString( "Z_标准设备下级表" , "IID" , "设备库ID" , dbHelper ) , nDesID , nSrcID );
                cmd.ExecuteNonQuery();
            }
            CommonTable.Clear设备类别表();
            if ( !b合并相同设备小类 )
                return;
            // Merging keeps, for each category name in the target library, the row with the lowest
            // IID, and moves the devices of the others onto it.
            using ( DataTable dt = dbHelper.GetDataTable( "Select * From T_设备类别表 Where 设备库ID=" + nDesID ) )
            {
                List<DataRow> listDel = new List<DataRow>();
                foreach ( DataRow dr in dt.Rows )
                {
                    if ( !listDel.Contains( dr ) )
                    {
                        using ( DataView dv = new DataView( dt , "类别名称='" + dr[ "类别名称" ].ToString().Replace( "'" , "''" ) + "'" , "IID" , DataViewRowState.CurrentRows ) )
                        {
                            // The loop starts at 1 because dv is sorted by IID and index 0 is the
                            // survivor. That is not always dr itself, so equipment is redirected to
                            // dv[0]'s IID.
                            for ( int i = 1 ; i < dv.Count ; ++i )
                            {
                                dbHelper.ExecuteNonQuery( string.Format( "Update Z_标准设备表 Set 类别ID={0} Where 类别ID={1}" , dv[ 0 ][ "IID" ] , dv[ i ][ "IID" ] ) );
                                dbHelper.ExecuteNonQuery( string.Format( "Delete From T_设备类别表 Where IID={0}" , dv[ i ][ "IID" ] ) );
                                listDel.Add( dv[ i ].Row );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 复制材料
        /// </summary>
        /// <param name="nDesID">目标库ID</param>
        /// <param name="nSrcID">源库ID</param>
        /// <param name="b合并相同材料小类">是否合并相同材料小类</param>
        private void CopyMaterial( int nDesID , int nSrcID , DbHelper dbHelper , bool b合并相同材料小类)
        {
            // The same offset method as CopyDevice, with a dummy subcategory whose main-category
            // ID is 1. Subcategories keep their main category and take the target library ID.
            dbHelper.ExecuteNonQuery( "Insert Into T_材料小类表 (类别名称,材料主类ID) Values ('A',1)" );
            int N_Distance = Convert.ToInt32( dbHelper.ExecuteScalar( "Select @@IDENTITY" ) );
            dbHelper.ExecuteNonQuery( "Delete From T_材料小类表 Where IID=" + N_Distance );
            dbHelper.ExecuteNonQuery( string.Format( "Insert Into T_材料小类表 (IID,类别名称,材料主类ID,材料库ID) Select IID+{0},类别名称,材料主类ID,{2} From T_材料小类表 Where 材料库ID={1}" , N_Distance , nSrcID , nDesID ) );
            string strForm = string.Format( CreateCopySQLString( "Z_标准材料表" , null , "材料库ID" , dbHelper ) , nDesID , nSrcID );
            // The last "小类ID" is in the Select list, because the Where clause uses 材料库ID, so each
            // copied material moves to its shifted subcategory.
            int n = strForm.LastIndexOf( "小类ID" );
            strForm = strForm.Substring( 0 , n ) + "小类ID+" + N_Distance + " As " + strForm.Substring( n );
            using ( DbCommand cmd = dbHelper.GetCommand( strForm ) )
            {
                cmd.CommandTimeout = 90;
                cmd.ExecuteNonQuery();
            }
            CommonTable.Clear材料小类表();
            if ( !b合并相同材料小类 )
                return;
            // Subcategories are merged only when both the name and the main category match.
            // Materials of the duplicates move to the one with the lowest IID before the
            // duplicates are deleted.
            using ( DataTable dt = dbHelper.GetDataTable( "Select * From T_材料小类表 Where 材料库ID=" + nDesID ) )
            {
                List<DataRow> listDel = new List<DataRow>();
                foreach ( DataRow dr in dt.Rows )
                {
                    if ( !listDel.Contains( dr ) )
                    {
                        using ( DataView dv = new DataView( dt , "类别名称='" + dr[ "类别名称" ].ToString().Replace( "'" , "''" ) + "' And 材料主类ID=" + dr[ "材料主类ID" ] , "IID" , DataViewRowState.CurrentRows ) )
                        {
                            for ( int i = 1 ; i < dv.Count ; ++i )
                            {
                                dbHelper.ExecuteNonQuery( string.Format( "Update Z_标准材料表 Set 小类ID={0} Where 小类ID={1}" , dv[ 0 ][ "IID" ] , dv[ i ][ "IID" ] ) );
                                dbHelper.ExecuteNonQuery( string.Format( "Delete From T_材料小类表 Where IID={0}" , dv[ i ][ "IID" ] ) );
                                listDel.Add( dv[ i ].Row );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 得到SQL ID="|ID条件
        /// </summary>
        /// <param name="list">整形的List</param>
        /// <returns>字符串</returns>
        private static string GetSQLByArray( List<int> list )
        {
            // Builds the SQL comparison for a list of IDs: [5] gives " =5", and [3,7] gives "
            // In(3,7)".
            if ( list.Count == 1 )
                return " =" + list[ 0 ];
            StringBuilder sb = new StringBuilder( " In(" );
            for ( int i = 0 ; i < list.Count ; ++i )
            {
                if ( i > 0 )
                    sb.Append( "," );
                sb.Append( list[ i ].ToString() );
            }
            sb.Append( ")" );
            return sb.ToString();
        }

        /// <summary>
        /// 复制定额
        /// </summary>
        /// <param name="nNewID">新库ID</param>
        /// <param name="nID">老库ID</param>
        private void CopyRation( int nNewID , int nID , List<int> list , OleDbHelper helper )
        {
            // Copies the chosen manuals of library nID, with their chapters, sections, rations and
            // ration links, into library nNewID. Each level is shifted by a fresh identity offset
            // so parent keys can be translated by adding the parent's offset.
            InitialProgressBar( 10 );
            ProgressBarStep();
            string strOldIDFilter = GetSQLByArray( list );
            // A leftover A_temp from an earlier run is dropped first, since Select Into fails when
            // the table exists.
            using ( DataTable dt = helper.Connection.GetOleDbSchemaTable( OleDbSchemaGuid.Tables , new object[] { null , null , "A_temp" , "TABLE" } ) )
            {
                if ( dt.Rows.Count > 0 )
                    helper.ExecuteNonQuery( "Drop Table A_temp" );
            }

            // A_Temp records the 定额编号 and 小节ID of every ration in the chosen manuals. Later joins
            // use both columns, because the same 定额编号 can appear in other sections.
            DbCommand cmd = helper.GetCommand( "Select A.定额编号,A.小节ID Into A_Temp From Z_标准定额表 A,T_定额手册节表 B,T_定额手册章表 C Where A.小节ID=B.IID And B.章ID=C.IID And C.手册ID " + strOldIDFilter );
            cmd.CommandTimeout = 90;
            cmd.ExecuteNonQuery();

            List<int> listNewID = new List<int>();
            string[] strArr = new string[] { "T_定额手册名表" , "T_定额手册章表" , "T_定额手册节表" };
            for ( int i = 0 ; i < strArr.Length ; ++i )
            {
                ProgressBarStep();
                LabelTip = "正在复制" + strArr[ i ] + "......";
                switch ( i )
                {
                    case 0:
                        // Each level gets a placeholder row whose identity becomes the offset for
                        // that level. The chapter placeholder hangs under the manual placeholder,
                        // and the section placeholder under the chapter placeholder.
                        cmd.CommandText = string.Format( "Insert Into T_定额手册名表 (名称,定额库ID) Values ('Temp',{0})" , nID );
                        break;
                    case 1:
                        cmd.CommandText = string.Format( "Insert Into T_定额手册章表 (名称,手册ID) Values ('Temp',{0})" , listNewID[ 0 ] );
                        break;
                    case 2:
                        cmd.CommandText = string.Format( "Insert Into T_定额手册节表 (节名称,章ID) Values ('Temp',{0})" , listNewID[ 1 ] );
                        break;
                }
                cmd.ExecuteNonQuery();
                cmd.CommandText = "Select @@IDENTITY";
                int fID = Convert.ToInt32( cmd.ExecuteScalar() );
                listNewID.Add( fID );
                if ( FeeQuery.SoftType != SoftTypeEnum.Punch_Card )
                {
                    // Explicit IIDs are inserted with IDENTITY_INSERT switched on for the table,
                    // except when FeeQuery.SoftType is SoftTypeEnum.Punch_Card.
                    cmd.CommandText = "Set IDENTITY_INSERT " + strArr[ i ] + " ON";
                    cmd.ExecuteNonQuery();
                }
                switch ( i )
                {
                    case 0:
                        // Example: with offsets 50 for manuals, 80 for chapters and 200 for
                        // sections, manual 3 becomes 53 in the new library, chapter 10 of manual 3
                        // becomes 90 with 手册ID 53, and section 30 of chapter 10 becomes 230 with
                        // 章ID 90.
                        cmd.CommandText = string.Format( "Insert Into T_定额手册名表 (IID,名称,手册序号,创建人ID,备注,定额库ID,数据1,数据2) Select IID+{0} As IID,名称,手册序号,创建人ID,备注,{1} As 定额库ID,数据1,数据2 From T_定额手册名表 Where IID {2}" , fID , nNewID , strOldIDFilter );
                        break;
                    case 1:
                        cmd.CommandText = string.Format( "Insert Into T_定额手册章表 (IID,手册ID,章序号,名称,备注,数据1,数据2) Select IID+{0} As IID,手册ID+{1} As 手册ID,章序号,名称,备注,数据1,数据2 From T_定额手册章表 Where 手册ID {2}" , fID , listNewID[ 0 ] , strOldIDFilter );
                        break;
                    case 2:
                        cmd.CommandText = string.Format( "Insert Into T_定额手册节表 (IID,章ID,节序号,小节序号,节名称,小节名称,起始编号,终止编号,工作内容,备注,数据1,数据2,数据3,数据4) Select A.IID+{0} As IID,A.章ID+{1} As 章ID,A.节序号,A.小节序号,A.节名称,A.小节名称,A.起始编号,A.终止编号,A.工作内容,A.备注,A.数据1,A.数据2,A.数据3,A.数据4 From T_定额手册节表 A,T_定额手册章表 B Where A.章ID=B.IID And B.手册ID {2}" , fID , listNewID[ 1 ] , strOldIDFilter );
                        break;
                }
                cmd.ExecuteNonQuery();
                if ( FeeQuery.SoftType != SoftTypeEnum.Punch_Card )
                {
                    cmd.CommandText = "Set IDENTITY_INSERT " + strArr[ i ] + " OFF";
                    cmd.ExecuteNonQuery();
                }
            }

            ProgressBarStep();

            for ( int i = 0 ; i < strArr.Length ; ++i )
            {
                // The placeholders are deleted only after all three levels have been copied,
                // because each placeholder chapter and section refers to the one above it.
                cmd.CommandText = "Delete From " + strArr[ i ] + " Where IID=" + listNewID[ i ];
                cmd.ExecuteNonQuery();
            }

            // The ration and link tables are larger, so these statements may run for up to 180
            // seconds.
            cmd.CommandTimeout = 180;
            strArr = new string[] { "Z_标准定额表" , "R_定额材料表" , "R_定额机械表" , "R_定额仪器仪表表" ,
                "R_X定额材料表"};
            for ( int i = 0 ; i < strArr.Length ; ++i )
            {
                ProgressBarStep();
                LabelTip = "正在复制" + strArr[ i ] + "......";
                switch ( i )
                {
                    case 0:
                        // Rations take the section offset, so a ration in section 30 lands in
                        // section 230 of the new library. 标志 is reset to 0 in every copy.
                        cmd.CommandText = string.Format( "Insert Into Z_标准定额表 (定额编号,小节ID,条目名称,规格,单位,技工工日,普工工日,夜间增加费,标志,定额库ID,显示,技术参数,计量单位,数据,拆除不保留关联机械) Select A.定额编号,A.小节ID+{0} As 小节ID,A.条目名称,A.规格,A.单位,A.技工工日,A.普工工日,A.夜间增加费,0,{1} As 定额库ID,A.显示,A.技术参数,A.计量单位,A.数据,A.拆除不保留关联机械 From Z_标准定额表 A,A_Temp B Where A.定额编号=B.定额编号 And A.小节ID=B.小节ID" , listNewID[ 2 ] , nNewID );
                        break;
                    case 1:
                        cmd.CommandText = string.Format( "Insert Into R_定额材料表 (定额编号,编码,数量,关联主材,小节ID,定额库ID,回收主材,回收数量) Select A.定额编号,A.编码,A.数量,A.关联主材,A.小节ID+{0} As 小节ID,{1} As 定额库ID,A.回收主材,A.回收数量 From R_定额材料表 A,A_Temp B Where A.定额编号=B.定额编号 And A.小节ID=B.小节ID" , listNewID[ 2 ] , nNewID );
                        break;
                    case 2:
                        cmd.CommandText = string.Format( "Insert Into R_定额机械表 (定额编号,编码,数量,小节ID,定额库ID) Select A.定额编号,A.编码,A.数量,A.小节ID+{0} As 小节ID,{1} As 定额库ID From R_定额机械表 A,A_Temp B Where A.定额编号=B.定额编号 And A.小节ID=B.小节ID" , listNewID[ 2 ] , nNewID );
                        break;
                    case 3:
                        cmd.CommandText = string.Format( "Insert Into R_定额仪器仪表表 (定额编号,编码,数量,小节ID,定额库ID) Select A.定额编号,A.编码,A.数量,A.小节ID+{0} As 小节ID,{1} As 定额库ID From R_定额仪器仪表表 A,A_Temp B Where A.定额编号=B.定额编号 And A.小节ID=B.小节ID" , listNewID[ 2 ] , nNewID );
                        break;
                    case 4:
                        cmd.CommandText = string.Format( "Insert Into R_X定额材料表 (定额编号,编码,数量,关联主材,回收主材,回收数量,类索引,组索引,小节ID,定额库ID) Select A.定额编号,A.编码,A.数量,A.关联主材,A.回收主材,A.回收数量,A.类索引,A.组索引,A.小节ID+{0} As 小节ID,{1} As 定额库ID From R_X定额材料表 A,A_Temp B Where A.定额编号=B.定额编号 And A.小节ID=B.小节ID" , listNewID[ 2 ] , nNewID );
                        break;
                }
                cmd.ExecuteNonQuery();
            }
            ProgressBarStep();
            // A_temp is dropped inside the transaction once every table has been copied.
            cmd.CommandText = "Drop Table A_temp";
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        /// <summary>
        /// 得到新(复制库)的名称
        /// </summary>
        /// <param name="dr">null：增加库，不为null：复制库</param>
        /// <returns>得到的名称或null</returns>
        private string GetLibName( ref List<int> list , DataRow dr , string strSrcName ,
             int n参考增加ID )
        {
            // Opens the name dialog on m_dtName, passing the edited library's IID, or -1 when a
            // library is being added. A null source name shows the plain name dialog. A source
            // name adds the template field, and for a ration template with a positive ID also the
            // manual selection.
            using ( LibNameForm frm = new LibNameForm( m_dtName , dr == null ? -1 : ( int )dr[ "IID" ] ) )
            {
                if ( strSrcName == null )
                    frm.MoveControl( false , false );
                else
                {
                    frm.STR_SrcLibName = strSrcName;
                    bool b定额参考 = n参考增加ID > 0 && m_eManagerType == ManagerTypeEnum.MT_Ration;
                    frm.MoveControl( true , b定额参考 );
                    if ( b定额参考 )
                        frm.Bind册选择( n参考增加ID );
                }
                if ( frm.ShowDialog( this ) == DialogResult.OK )
                {
                    // The manual IDs are returned through the ref parameter only when the dialog
                    // ends with OK.
                    list = frm.LIST_册IDs;
                    return frm.STR_LibName;
                }
            }
            return null;
        }

        /// <summary>
        /// 改名
        /// </summary>
        /// <param name="dr">null：增加库，不为null：改名的库</param>
        /// <returns>是否已保存</returns>
        private bool RenameLib( DataRow dr )
        {
            List<int> list;
            // A rename saves in GetLibName. The row changes are accepted on success and rejected
            // otherwise, which also removes an unsaved new row.
            if ( GetLibName( dr , null , -1 , out list ) )
            {
                m_dtName.AcceptChanges();
                return true;
            }
            else
            {
                m_dtName.RejectChanges();
                return false;
            }
        }

        /// <summary>
        /// 得到新(复制库或移动)的名称
        /// </summary>
        /// <param name="dr">null：增加库，不为null：复制库(移动)</param>
        /// <returns>是否已取得新名称</returns>
        private bool GetLibName( DataRow dr , string strSrcName , int n参考增加ID,
            out List<int> list册IDs )
        {
            // Returns true only when a new name was chosen and saved. A new library row is added
            // here, and a name equal to the current one returns false without saving.
            list册IDs = null;
            try
            {
                string strName = GetLibName( ref list册IDs , dr , strSrcName , n参考增加ID );
                if ( strName == null )
                    return false;
                if ( dr == null )
                {
                    dr = m_dtName.NewRow();
                    m_dtName.Rows.Add( dr );
                }
                else if ( dr[ "名称" ].Equals( strName ) )
                    return false;

                dr[ "名称" ] = strName;

                // Every pending change in m_dtName is saved through the shared generator in its
                // own transaction. The new row's IID is then read back from this row by the caller
                // of 参考增加.
                CreateOleDbCommandGenerator();
                using ( DbHelperTransHelper h = new DbHelperTransHelper( FeeQuery.DBHelper ) )
                {
                    m_cmd.Execute( h.OleDbTransaction , true , false , false );
                    h.UseCommit = true;
                }
            }
            catch ( Exception ex )
            {
                // A failed save shows the error here and returns false.
                ExceptionMessageBox( 2002 , ex );
                return false;
            }
            return true;
        }

        /// <summary>
        /// 当行改变
        /// </summary>
        private void gridView1_FocusedRowChanged( object sender , FocusedRowChangedEventArgs e )
        {
            // Row handles without a data row, such as an empty grid, leave the buttons as they
            // are.
            DataRow dr = gridView1.GetDataRow( e.FocusedRowHandle );
            if ( dr == null )
                return;
            // Libraries with 系统标志 set cannot be renamed, deleted or cleared. For non-ration types
            // import and attach copy are disabled as well. Exactly one of 浏览 and 编辑浏览 is shown: 浏览
            // for system libraries and 编辑浏览 for the others.
            bool bSystem = Convert.ToBoolean( dr[ "系统标志" ] );
            toolStripButton清除关联.Enabled = !bSystem;
            if ( m_eManagerType != ManagerTypeEnum.MT_Ration )
                toolStripButton导入.Enabled = !bSystem;
            toolStripButton改库名.Enabled = !bSystem;
            toolStripButton删除.Enabled = !bSystem;
            if ( m_eManagerType != ManagerTypeEnum.MT_Ration )
                toolStripButton附加复制.Enabled = !bSystem;
            toolStripButton编辑浏览.Visibility = bSystem ? BarItemVisibility.Never : BarItemVisibility.Always;
            toolStripButton浏览.Visibility = !bSystem ? BarItemVisibility.Never : BarItemVisibility.Always;
        }

        private void gridView1_CustomColumnDisplayText( object sender , CustomColumnDisplayTextEventArgs e )
        {
            // Every column other than 名称, which is only the 序号 column here, shows the row position
            // counting from 1: row handle 0 shows "1".
            if ( e.Column.FieldName != "名称" )
                e.DisplayText = ( e.RowHandle + 1 ).ToString();
        }

        private void gridView1_MouseDown( object sender , MouseEventArgs e )
        {
            // Remembers whether the press that starts a double-click was the left button.
            m_bIsLeftButton = e.Button == System.Windows.Forms.MouseButtons.Left;
        }

        private void gridView1_DoubleClick( object sender , EventArgs e )
        {
            // Acts only for a left double-click on a single selected row, and only when the
            // pointer is over a row or a row cell, not a header or empty space.
            if ( !m_bIsLeftButton || gridView1.SelectedRowsCount != 1 )
                return;
            Point point = gridControl1.PointToClient( System.Windows.Forms.Cursor.Position );
            GridHitInfo hi = this.gridView1.CalcHitInfo( point );
            if ( hi.HitTest != GridHitTest.Row && hi.HitTest != GridHitTest.RowCell )
                return;

            // Runs the same code as the browse button visible for this row, so a double-click
            // opens system libraries read-only and other libraries for editing.
            barManager1_ItemClick( gridView1 , new ItemClickEventArgs( toolStripButton编辑浏览.Visibility == BarItemVisibility.Always ? toolStripButton编辑浏览 : toolStripButton浏览 , null ) );
        }

        /// <summary>
        /// 提示文本
        /// </summary>
        private string LabelTip
        {
            set
            {
                // The label is shown on first use and repainted at once, because the long work
                // runs on the UI thread and would otherwise block painting.
                labelTip.Text = value;
                if ( !labelTip.Visible )
                    labelTip.Visible = true;
                labelTip.Refresh();
            }
        }

        /// <summary>
        /// 进度条前进
        /// </summary>
        private void ProgressBarStep()
        {
            ProgressBarStep( progressBarControl1 );
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        private void InitialProgressBar( int nMax )
        {
            InitialProgressBar( progressBarControl1 , nMax );
        }

        private void EndUseLabelTipAndProgressBar()
        {
            // Hides both controls, resets the bar to 0 and returns the label to red, which success
            // paths change to blue.
            progressBarControl1.Visible = false;
            progressBarControl1.EditValue = 0;
            labelTip.Visible = false;
            labelTip.ForeColor = Color.Red;
        }

        private static void InitialProgressBar( DevExpress.XtraEditors.ProgressBarControl p , int nMax )
        {
            // Sets the range 0..nMax. The bar stays hidden until the first ProgressBarStep shows
            // it.
            p.EditValue = 0;
            p.Properties.Minimum = 0;
            p.Properties.Maximum = nMax;
        }

        private static void ProgressBarStep( DevExpress.XtraEditors.ProgressBarControl p )
        {
            // Advances by the step of 1 set in the designer, shows the bar on the first call and
            // repaints at once.
            p.PerformStep();
            if ( !p.Visible )
                p.Visible = true;
            p.Refresh();
        }

        private void simpleButton库修复_Click( object sender , EventArgs e )
        {
            if ( MessageBox( "由于不能进入库编辑或者库编辑时出现错误提示而需要进行库修复吗？" , "提示" , MessageBoxButtons.YesNo , MessageBoxIcon.Question ) != DialogResult.Yes )
                return;
            try
            {
                using ( DbHelperTransHelper d = new DbHelperTransHelper( FeeQuery.DBHelper ) )
                {
                    InitialProgressBar( 4 );
                    // Deletes link rows in the four ration link tables that have no ration with
                    // the same 定额编号 and 定额库ID. All four deletes commit together, with one progress
                    // step each.
                    string[] str库Arr = new string[] { "R_X定额材料表", "R_定额材料表", "R_定额机械表", "R_定额仪器仪表表" };
                    foreach ( string str库 in str库Arr )
                    {
                        d.DbHelper.ExecuteNonQuery( string.Format( "Delete From {0} Where IID Not In (Select B.IID From Z_标准定额表 A,{0} B Where A.定额编号=B.定额编号 And A.定额库ID=B.定额库ID)" , str库 ) );
                        ProgressBarStep();
                    }
                    d.UseCommit = true;
                }
                MessageBox( "修复成功！" );
            }
            catch ( Exception ex )
            {
                ExceptionMessageBox( 2219 , ex );
            }
            finally
            {
                EndUseLabelTipAndProgressBar();
            }
        }
    }
}
