using Taltezo.Infrastructure.Calculations;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.Infrastructure.Conversion
{
    /// <summary>
    /// Angles are shown and typed in degrees and kept in radians.
    /// </summary>
    public static class Angle
    {
        public static double ParseAngle(string text, int precision)
        {
            return StxMath.DegToRad(ENFormat.StringToDouble(text, precision));
        }

        public static string FormatAngle(double radians, string format)
        {
            return ENFormat.DoubleToString(StxMath.RadToDeg(radians), format);
        }

        public static string Unit(double radians = 0.0)
        {
            return "°";
        }
    }
}
