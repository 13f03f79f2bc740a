/*
 * Reads and writes the configuration line of a Seapath analog output channel. Parse matches text
 * such as "AnalogOut2 1.5 -0.25 v", maps the channel number through InterfaceResolver to a logical
 * name, and builds the setup with a factory method. ToConfigString resolves the logical name back
 * to a physical name and writes the numbers with four decimals. A null from Parse tells
 * PortSetupFactory to try its next parser.
 */
using System;
using System.Text.RegularExpressions;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.CommonNG.PortSetup
{
    public class SeapathAnalogPortSetup : AnalogPortSetup
    {
        #region Constants (1)

        /// <summary>
        /// Anchored at both ends and applied ignoring case. It expects the channel digits, then two
        /// signed decimals, then a final a or v, separated by whitespace. A dot needs digits after
        /// it, so "1." fails.
        /// </summary>
        private const string ANALOG_PORT_PATTERN = @"^AnalogOut(?<Channel>\d+)\s+(?:(?:(?<Gain>-?\d+(?:\.\d+)?)\s+(?<Offset>-?\d+(?:\.\d+)?)\s+(?<ValueType>a|v))|(?:(?<MinValue>-?\d+(?:\.\d+)?)\s+(?<MaxValue>-?\d+(?:\.\d+)?)\s+(?<ValueType>a|v)))$";

        #endregion Constants

        #region Constructors (1)

        public SeapathAnalogPortSetup(string channel) : base(channel)
        {
        }

        #endregion Constructors

        #region Properties (4)

        /// <summary>
        /// These overrides fix the capabilities: the channel is read-only, the type is Function,
        /// values are Voltage only, and no interval is offered.
        /// </summary>
        public override bool ChannelIsReadOnly { get { return true; } }

        public override AnalogPortType SupportedTypes { get { return AnalogPortType.Function; } }

        public override AnalogValueType SupportedValueTypes { get { return AnalogValueType.Voltage; } }

        public override bool IntervalAvailable { get { return false; } }
        
        #endregion Properties

        #region Methods (4)

        // Public Methods (4) 

        public static SeapathAnalogPortSetup Parse(string candidate)
        {
            // Trim runs first so that surrounding whitespace does not defeat the anchors. A null
            // candidate throws here.
            var match = Regex.Match(candidate.Trim(), ANALOG_PORT_PATTERN, RegexOptions.IgnoreCase);
            if (match.Success)
            {
                SeapathAnalogPortSetup returnVal = null;
                // For "AnalogOut2 ..." the lookup key is "adc2". A null or empty answer leaves
                // returnVal null.
                string logicalName = InterfaceResolver.GetLogicalName("adc" +match.Groups["Channel"].Value);
                if (!string.IsNullOrEmpty(logicalName))
                {
                    // A non-empty Gain group selects the gain and offset form. For "AnalogOut2 1.5
                    // -0.25 v", gain is 1.5, offset is -0.25, and the type comes from
                    // ParseValueType("v").
                    if (match.Groups["Gain"].Length > 0)
                    {
                        var gain = ENFormat.StringToDouble(match.Groups["Gain"].Value);
                        var offset = ENFormat.StringToDouble(match.Groups["Offset"].Value);
                        var valueType = ParseValueType(match.Groups["ValueType"].Value);
                        returnVal = CreateFunctionSetup(logicalName, gain, offset, valueType);
                    }
                    else
                    {
                        var minValue = ENFormat.StringToDouble(match.Groups["MinValue"].Value);
                        var maxValue = ENFormat.StringToDouble(match.Groups["MaxValue"].Value);
                        var valueType = ParseValueType(match.Groups["ValueType"].Value);
                        returnVal = CreateMinMaxSetup(logicalName, minValue, maxValue, valueType);
                    }
                }
                return returnVal;
            }
            return null;
        }

        public static SeapathAnalogPortSetup CreateFunctionSetup(string channel, double gain, double offset, AnalogValueType type)
        {
            SeapathAnalogPortSetup setup;
            // An ArgumentException from the constructor or an initializer setter yields null
            // instead of propagating, so Parse returns null as well.
            try
            {
            setup = new SeapathAnalogPortSetup(channel) { Gain = gain, Offset = offset, ValueType = type, Type = AnalogPortType.Function };
            }
            catch (ArgumentException)
            {
                setup = null;
            }
            return setup;
        }
        
        public static SeapathAnalogPortSetup CreateMinMaxSetup(string channel, double minValue, double maxValue, AnalogValueType type)
        {
            SeapathAnalogPortSetup setup;
            try
            {
            setup = new SeapathAnalogPortSetup(channel) { MinValue = minValue, MaxValue = maxValue, ValueType = type, Type = AnalogPortType.MinMax };
            }
            catch (ArgumentException)
            {
                setup = null;
            }
            return setup;
        }

        public override string ToDisplayString()
        {
            return Type == AnalogPortType.Function 
                   ? String.Format(ENFormat.FrameworkCulture, "Gain: {0:0.0000}, offset: {1:0.0000}", Gain, Offset)
                   : String.Format(ENFormat.FrameworkCulture, "Min: {0:0.0000}, max: {1:0.000}", MinValue, MaxValue);
        }

        /// <summary>
        /// For gain 1.5 and offset -0.25 this gives "&lt;physical&gt; 1.5000 -0.2500" followed by
        /// the short form of ValueType. Both branches share one layout.
        /// </summary>
        public override string ToConfigString()
        {
            string physicalName = InterfaceResolver.GetPhysicalName(Channel);
            return Type == AnalogPortType.Function 
                   ? String.Format(ENFormat.FrameworkCulture, "{0} {1:0.0000} {2:0.0000} {3}", physicalName, Gain, Offset, ValueTypeToShortString(ValueType))
                   : String.Format(ENFormat.FrameworkCulture, "{0} {1:0.0000} {2:0.0000} {3}", physicalName, MinValue, MaxValue, ValueTypeToShortString(ValueType));
        }

        #endregion Methods
    }
}
