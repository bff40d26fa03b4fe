using System.Collections.Generic;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The regions the communication center offers, by display name, with their country codes.
    /// </summary>
    internal static class CountryHash
    {
        public static readonly Dictionary<string, string> Countries = new Dictionary<string, string>
        {
            { "Australia", "AU" },
            { "Canada", "CA" },
            { "France", "FR" },
            { "Germany", "DE" },
            { "Italy", "IT" },
            { "Japan", "JP" },
            { "United Kingdom", "GB" },
            { "United States", "US" },
        };
    }
}
