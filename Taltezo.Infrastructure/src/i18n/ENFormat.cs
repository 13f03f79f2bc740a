using System;
using System.Globalization;

namespace Taltezo.Infrastructure.i18n
{
    public static class ENFormat
    {
        public static CultureInfo FrameworkCulture
        {
            get { return CultureInfo.InvariantCulture; }
        }

        public static IFormatProvider NumberFormat
        {
            get { return FrameworkCulture.NumberFormat; }
        }

        public static string DoubleToString(double value, string format)
        {
            return value.ToString(format, FrameworkCulture);
        }

        public static string DoubleToString(double value, string format, string nanText)
        {
            return double.IsNaN(value) ? nanText : DoubleToString(value, format);
        }

        public static string FloatToString(float value, string format)
        {
            return value.ToString(format, FrameworkCulture);
        }

        public static string FloatToString(float value, string format, string nanText)
        {
            return float.IsNaN(value) ? nanText : FloatToString(value, format);
        }

        public static double StringToDouble(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, FrameworkCulture, out value) ? value : double.NaN;
        }

        public static double StringToDouble(string text, int precision)
        {
            return Math.Round(StringToDouble(text), precision);
        }

        public static float StringToFloat(string text)
        {
            float value;
            return float.TryParse(text, NumberStyles.Float, FrameworkCulture, out value) ? value : float.NaN;
        }
    }
}
