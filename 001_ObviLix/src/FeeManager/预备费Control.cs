/*
 * Shows the contingency rate grid: on first load it builds a table of project categories from the
 * 预备费费率 data and binds it to the grid.
 */
namespace ObviLix.FeeManager
{
    sealed partial class 预备费Control : FeeBaseControl
    {
        public 预备费Control()
        {
            InitializeComponent();
        }

        protected override void InitialLoad()
        {
            try
            {
                Create工程大类DataTable("预备费费率", "预备费");
                // The binding must follow the build because the build fills m_dt.
                gridControl1.DataSource = m_dt;
            }
            catch (System.Exception ex)
            {
                ExceptionMessageBox(7001, ex);
            }
        }
    }
}
