/*
 * Extension methods for geometry: AddX and AddY return a copy of a PointF moved along one axis.
 * The first IsIn overload tests whether a Point is strictly inside a rectangle. The second
 * overload calls the first against four bands that straddle the rectangle's edges.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Obremex.LuckyDraw
{
    public static class GdiTools
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF AddX(this PointF point, float offset)
        {
            // PointF is a struct, so the caller's point stays as it was and the moved copy is
            // returned.
            return new PointF(point.X + offset, point.Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF AddY(this PointF point, float offset)
        {
            return new PointF(point.X, point.Y + offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsIn(this Point point, System.Drawing.Rectangle rect)
        {
            // All four comparisons are strict, so points on an edge count as outside: for Left 10
            // and Width 5, Right is 15 and only x from 11 to 14 pass.
            return point.X < rect.Right && point.X > rect.Left && point.Y > rect.Top && point.Y < rect.Bottom;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsIn(this Point point, System.Drawing.Rectangle rect, int offset)
        {
            // The band is centred on the edge and reaches offset pixels to each side. For Left=10,
            // offset 2, x from 8 to 12 match. With offset 0, only the edge itself matches.
            var leftBand = new System.Drawing.Rectangle(rect.Left - offset - 1, rect.Top, 2 + offset * 2, rect.Height);
            // Each band inherits the strict test, so the exact corners never match: (Left, Top)
            // fails the left band because y is not above Top, and fails the top band because x is
            // not past Left.
            if (point.IsIn(leftBand)) {
                return true;
            }
            var rightBand = new System.Drawing.Rectangle(rect.Right - offset - 1, rect.Top, 2 + offset * 2, rect.Height);
            if (point.IsIn(rightBand)) {
                return true;
            }
            var topBand = new System.Drawing.Rectangle(rect.Left, rect.Top - offset - 1, rect.Width, 2 + offset * 2);
            if (point.IsIn(topBand)) {
                return true;
            }
            var bottomBand = new System.Drawing.Rectangle(rect.Left, rect.Bottom - offset - 1, rect.Width, 2 + offset * 2);
            if (point.IsIn(bottomBand)) {
                return true;
            }
            return false;
        }
    }
}
