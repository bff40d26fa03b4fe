/*
 * Precomputes an easing curve once by drawing a cubic Bezier in black from the top-left to the
 * bottom-right corner of a white 100x100 bitmap. For each pixel column it records the row where
 * the curve sits. GetBezierPercent then turns an animation progress fraction into a 0..1 curve
 * value with a table lookup, so no Bezier math runs per call.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Binary;
#endregion

namespace Autodesk.InfoCenter
{
    class AnimationAccelerator
    {
        static AnimationAccelerator()
        {
            mBezierHeight = new int[100];
            Bitmap bmp = new Bitmap(100, 100);
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.White);
            g.DrawBezier(new Pen(Color.Black), 0, 0, 0.5f * bmp.Width, 0.7f * bmp.Height, 0.75f * bmp.Width, 0.9f * bmp.Height, bmp.Width - 1, bmp.Height - 1);
            for (int i = 0; i < bmp.Width; i++)
            {
                int j = bmp.Height - 1;

                // Scans upward from the bottom row and stops at the first black pixel. If no black
                // pixel is found by row 1, the loop leaves j at 0.
                for (; j > 0; j--)
                {
                    if (bmp.GetPixel(i, j).R == 0) break;
                }

                mBezierHeight[i] = j;

            }
        }
        public static double GetBezierPercent(double percent)
        {
            // Truncates to a column index: 0.427 gives 42 and returns mBezierHeight[42] / 100.
            // Inputs at or beyond either end are clamped to exactly 0 or 1.
            int pos = (int)(percent * 100);
            if (pos >= 100)
                return 1.0;
            if (pos <= 0)
                return 0.0;
            return (double)mBezierHeight[pos] / 100;
        }
        private static int[] mBezierHeight;
    }
}
