/*
 * Hosts a fixed tree of cost categories whose node Tags hold control names, and exposes that tree
 * directly to its callers.
 */
namespace ObviLix.FeeManager.GD
{
    sealed partial class GDTreeViewControl : System.Windows.Forms.UserControl
    {
        public GDTreeViewControl()
        {
            InitializeComponent();
        }

        internal System.Windows.Forms.TreeView TreeView
        {
            get
            {
                return treeViewLeft;
            }
        }
    }
}
