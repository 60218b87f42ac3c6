using System.Text.RegularExpressions;

namespace ExtensionMethods
{
    internal static class ExtensionMethods
    {
        /// <summary>
        /// Splits on every character that is not a letter or digit and capitalises each part:
        /// "vehicle_tracker" gives "VehicleTracker".
        /// </summary>
        public static string ToPascalCase(this string text)
        {
            return string.Concat(Regex.Split(text, "[^A-Za-z0-9]+")
                .Where(part => part.Length > 0)
                .Select(part => char.ToUpperInvariant(part[0]) + part.Substring(1)));
        }
    }
}
