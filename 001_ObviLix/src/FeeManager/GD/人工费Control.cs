/*
 * Loads the labour-rate rows and binds the 技工费 row's 费率值 to one editor, shown as yuan per workday.
 */
namespace ObviLix.FeeManager.GD
{
    sealed partial class 人工费Control : FeeBaseControl
    {
        public 人工费Control()
        {
            InitializeComponent();
        }

        protected override void InitialLoad()
        {
            try
            {
                // 名称 is fetched so that the filter below can pick the row by name.
                m_dt = QueryItem("人工费费率", "IID,费率值,名称");
                // Binding this filtered view, not m_dt, limits the editor to that row.
                System.Data.DataView view = CreateDataView(m_dt, "名称='技工费'");
                AddDevDataBind(textEdit技工费费率, view);
            }
            catch (System.Exception ex)
            {
                ExceptionMessageBox(7001, ex);
            }
        }
    }
}
