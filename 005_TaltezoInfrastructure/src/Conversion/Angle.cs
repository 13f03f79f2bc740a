using System;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.Infrastructure.Conversion
{
    public static class Angle
    {
        public static double ParseAngle(string text, int precision)
        {
            var value = ENFormat.StringToDouble(text);
            return double.IsNaN(value) ? value : Math.Round(value, precision);
        }

        public static string FormatAngle(double degrees, string format)
        {
            return degrees.ToString(format, ENFormat.FrameworkCulture);
        }

        public static string Unit(double degrees = 0.0)
        {
            return "°";
        }
    }
}
