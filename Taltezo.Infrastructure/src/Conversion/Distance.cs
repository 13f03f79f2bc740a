/*
 * Formats meters with the "0.00" pattern through ENFormat; Unit ignores its argument and always
 * returns "m".
 */
using Taltezo.Infrastructure.i18n;

namespace Taltezo.Infrastructure.Conversion
{
    public static class Distance
    {
        public static string FormatDistance(float meters)
        {
            return ENFormat.FloatToString(meters, "0.00");
        }

        public static string Unit(float meters = 0f)
        {
            return "m";
        }
    }
}
