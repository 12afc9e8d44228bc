/*
 * Holds the default layout presets for the title, subtitle and logo, along with the button bar
 * height and the scroll area's width-to-height ratio, all as static fields that can be read
 * without creating an instance.
 */
using System.Drawing;

namespace Obremex.LuckyDraw.Default
{
    /// <summary>
    /// The title sits 10 units down and the subtitle 80, so the subtitle lies 70 below the title.
    /// Only the logo gets a RectAuto, a 40 by 40 box with its corner at 20, 20.
    /// </summary>
    public class Layout
    {
        #region Constant characteristics
        /// <summary>
        /// Default title.
        /// </summary>
        public static LuckyLayout Title = new LuckyLayout()
        {
            IsShow = true,
            XOffset = 0,
            YOffset = 10,
            SpaceTop = 0,
            SpaceBottom = 0,
            SpaceLeft = 0,
            SpaceRight = 0
        };
        /// <summary>
        /// Default subtitle.
        /// </summary>
        public static LuckyLayout SubTitle = new LuckyLayout()
        {
            IsShow = true,
            XOffset = 0,
            YOffset = 80,
            SpaceTop = 0,
            SpaceBottom = 0,
            SpaceLeft = 0,
            SpaceRight = 0
        };
        /// <summary>
        /// Default logo.
        /// </summary>
        public static LuckyLayout Logo = new LuckyLayout()
        {
            IsShow = true,
            XOffset = 0,
            YOffset = 0,
            SpaceTop = 0,
            SpaceBottom = 0,
            SpaceLeft = 0,
            SpaceRight = 0,
            RectAuto=new Rectangle(20,20,40,40)
        };
        /// <summary>
        /// Height of button bar.
        /// </summary>
        public static int ButtonHeight = 40;

        /// <summary>
        /// Scroll area width/height ratio.
        /// </summary>
        public static float ScrollAreaScale = 1f;
        #endregion
    }
}
