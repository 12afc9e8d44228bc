/*
 * Builds string keys that identify cached drawing resources, namely bitmaps, brushes, pens and
 * fonts, from a resource kind and the values that make two resources interchangeable. Most keys go
 * through ResourceCache.Manager.combine_key with a kind prefix. The marquee key is formatted
 * directly and embeds the font key.
 */
using Obremex.CommonLib.App.Cryptography;
using System.Drawing;

namespace Obremex.LuckyDraw.UI
{
    public static class UIControllerTools
    {
        // Methods
        public static string get_bitmap_key(string filepath)
        {
            string key = string.Format("bitmap{0}FIT_NONE", filepath);
            return ResourceCache.Manager.combine_key("bitmap", key);
        }

        /// <summary>
        /// Width and height are appended with no separator after FIT_NONE. A 100 by 20 image of a
        /// given file becomes "bitmap" + path + "FIT_NONE10020" before combining.
        /// </summary>
        public static string get_bitmap_key(string filepath, Size size)
        {
            string key = string.Format("bitmap{0}FIT_NONE{1}{2}", filepath, size.Width, size.Height);
            return ResourceCache.Manager.combine_key("bitmap", key);
        }

        public static string get_brush_key(this Color color)
        {
            return ResourceCache.Manager.combine_key("brush", color.ToString());
        }

        /// <summary>
        /// A null font gives an empty string instead of a combined key. Every font attribute,
        /// including colour, takes part, so fonts that differ only in colour get separate keys.
        /// </summary>
        public static string get_key(this LuckyFont lf)
        {
            if (lf == null)
            {
                return "";
            }
            string key = string.Format("{0}{1}{2}{3}{4}", new object[] { lf.Family, lf.Size, lf.Style, lf.Weight, lf.Color.ToString() });
            return ResourceCache.Manager.combine_key("font", key);
        }

        /// <summary>
        /// The text enters as an MD5 digest rather than verbatim. lf may be null, because get_key
        /// is an extension method that returns "" for null.
        /// </summary>
        public static string get_marquee_key(string usage, string text, LuckyFont lf)
        {
            return string.Format("#m#{0}#r#{1}#o#{2}", usage, MD5.Encrypt16(text), lf.get_key());
        }

        /// <summary>
        /// Drag pens use the "penD" prefix, so a drag pen and a normal pen of the same colour are
        /// cached under different keys.
        /// </summary>
        public static string get_pen_key(this Color color, bool isDrag)
        {
            string key = "pen";
            if (isDrag)
            {
                key = key + "D";
            }
            return ResourceCache.Manager.combine_key(key, color.ToString());
        }
    }
}
