/*
 * Shows only descriptive text about other measure fees and defines no data loading of its own.
 */
namespace ObviLix.FeeManager.GD
{
    sealed partial class 其他项目措施费Control : FeeBaseControl
    {
        public 其他项目措施费Control()
        {
            InitializeComponent();
        }
    }
}
