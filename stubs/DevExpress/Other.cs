// Stand-in for the DevExpress WinForms suite: namespaces the code only imports get a placeholder type each,
// and the tree list, written from the calling code only.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Data { public enum ColumnSortOrder { None, Ascending, Descending } }
namespace DevExpress.Data.Filtering { public abstract class CriteriaOperator { } }
namespace DevExpress.XtraEditors.DXErrorProvider { public enum ErrorType { None, Default, Information, Warning, Critical } }
namespace DevExpress.XtraEditors.ViewInfo { public class BaseEditViewInfo { } }
namespace DevExpress.XtraTreeList.Nodes { public class TreeListNode { } }

namespace DevExpress.XtraTreeList
{
    /// <summary>Tree list host; only its editor repository is used by the code.</summary>
    public class TreeList : Control
    {
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
    }
}
