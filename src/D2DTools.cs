/*
 * Static extension helpers for GDI+ geometry and fonts: they offset and convert between Rectangle
 * and RectangleF, hit-test a point with a margin, measure text, and parse FontStyle names. Every
 * rectangle helper returns a new value and keeps the width and height.
 */
using System.Drawing;
using Obremex.LuckyDraw.UI;

namespace Obremex.LuckyDraw
{
    public static class D2DTools
    {
        public static RectangleF AddY(this RectangleF rect, float offset)
        {
            return new RectangleF(rect.Left, rect.Top + offset, rect.Width, rect.Height);
        }

        public static RectangleF AddX(this RectangleF rect, float offset)
        {
            return new RectangleF(rect.Left + offset, rect.Top, rect.Width, rect.Height);
        }

        public static RectangleF AddXY(this RectangleF rect, float offsetX, float offsetY)
        {
            return new RectangleF(rect.Left + offsetX, rect.Top + offsetY, rect.Width, rect.Height);
        }

        /// <summary>
        /// Casts truncate toward zero, so 2.9 becomes 2 and -0.5 becomes 0; fractions of position
        /// and size are dropped, not rounded.
        /// </summary>
        public static Rectangle ToInt(this RectangleF rect)
        {
            return new Rectangle((int)rect.Left, (int)rect.Top, (int)rect.Width, (int)rect.Height);
        }

        public static RectangleF ToF(this Rectangle rect)
        {
            return new RectangleF(rect.Left, rect.Top, rect.Width, rect.Height);
        }

        public static Rectangle AddXY(this Rectangle rect, int offsetX, int offsetY)
        {
            return new Rectangle(rect.Left + offsetX, rect.Top + offsetY, rect.Width, rect.Height);
        }

        /// <summary>
        /// Strict comparisons are widened by offset. With the default of 1, integer points on all
        /// four edges count, including Right and Bottom, so rect (10,10,20,20) accepts X from 10 to
        /// 30.
        /// </summary>
        public static bool IsInclude(this Rectangle rect, Point pt, int offset = 1)
        {
            return pt.X < rect.Right + offset && pt.X > rect.Left - offset
                   && pt.Y > rect.Top - offset && pt.Y < rect.Bottom + offset;
        }

        public static Size MeasureString(this LuckyFont lf, string text)
        {
            return Manager.Instance.Controller.MeasureString(lf, text);
        }

        /// <summary>
        /// Measures the bounding box of the glyph outline built by GraphicsPath, not the layout
        /// box, so blank space around the ink is left out. The result adds 1 and then truncates, so
        /// a width of 10.4 gives 11.
        /// </summary>
        public static SizeF MeasureString(this Font font, string text)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;

            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.AddString(text, font.FontFamily, (int)font.Style, font.Size,
                new PointF(0, 0), StringFormat.GenericTypographic);

            RectangleF rect = gp.GetBounds();
            gp.Dispose();
            sf.Dispose();

            return new SizeF(rect.Width + 1, rect.Height + 1).ToSize();
        }

        /// <summary>
        /// Exact, case-sensitive match against the defined FontStyle names. Combined flags like
        /// "Bold, Italic", null or unknown text all fall back to Regular.
        /// </summary>
        public static FontStyle ToFontStyle(this string text)
        {
            foreach (FontStyle fs in System.Enum.GetValues(typeof(FontStyle)))
            {
                if (fs.ToString() == text) return fs;   
            }
            return FontStyle.Regular;
        }

        /// <summary>
        /// Same lookup and fallback as ToFontStyle.
        /// </summary>
        public static FontStyle ToFontWeight(this string text)
        {
            foreach (FontStyle fs in System.Enum.GetValues(typeof(FontStyle)))
            {
                if (fs.ToString() == text) return fs;
            }
            return FontStyle.Regular;
        }
    }
}
