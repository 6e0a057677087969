/*
 * Loads the temporary-facility row from the 措施费费率 data and binds its 费率值 to a single editor that
 * displays percent.
 */
namespace ObviLix.FeeManager.GD
{
    sealed partial class 临时设施费Control : FeeBaseControl
    {
        public 临时设施费Control()
        {
            InitializeComponent();
        }

        protected override void InitialLoad()
        {
            try
            {
                m_dt = QueryItem("措施费费率", "临时设施费", null, null, "IID,费率值");
                // The label beside the editor reads this fee as labour cost times the bound rate.
                AddDevDataBind(textEdit费率, m_dt);
            }
            catch (System.Exception ex)
            {
                ExceptionMessageBox(7001, ex);
            }
        }
    }
}
