/*
 * A menu plugin that offers one button for generating a fixed-assets spreadsheet, limited to
 * certain user identifiers. The constructor reads the user info once and trims it to ten
 * characters. Both the availability check (IsOk) and the caption shown in the tooltip and collect
 * control depend on that stored value. Clicking the button runs an Export for the current project,
 * and any exception becomes a message box.
 */
using System;
using System.Collections.Generic;
using ObviLix;
using DevExpress.XtraBars;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RalbeVik.info.武汉
{
    public sealed class MyPlugin : ObviLix.MenuPlugin
    {
        const string STR_1801010109 = "1801010109";
        const string STR_1801010103 = "1801010103";
        string m_strData;
        public MyPlugin()
        {
            // UserInfo must be non-null here, because Length is read on it directly.
            m_strData = LANBERIO.CommonTools.Utility.UserInfo;
            // Trimming happens before any comparison, so "18010101099" becomes "1801010109" and
            // matches STR_1801010109.
            if (m_strData.Length > 10)
            {
                m_strData = m_strData.Substring(0, 10);
            }
            // The menu map and m_listNeedUpdate are not declared in this class, so they come from
            // MenuPlugin; both hold the same button object.
            m_mapMenu2MenuButton = new SortedList<string, List<BarButtonItem>>();
            List<BarButtonItem> listBarButtonItem = new List<BarButtonItem>();
            m_mapMenu2MenuButton["辅助文档功能-固定资产表格"] = listBarButtonItem;

            BarButtonItem buttonExportFixedAssetsExcel = new BarButtonItem();
            buttonExportFixedAssetsExcel.Name = "固定资产表格";
            buttonExportFixedAssetsExcel.Caption = buttonExportFixedAssetsExcel.Name;
            buttonExportFixedAssetsExcel.Glyph = global::RalbeVik.info.武汉.Properties.Resources.输出;

            // This must run after m_strData is set at the top of the constructor, because
            // CommandCaption reads it.
            SetSuperToolTip(buttonExportFixedAssetsExcel, CommandCaption);
            buttonExportFixedAssetsExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(表格生成_ItemClick);
            listBarButtonItem.Add(buttonExportFixedAssetsExcel);
            m_listNeedUpdate = new List<BarButtonItem>();
            m_listNeedUpdate.Add(buttonExportFixedAssetsExcel);
        }
        private void SetSuperToolTip(BarButtonItem item, string strDescription)
        {
            DevExpress.Utils.SuperToolTip superTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem title = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem content = new DevExpress.Utils.ToolTipItem();
            // The icon is copied into the tooltip title only when the button has a Glyph.
            if (item.Glyph != null)
            {
                title.Appearance.Options.UseImage = true;
                title.Image = item.Glyph;
            }
            title.Text = item.Caption;
            content.LeftIndent = 6;
            content.Text = strDescription;
            superTip.Items.Add(title);
            superTip.Items.Add(content);
            item.SuperTip = superTip;
        }
        private string CommandCaption
        {
            get
            {
                // Only "1801010109" gets the first caption; every other permitted user, including
                // "1801010103" and "velletor" users, gets the second.
                if (m_strData == STR_1801010109)
                {
                    return "生成武汉院固定资产表格";
                }
                else
                {
                    return "生成中通建设计院三公司固定资产表格";
                }
            }
        }
        public override bool IsOk
        {
            get
            {
                // The "velletor" check sees only the trimmed 10 characters.
                return m_strData == STR_1801010109 || m_strData == STR_1801010103 || m_strData.Contains("velletor");
            }
        }
        void 表格生成_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The plugin passes itself into Export along with the project helper and the
                // current project ID.
                Export export = new Export(CommonTable.ProjectHelper, GetProjectID(), this);
                export.DoIt();
            }
            catch (Exception exception)
            {
                // Only the exception message reaches the user; the exception goes no further.
                DevExpress.XtraEditors.XtraMessageBox.Show(exception.Message, "提示");
            }
        }
        protected override void UpdateButton(BarButtonItem item, bool bPrjOpened, bool bHasItem, bool bHasPrj, bool bEditTable)
        {
            // The button is enabled only when all three flags are true. bEditTable plays no part.
            item.Enabled = (bPrjOpened && bHasItem && bHasPrj);
        }
        public override UserControl CreateCollectFormUserControl(int nWidth)
        {
            // The collect control gets the same user-dependent caption as the tooltip.
            return new CollectControl(CommandCaption, nWidth, this);
        }
        public override int GetCollectMarkFlag()
        {
            return 0x400;
        }
    }
}
