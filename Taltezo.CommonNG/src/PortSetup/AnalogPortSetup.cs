/*
 * Base for analog output setups, each of which needs a non-empty logical channel. Subclasses state
 * which port and value types they support and whether the channel and interval can be edited,
 * while this class holds the calibration values. It also maps value types to and from their short
 * config text. A setup is invalid when its channel equals the INVALID marker, and a new setup's
 * direction is Output.
 */
using System;
using Taltezo.CommonNG.PortSetup.Enums;

namespace Taltezo.CommonNG.PortSetup
{
    /// <summary>
    /// Analog output named by its logical channel. Function setups use Gain and Offset, MinMax
    /// setups use MinValue and MaxValue.
    /// </summary>
    public abstract class AnalogPortSetup : PortSetup
    {
        #region Constructors (1)

        protected AnalogPortSetup(string channel)
        {
            // Null and empty both throw; a channel of only whitespace is accepted.
            if (string.IsNullOrEmpty(channel))
            {
                throw new ArgumentException("An analog port needs a channel", "channel");
            }
            Channel = channel;
        }

        #endregion Constructors

        #region Properties (13)

        public string Channel { get; protected set; }

        public double Gain { get; set; }

        public double Offset { get; set; }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public int Interval { get; set; }

        public AnalogValueType ValueType { get; set; }

        public AnalogPortType Type { get; set; }

        public abstract bool ChannelIsReadOnly { get; }

        public abstract AnalogPortType SupportedTypes { get; }

        public abstract AnalogValueType SupportedValueTypes { get; }

        public abstract bool IntervalAvailable { get; }

        public override bool IsInvalid
        {
            // Compared without case, so any spelling of the INVALID marker makes the setup
            // invalid.
            get { return string.Equals(Channel, INVALID, StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Unlike Channel, direction can be set from outside; a new setup starts as Output.
        /// </summary>
        public override PortDirection Direction { get; set; } = PortDirection.Output;

        #endregion Properties

        #region Methods (2)

        /// <summary>
        /// Trims and lower-cases first, so " V " gives Voltage; null, empty and unknown text give
        /// Unknown, and Angle has no text, so it can never come back from here.
        /// </summary>
        public static AnalogValueType ParseValueType(string valueTypeString)
        {
            switch ((valueTypeString ?? "").Trim().ToLowerInvariant())
            {
                case "v":
                    return AnalogValueType.Voltage;
                case "a":
                    return AnalogValueType.Current;
                case "rpm":
                    return AnalogValueType.Rpm;
                default:
                    return AnalogValueType.Unknown;
            }
        }

        /// <summary>
        /// Reverses ParseValueType for Voltage, Current and Rpm; Unknown and Angle give an empty
        /// string, which parses back as Unknown.
        /// </summary>
        public static string ValueTypeToShortString(AnalogValueType valueType)
        {
            switch (valueType)
            {
                case AnalogValueType.Voltage:
                    return "v";
                case AnalogValueType.Current:
                    return "a";
                case AnalogValueType.Rpm:
                    return "rpm";
                default:
                    return "";
            }
        }

        #endregion Methods
    }
}
