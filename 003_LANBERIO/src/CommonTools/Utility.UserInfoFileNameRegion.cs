/*
 * Gives helpers for reading the registered user info, stripping characters that are not allowed in
 * file names, and shaping a window from an image's alpha channel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LANBERIO.CommonTools
{
    public sealed partial class Utility
    {
        /// <summary>
        /// 注册用户信息（来自授权模块）
        /// </summary>
        public static string UserInfo
        {
            get { return Module1.GetUserInfo(); }
        }

        /// <summary>
        /// 去掉文件名中不允许的字符
        /// </summary>
        public static string GetLegalFileName(string strName)
        {
            char[] invalid = Path.GetInvalidFileNameChars();
            StringBuilder sb = new StringBuilder();
            foreach (char ch in strName)
            {
                // A character is kept only if it is not below space, not one of the nine listed
                // and not in the platform's invalid set. For example, a:b?.txt becomes ab.txt, and
                // a name made only of such characters becomes empty.
                if (ch >= ' ' && "\\/:*?\"<>|".IndexOf(ch) < 0 && Array.IndexOf(invalid, ch) < 0)
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// PNG 按透明度处理边框：透明度不小于 nAlpha 的像素组成窗口区域
        /// </summary>
        public static void SetPNGRegionToForm(Bitmap img, Form form, int nAlpha)
        {
            Region region = new Region(Rectangle.Empty);
            for (int y = 0; y < img.Height; y++)
            {
                int x = 0;
                while (x < img.Width)
                {
                    // Each run of adjacent pixels with alpha at least nAlpha becomes one rectangle
                    // one pixel high. For alphas 0,255,255,0,255 and nAlpha 128, the row adds
                    // (1,y,2,1) and (4,y,1,1). The x++ after the run steps past the pixel that
                    // ended it.
                    int x0 = x;
                    while (x < img.Width && img.GetPixel(x, y).A >= nAlpha)
                    {
                        x++;
                    }
                    if (x > x0)
                    {
                        region.Union(new Rectangle(x0, y, x - x0, 1));
                    }
                    x++;
                }
            }
            form.Region = region;
        }
    }
}
