using System.Collections;
using System.Drawing;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Splits text into lines that fit a width, breaking between words.
    /// </summary>
    internal static class WordWrapper
    {
        /// <summary>
        /// The first line starts indent pixels in. When not even its first word fits there, the
        /// list starts with an empty string, which stands for a line break. A word wider than a
        /// whole line gets a line of its own.
        /// </summary>
        public static ArrayList SplitLine(string text, Font font, int width, Graphics g, int indent)
        {
            ArrayList lines = new ArrayList();
            if (string.IsNullOrEmpty(text)) return lines;

            string line = "";
            int room = width - indent;
            foreach (string word in text.Split(' '))
            {
                string candidate = line.Length == 0 ? word : line + " " + word;
                if (g.MeasureString(candidate, font).Width <= room || (line.Length == 0 && room == width))
                {
                    line = candidate;
                    continue;
                }
                // The word does not fit: close the current line (or, at an indent, break first).
                lines.Add(line);
                line = word;
                room = width;
            }
            lines.Add(line);
            return lines;
        }
    }
}
