using System.Drawing;

namespace TalriTiaAppUtilities.Common
{
    /// <summary>
    /// Clips segments and rays against an axis-aligned rectangle in screen coordinates, where y
    /// grows downward: top is the smaller y and "Above" means y &lt; top.
    /// </summary>
    public static class LineRectangleIntersection
    {
        public enum Location
        {
            Inside = 0, // 0000
            Left = 1,   // 0001
            Above = 2,  // 0010
            Right = 4,  // 0100
            Below = 8   // 1000
        };

        /// <summary>
        /// Returns a bitmask of the Location flags. Edges count as inside, so a point exactly on a
        /// border gets 0. For example, x &lt; left together with y &gt; bottom gives 1 | 8 = 9.
        /// </summary>
        public static int GetLocationCode(double x, double y, double left, double top,
            double right, double bottom)
        {
            int locationCode = 0;

            if (x < left)
            {
                locationCode |= (int)Location.Left;
            }
            if (y < top)
            {
                locationCode |= (int)Location.Above;
            }
            if (x > right)
            {
                locationCode |= (int)Location.Right;
            }
            if (y > bottom)
            {
                locationCode |= (int)Location.Below;
            }

            return locationCode;
        }

        // Cohen-Sutherland clipping algorithm clips a line from
        // P0 = (x0, y0) to P1 = (x1, y1) against a rectangle with 
        // diagonal from (xmin, ymin) to (xmax, ymax).
        public static bool ComputeIntersection(double x1, double y1, double x2, double y2,
            double left, double top, double right, double bottom,
            ref double ix1, ref double iy1, ref double ix2, ref double iy2)
        {
            // compute outcodes for P0, P1, and whatever point lies outside the clip rectangle
            int locationCode1 = GetLocationCode(x1, y1, left, top, right, bottom);
            int locationCode2 = GetLocationCode(x2, y2, left, top, right, bottom);
            // Accept when both endpoints are inside. Reject when both share an outside bit, which
            // puts the whole segment beyond one edge.
            bool accept = (locationCode1 | locationCode2) == 0;
            bool reject = ((locationCode1 & locationCode2) != 0);

            // Swaps are counted so that the endpoint order can be restored after the loop.
            int numberOfSwaps = 0;
            // Each pass moves the outside endpoint onto one edge line and recomputes both codes.
            // The loop ends as soon as the segment is accepted or rejected.
            while (!reject && !accept)
            {
                // If a segment can be trivially rejected or accepted, 
                //   it is handled, and the algorithm returns.
                // Otherwise, at least one of the line's endpoints lies outside the rectangle's boundaries. 
                // Then outcodes for the outside endpoint is tested, and the line is clipped against the 
                //   boundary line with `1' in its corresponding position in the outcode. 
                // Test starts from the left, and continue in the clockwise direction: left, top, right, and bottom.

                // Select an outside point
                if (locationCode1 == 0)
                {
                    // Swap P0 and P1 if so that P0 is always outise the rectangle
                    Utils.Swap(ref x1, ref x2);
                    Utils.Swap(ref y1, ref y2);
                    Utils.Swap(ref locationCode1, ref locationCode2);
                    numberOfSwaps++;
                }

                // Now find the intersection point;
                if ((locationCode1 & (int)Location.Left) != 0)
                {
                    // Divide line at left edge of clipping window
                    y1 += (y2 - y1) * (left - x1) / (x2 - x1);
                    // x1 is assigned after y1 because the y formula needs the old x1. The divisor
                    // is never zero: the Left bit means x1 < left, and x2 < left too would have
                    // shared the bit and been rejected.
                    x1 = left;
                }
                else if ((locationCode1 & (int)Location.Above) != 0)
                {
                    // Divide line at top edge of clipping window
                    x1 += (x2 - x1) * (top - y1) / (y2 - y1);
                    // Same ordering rule as for the left edge. Here y2 - y1 cannot be zero because
                    // y2 >= top while y1 < top.
                    y1 = top;
                }
                else if ((locationCode1 & (int)Location.Right) != 0)
                {
                    // Divide line at right edge of clipping window
                    y1 += (y2 - y1) * (right - x1) / (x2 - x1);
                    x1 = right;
                }
                else if ((locationCode1 & (int)Location.Below) != 0)
                {
                    // Divide line at bottom edge of clipping window
                    x1 += (x2 - x1) * (bottom - y1) / (y2 - y1);
                    y1 = bottom;
                }

                // Prepare for the next iteration
                locationCode1 = GetLocationCode(x1, y1, left, top, right, bottom);
                locationCode2 = GetLocationCode(x2, y2, left, top, right, bottom);
                accept = (locationCode1 | locationCode2) == 0;
                reject = ((locationCode1 & locationCode2) != 0);
            }

            // An odd number of swaps leaves the endpoints exchanged. Swapping back keeps ix1/iy1
            // tied to the caller's first point.
            if (numberOfSwaps % 2 != 0)
            {
                Utils.Swap(ref x1, ref x2);
                Utils.Swap(ref y1, ref y2);
            }

            // The outputs are written even on rejection, and then hold partly clipped coordinates.
            // Only the return value says whether they are meaningful.
            ix1 = x1;
            iy1 = y1;
            ix2 = x2;
            iy2 = y2;
            return accept;
        }

