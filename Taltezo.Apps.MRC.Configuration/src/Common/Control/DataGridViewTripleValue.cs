/*
 * Holds an immutable set of three floats shown and edited by the triple cells, and converts it to
 * and from text. TryParse and Parse read three numbers separated by single whitespace characters,
 * using the decimal separator of ENFormat.FrameworkCulture. ToString writes the three numbers
 * separated by spaces with a fixed number of decimals. The TypeConverter attribute links the type
 * to DataGridViewTripleValueConverter.
 */
using System;
using System.Text.RegularExpressions;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.Apps.MRC.Configuration.Common.Control
{
    [System.ComponentModel.TypeConverter(typeof(DataGridViewTripleValueConverter))]
    public sealed class DataGridViewTripleValue
    {
        /// <summary>
        /// Every part is NaN; Parse also returns this value when the text does not match.
        /// </summary>
        public DataGridViewTripleValue()
        {
            First = float.NaN;
            Second = float.NaN;
            Third = float.NaN;
        }

        public DataGridViewTripleValue(float first, float second, float third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public float First { get; }
        public float Second { get; }
        public float Third { get; }

        public static bool TryParse(string candidate, out DataGridViewTripleValue value)
        {
            value = null;

            // The separator is escaped so that a '.' is matched literally and not as a regex
            // wildcard.
            string decimalSeparatorEscaped = Regex.Escape(ENFormat.FrameworkCulture.NumberFormat.NumberDecimalSeparator);

            // matches: [-][numbers][optional decimalseparator][numbers][optional decimalseparator[numbers]], for instancce: '-1234.56', but not 'x1234', '1x234', '-12a34.56'
            string pattern = @"^(-?\d+" + decimalSeparatorEscaped + "?\\d*)" + @"\s" +
                                    "(-?\\d+" + decimalSeparatorEscaped + "?\\d*)" +
                                    @"\s" +
                                    "(-?\\d+" + decimalSeparatorEscaped + "?\\d*)$";

            // Each number needs at least one leading digit, and exactly one whitespace character
            // separates the numbers. With '.' as separator, "1.5 -2 3." matches, but ".5 1 2" and
            // "1  2 3" do not. A null candidate makes Regex.Match throw ArgumentNullException.
            Match match = Regex.Match(candidate, pattern);

            if (match.Success)
            {
                float first = ENFormat.StringToFloat(match.Groups[1].Value);
                float second = ENFormat.StringToFloat(match.Groups[2].Value);
                float third = ENFormat.StringToFloat(match.Groups[3].Value);

                value = new DataGridViewTripleValue(first, second, third);
            }
            return match.Success;
        }

        /// <summary>
        /// Never fails on text that does not match; it returns an all-NaN value instead.
        /// </summary>
        public static DataGridViewTripleValue Parse(string candidate)
        {
            DataGridViewTripleValue value;
            if (!TryParse(candidate, out value))
            {
                value = new DataGridViewTripleValue();
            }

            return value;
        }

        /// <summary>
        /// float.Equals treats NaN as equal to NaN, so two default values compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            DataGridViewTripleValue validObj = obj as DataGridViewTripleValue;
            if (validObj != null)
            {
                return validObj.First.Equals(First) && validObj.Second.Equals(Second) && validObj.Third.Equals(Third);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // XOR of the three hashes keeps equal values hashing alike; values whose parts are
            // reordered collide.
            return First.GetHashCode() ^ Second.GetHashCode() ^ Third.GetHashCode();
        }

        public override string ToString()
        {
            return ToString(2);
        }

        /// <summary>
        /// Builds the format from decimals: 3 gives "0.000", and 0 or less gives "0". With '.' as
        /// separator, (1.5, -2, 0) and 2 decimals give "1.50 -2.00 0.00".
        /// </summary>
        public string ToString(int decimals)
        {
            System.Text.StringBuilder numberFormatBuilder = new System.Text.StringBuilder("0");
            if (decimals > 0)
            {
                numberFormatBuilder.Append(".");
            }

            while (decimals > 0)
            {
                numberFormatBuilder.Append("0");
                decimals--;
            }

            string numberFormat = numberFormatBuilder.ToString();
            
            return ENFormat.FloatToString(First, numberFormat) + " " + ENFormat.FloatToString(Second, numberFormat) + " " + ENFormat.FloatToString(Third, numberFormat);
        }
    }
}
