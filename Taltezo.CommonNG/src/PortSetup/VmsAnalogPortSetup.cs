/*
 * Parses and writes one analog input line and holds it as a fixed min/max input. Parse checks the
 * trimmed line against a pattern, maps the physical channel to a logical name, and passes the
 * numbers to Create, which sets them through the base-class properties. ToConfigString turns the
 * logical channel back into its physical name. A failed match, an unknown channel or a rejected
 * value gives null.
 */
using System;
using System.Text.RegularExpressions;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.CommonNG.PortSetup
{
    /// <summary>
    /// Analog input sampled at an interval and scaled between a minimum and a maximum, written as
    /// "&lt;physical&gt; &lt;interval ms&gt; &lt;min&gt; &lt;max&gt; &lt;value type&gt;", e.g. "adc1 250 0.0000 100.0000 rpm".
    /// </summary>
    public class VmsAnalogPortSetup : AnalogPortSetup
    {
        /// <summary>
        /// The whole line must match, case-insensitively: an adc channel with digits, an unsigned
        /// integer interval, min and max as optionally signed decimals without an exponent, and a
        /// value type of a, v or rpm, all separated by whitespace.
        /// </summary>
        private const string VMS_ANALOG_PORT_PATTERN = @"^(?<Channel>adc\d+)\s+(?<Interval>\d+)\s+(?<MinValue>-?\d+(?:\.\d+)?)\s+(?<MaxValue>-?\d+(?:\.\d+)?)\s+(?<ValueType>a|v|rpm)$";

        public VmsAnalogPortSetup(string channel) : base(channel)
        {
            Type = AnalogPortType.MinMax;
            Direction = PortDirection.Input;
        }

        public override bool ChannelIsReadOnly { get { return true; } }

        public override AnalogPortType SupportedTypes { get { return AnalogPortType.MinMax; } }

        public override AnalogValueType SupportedValueTypes { get { return AnalogValueType.Rpm; } }

        public override bool IntervalAvailable { get { return true; } }

        public static VmsAnalogPortSetup Parse(string candidate)
        {
            var match = Regex.Match(candidate.Trim(), VMS_ANALOG_PORT_PATTERN, RegexOptions.IgnoreCase);
            if (!match.Success) return null;

            // A null or empty logical name means the physical channel is unknown, and the line is
            // rejected.
            string logicalName = InterfaceResolver.GetLogicalName(match.Groups["Channel"].Value);
            if (string.IsNullOrEmpty(logicalName)) return null;

            // E.g. "adc1 250 0.0000 100.0000 rpm" gives interval 250, min 0 and max 100, with the
            // value type taken from ParseValueType("rpm").
            return Create(logicalName,
                          int.Parse(match.Groups["Interval"].Value, ENFormat.FrameworkCulture),
                          ENFormat.StringToDouble(match.Groups["MinValue"].Value),
                          ENFormat.StringToDouble(match.Groups["MaxValue"].Value),
                          ParseValueType(match.Groups["ValueType"].Value));
        }

        public static VmsAnalogPortSetup Create(string channel, int interval, double minValue, double maxValue, AnalogValueType type)
        {
            // An ArgumentException raised while constructing or setting the properties becomes
            // null, so Parse reports bad values the same way as a bad line.
            try
            {
                return new VmsAnalogPortSetup(channel) { Interval = interval, MinValue = minValue, MaxValue = maxValue, ValueType = type };
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        public override string ToDisplayString()
        {
            return String.Format(ENFormat.FrameworkCulture, "Interval: {0} ms, min: {1:0.0000}, max: {2:0.0000}", Interval, MinValue, MaxValue);
        }

        public override string ToConfigString()
        {
            // Min and max are written with four decimals, so 100 becomes "100.0000", which the
            // parse pattern accepts again.
            return String.Format(ENFormat.FrameworkCulture, "{0} {1} {2:0.0000} {3:0.0000} {4}",
                InterfaceResolver.GetPhysicalName(Channel), Interval, MinValue, MaxValue, ValueTypeToShortString(ValueType));
        }
    }
}
