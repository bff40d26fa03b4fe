/*
 * Builds rounded-rectangle outlines as a GraphicsPath, or as a Region wrapped around that path.
 * GetRoundedRectRgn calls GetRoundedRectPath and passes its null through when the rectangle has no
 * area.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Builds the rounded outlines of the palette's elements, balloons and tooltips.
    /// </summary>
    internal static class RegionWorker
    {
        /// <summary>
        /// Null when the rectangle is empty.
        /// </summary>
        public static Region GetRoundedRectRgn(Rectangle rect, int radius)
        {
            GraphicsPath path = GetRoundedRectPath(rect, radius);
            return path == null ? null : new Region(path);
        }

        public static GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            // A zero or negative width or height yields null rather than an empty path.
            if (rect.Width <= 0 || rect.Height <= 0) return null;

            GraphicsPath path = new GraphicsPath();
            int diameter = 2 * radius;
            // A radius that is zero or less, or whose diameter exceeds either side, falls back to
            // square corners.
            if (radius <= 0 || diameter > rect.Width || diameter > rect.Height)
            {
                path.AddRectangle(rect);
                return path;
            }
            // Four quarter arcs run clockwise from the top-left corner, and GDI+ joins them with
            // straight edges. For a 100x40 rectangle with radius 10, each arc sits in a 20x20
            // square in its corner.
            path.AddArc(rect.Left, rect.Top, diameter, diameter, 180, 90);
            path.AddArc(rect.Right - diameter, rect.Top, diameter, diameter, 270, 90);
            path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(rect.Left, rect.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
