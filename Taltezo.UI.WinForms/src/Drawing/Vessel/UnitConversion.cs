using Taltezo.Infrastructure.Conversion;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// Distances as the user sees them. The current unit is the metre.
    /// </summary>
    public static class UnitConversion
    {
        public static string UnitDistance => Distance.Unit();

        public static double DistanceToCurrentUnit(double meters)
        {
            return meters;
        }

        public static double DistanceFromCurrentUnit(double value)
        {
            return value;
        }

        /// <summary>
        /// Reads a distance in the current unit and returns metres rounded to the precision;
        /// NaN when the text is no number.
        /// </summary>
        public static double ParseDistance(this string text, int precision)
        {
            return DistanceFromCurrentUnit(ENFormat.StringToDouble(text, precision));
        }

        public static string FormatDistance(this float meters, string format)
        {
            return FormatDistance((double)meters, format);
        }

        public static string FormatDistance(this double meters, string format)
        {
            return ENFormat.DoubleToString(DistanceToCurrentUnit(meters), format);
        }
    }
}