        /// <summary>
        /// Casts a ray from (x, y) at an angle in radians, counter-clockwise on screen. The end of
        /// the ray is the clipped far point.
        /// </summary>
        public static bool ComputeIntersection(double x, double y, double angle,
            double left, double top, double right, double bottom,
            ref double ix, ref double iy)
        {
            // The rectangle diagonal plus one pixel. This is long enough to leave the rectangle
            // from any point inside it. For 0..99 on both axes: sqrt(100² + 100²) ≈ 141.4.
            double length = System.Math.Sqrt(Utils.Sqr(right - left + 1) + Utils.Sqr(bottom - top + 1));

            double x1 = x;
            double y1 = y;
            double x2 = x + System.Math.Cos(angle) * length;
            // Sine is subtracted because y grows downward, so positive angles point up on screen.
            double y2 = y - System.Math.Sin(angle) * length;

            double ix2 = x;
            double iy2 = y;

            bool result = ComputeIntersection(x1, y1, x2, y2,
                left, top, right, bottom,
                ref ix, ref iy, ref ix2, ref iy2);
            // Only the clipped far end is returned. The call wrote the clipped start into ix/iy,
            // and it is overwritten here.
            ix = ix2;
            iy = iy2;

            return result;
        }

        /// <summary>
        /// RectangleF.Right and Bottom are X + Width and Y + Height. Results are narrowed from
        /// double to float.
        /// </summary>
        public static bool ComputeIntersection(PointF point1, PointF point2, RectangleF rectangle,
            ref PointF intersectionPoint1, ref PointF intersectionPoint2)
        {
            double ix1 = 0.0;
            double iy1 = 0.0;
            double ix2 = 0.0;
            double iy2 = 0.0;
            bool result = ComputeIntersection(
                point1.X, point1.Y, point2.X, point2.Y,
                rectangle.Left, rectangle.Top,
                rectangle.Right, rectangle.Bottom,
                ref ix1, ref iy1, ref ix2, ref iy2);

            intersectionPoint1 = new PointF((float)ix1, (float)iy1);
            intersectionPoint2 = new PointF((float)ix2, (float)iy2);

            return result;
        }

        public static bool ComputeIntersection(PointF center, double angle, RectangleF rectangle,
            ref PointF intersectionPoint)
        {
            double ix = center.X;
            double iy = center.Y;

            bool result = ComputeIntersection(
                center.X, center.Y, angle,
                rectangle.Left, rectangle.Top,
                rectangle.Right, rectangle.Bottom,
                ref ix, ref iy);
            intersectionPoint = new PointF((float)ix, (float)iy);

            return result;
        }
    }
}
