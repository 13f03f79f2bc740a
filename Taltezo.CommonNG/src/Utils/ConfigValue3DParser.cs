/*
 * Splits a text value on spaces and tabs into a Value3D, and formats three floats back into text
 * using the framework culture.
 */
using System;
using System.Globalization;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.CommonNG.Utils
{
    /// <summary>
    /// Reads and writes config values holding three space-separated numbers, such as "1.5 -2.0 0.25".
    /// </summary>
    public static class ConfigValue3DParser
    {
        private const string DefaultFormat = "{0:0.000} {1:0.000} {2:0.000}";

        public static Value3D ParseValue3D(string value)
        {
            // Null reads as an empty string, and runs of blanks give no empty parts. So "1.5
            // -2.0" yields 1.5, -2.0 and NaN, and any parts after the third are ignored.
            var parts = (value ?? string.Empty).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            return new Value3D(ParsePart(parts, 0), ParsePart(parts, 1), ParsePart(parts, 2));
        }

        public static string BuildValue3D(string format, float x, float y, float z)
        {
            return string.Format(ENFormat.FrameworkCulture, format, x, y, z);
        }

        public static string BuildValue3D(float x, float y, float z)
        {
            return BuildValue3D(DefaultFormat, x, y, z);
        }

        private static double ParsePart(string[] parts, int index)
        {
            double result;
            // A missing or unparsable part becomes NaN instead of throwing.
            if (index < parts.Length && double.TryParse(parts[index], NumberStyles.Float, ENFormat.NumberFormat, out result))
            {
                return result;
            }
            return double.NaN;
        }
    }
}
