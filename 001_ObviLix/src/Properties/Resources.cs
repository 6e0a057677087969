/*
 * Gives typed access to the bitmaps embedded under ObviLix.Properties.Resources in this assembly.
 * Each property looks its image up by name through one lazily created ResourceManager, using
 * Culture when it is set.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ObviLix.Properties
{
    /// <summary>
    /// The images of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Created on first use of ResourceManager and kept for the rest of the process.
        /// </summary>
        private static ResourceManager s_manager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (s_manager == null)
                    s_manager = new ResourceManager("ObviLix.Properties.Resources", typeof(Resources).Assembly);
                return s_manager;
            }
        }

        /// <summary>
        /// When left null, GetObject falls back to the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// The name is looked up on every call. A name that is not found yields null, and a
        /// resource that is not a Bitmap makes the cast throw InvalidCastException.
        /// </summary>
        private static Bitmap Get(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static Bitmap Import { get { return Get("Import"); } }
        internal static Bitmap Export { get { return Get("Export"); } }
        internal static Bitmap RenameFolderHS { get { return Get("RenameFolderHS"); } }
        internal static Bitmap AddTableHS { get { return Get("AddTableHS"); } }
        internal static Bitmap AddToFavoritesHS { get { return Get("AddToFavoritesHS"); } }
        internal static Bitmap 删除 { get { return Get("删除"); } }
        internal static Bitmap remove { get { return Get("remove"); } }
        internal static Bitmap ExcelIn { get { return Get("ExcelIn"); } }
        internal static Bitmap ExcelOut { get { return Get("ExcelOut"); } }
        internal static Bitmap CopyHS { get { return Get("CopyHS"); } }
        internal static Bitmap OpenSelectedItemHS { get { return Get("OpenSelectedItemHS"); } }
        internal static Bitmap ShowAllCommentsHS { get { return Get("ShowAllCommentsHS"); } }
        internal static Bitmap tools { get { return Get("tools"); } }
        internal static Bitmap NewDocumentHS { get { return Get("NewDocumentHS"); } }
        internal static Bitmap SearchFolderHS { get { return Get("SearchFolderHS"); } }
        internal static Bitmap FindHS { get { return Get("FindHS"); } }
        internal static Bitmap 保存 { get { return Get("保存"); } }
        internal static Bitmap 退出 { get { return Get("退出"); } }
        internal static Bitmap 直接删除 { get { return Get("直接删除"); } }
    }
}
