// Stand-in for the host CAD program's distance parsing (Autodesk.AutoCAD.Runtime.Converter and
// Autodesk.AutoCAD.DatabaseServices.DistanceUnitFormat): only the members the parts call.
using System.Globalization;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Unlike the host's own enum, this stub has no Current member (-1, the drawing's current unit
    /// format), so code that names it does not build here.
    /// </summary>
    public enum DistanceUnitFormat
    {
        Scientific = 1,
        Decimal = 2,
        Engineering = 3,
        Architectural = 4,
        Fractional = 5,
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    public static partial class Converter
    {
        private const string Number = @"\d+(?:\.\d+)?";
        private const string Fraction = @"(?:(?:(?<whole>\d+)[ -])?(?<num>\d+)/(?<den>\d+)|(?<whole>\d+))";

        /// <summary>The distance the text gives in the format: scientific and decimal numbers, feet and
        /// inches (1'-2.5" engineering, 1'-2 1/2" architectural; a foot is 12 units) or fractions (2 1/2).</summary>
        public static double StringToDistance(string value, DistanceUnitFormat format)
        {
            string text = (value ?? "").Trim();
            if (format == DistanceUnitFormat.Scientific || format == DistanceUnitFormat.Decimal)
            {
                NumberStyles styles = format == DistanceUnitFormat.Decimal ? NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint : NumberStyles.Float;
                if (double.TryParse(text, styles, CultureInfo.InvariantCulture, out double number)) return number;
            }
            else
            {
                string inches = format == DistanceUnitFormat.Engineering ? "(?<whole>" + Number + ")" : Fraction;
                string pattern = format == DistanceUnitFormat.Fractional ? "^" + Fraction + "$" : @"^(?:(?<feet>" + Number + @")'\s*-?\s*)?(?:" + inches + "\"?)?$";
                Match m = Regex.Match(text, pattern);
                if (m.Success && text.Length > 0 && (!m.Groups["den"].Success || double.Parse(m.Groups["den"].Value) > 0))
                    return Part(m, "feet") * 12 + Part(m, "whole") + (m.Groups["num"].Success ? Part(m, "num") / Part(m, "den") : 0);
            }
            throw new Exception(ErrorStatus.InvalidInput, "not a distance: " + value);
        }

        private static double Part(Match m, string group) => m.Groups[group].Success ? double.Parse(m.Groups[group].Value, CultureInfo.InvariantCulture) : 0;
    }
}
