/*
 * Gives typed access to the single 输出 bitmap embedded under RalbeVik.info.武汉.Properties.Resources,
 * through a ResourceManager created on first use; a null Culture means the current UI culture is
 * used.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace RalbeVik.info.武汉.Properties
{
    /// <summary>
    /// The images of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager s_manager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (s_manager == null)
                    s_manager = new ResourceManager("RalbeVik.info.武汉.Properties.Resources", typeof(Resources).Assembly);
                return s_manager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap 输出 { get { return (Bitmap)ResourceManager.GetObject("输出", Culture); } }
    }
}
