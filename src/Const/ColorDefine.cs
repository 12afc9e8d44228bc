using System.Drawing;


namespace Obremex.LuckyDraw.Const
{
    // This class is used to define the system default theme color.
    public class ColorDefine
    {
        /// <summary>
        /// Writable static, so a change affects every reader.
        /// </summary>
        public static Color Rectangle = Color.LightGray;
    }
}
