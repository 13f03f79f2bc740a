/*
 * Reads and writes the configuration of one MRC serial output port as a single text line. Parse
 * uses a lazily built regular expression to split a line into port name, baud rate, framing,
 * optional RZ0 and EXP flags and a protocol section, and hands that section to MrcProtocol.
 * ToConfigString writes the same fields back in fixed columns so that Parse can read them again.
 * IsInvalid checks protocol-specific fields first and then defers to base validation. SetDirection
 * derives the port's data direction from its COM number. MrcUdpPortKey is a UDP port key that also
 * compares a port name.
 */
using log4net;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.Infrastructure.i18n;
using Taltezo.Sensors.MRUV;
using SolteTor.Helpers;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
    /// <summary>
    /// MRC serial port setup
    /// </summary>
    public class MrcSerialPortSetup : SerialPortSetup, IMrcPortSetup
    {
        #region Instance variables

        /// <summary>
        /// Logger for this class, obtained through reflection on the declaring type.
        /// </summary>
        static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        /// <summary>
        /// Built by the first Parse call and shared by every later call and instance; nothing
        /// outside this class can replace it.
        /// </summary>
        public static Regex MRCSerialRegex { get; private set; }
        #endregion

        #region Construction

        /// <summary>
        /// Name must look like "COM&lt;n&gt;": the first three characters are dropped and the rest
        /// must parse as an integer. For example, "COM12" gives PortNumber 12, while "COMA" throws
        /// FormatException.
        /// </summary>
        public MrcSerialPortSetup(SerialPortKey key)
            : base(key)
        {
            Name = key.PortName;
            PortNumber = int.Parse(Name.Substring(3));
        }

        /// <summary>
        /// Copy construction from a <see cref="MrcSerialPortSetup"/> instance
        /// </summary>
        /// <param name="from"></param>
        public MrcSerialPortSetup(MrcSerialPortSetup from)
            : base((SerialPortKey)from.PortKey)
        {
            // PortNumber is worked out again from the copied name rather than copied directly, so
            // it always matches Name.
            Name = from.Name;
            PortNumber = int.Parse(Name.Substring(3));
            BaudRate = from.BaudRate;
            DataBits = from.DataBits;
            Parity = from.Parity;
            StopBits = from.StopBits;
            Protocol = from.Protocol;
            Interval = from.Interval;
            Token = from.Token;
            Variables = from.Variables;
            IsTerminated = from.IsTerminated;
            Extrapolate = from.Extrapolate;
            Talker = from.Talker;
            MeasurementPointID = from.MeasurementPointID;
            Comment = from.Comment;
            Direction = from.Direction;
        }
        #endregion

        #region Properties

        /// <summary>
        /// COM port name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Numeric portion of port name
        /// </summary>
        public int PortNumber { get; }

        /// <summary>
        /// Output protocol
        /// </summary>
        public MRUVOutputProtocol Protocol { get; set; }

        /// <summary>
        /// Output interval
        /// </summary>
        public int Interval { get; set; }

        /// <summary>
        /// Token used by MRUV
        /// </summary>
        public int? Token { get; set; }

        /// <summary>
        /// Talker used when NMEA sentences
        /// </summary>
        public string Talker { get; set; }

        /// <summary>
        /// Measurement Point id
        /// </summary>
        public int? MeasurementPointID { get; set; }

        /// <summary>
        /// Select output values for protocol.
        /// </summary>
        public string Variables { get; set; }


        /// <summary>
        /// Comment
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Set by SetDirection from the port number, and compared in Equals.
        /// </summary>
        public override PortDirection Direction { get; set; }

        /// <summary>
        /// Written as the "RZ0" token in the config line, and read back from the optional
        /// Terminated group.
        /// </summary>
        public bool IsTerminated { get; set; }

        /// <summary>
        /// Written as the "EXP" token in the config line, and read back from the optional
        /// Extrapolate group.
        /// </summary>
        public bool Extrapolate { get; set; }

        public override bool IsInvalid
        {
            get
            {
                // Cleared first so that a valid setup reports an empty Message and not the text
                // from an earlier check.
                Message = string.Empty;

                // Protocol-specific checks run first. Base validation is reached only when they
                // pass, so Message reports the first problem found.
                // Assumed mapping: Synchro, NMEA0183andSCAM and NMEA0183andSCAMandSAE are not in MRUVOutputProtocol.
                switch (Protocol)
                {
                    case MRUVOutputProtocol.MRUBIN:
                    case MRUVOutputProtocol.NMEAP:
                        // MRUBIN and NMEAP both need a token. A Token of 0 still passes, because
                        // only null is rejected.
                        if (Token == null)
                        {
                            Message = $"No token has been defined for {Protocol.Description()}";
                            return true;
                        }

                        break;
                    case MRUVOutputProtocol.NMEAN:
                        // NMEAN needs a talker. Both null and "" are rejected.
                        if (string.IsNullOrEmpty(Talker))
                        {
                            Message = "NMEA Talker is undefined";
                            return true;
                        }

                        break;
                }

                // Every other protocol value, and any protocol that passes its own check, falls
                // through to the base serial validation.
                return base.IsInvalid;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns null and fills parseError at the first problem. On success parseError stays
        /// empty.
        /// </summary>
        public static MrcSerialPortSetup Parse(string candidate, out string parseError)
        {
            parseError = string.Empty;

            if (MRCSerialRegex == null)
            {
                // Note! Expect result from ToConfigString to match this RegEx
                MRCSerialRegex = new Regex(@"^(?<PortName>COM\d+)\s+(?<BaudRate>\d{2,})\s+(?<DataBits>[5-8]{1})(?<Parity>[EONeon]{1})(?<StopBits>[12]{1})(?:\s+(?<Terminated>RZ0))?(?:\s+(?<Extrapolate>EXP))?\s*?(?<Protocol>(.*))\s*$");
            }

            // The input is trimmed first, so leading and trailing blanks, such as those left by
            // ToConfigString's padding, do not affect the match.
            var matches = MRCSerialRegex.Matches(candidate.Trim());
            if (matches.Count == 0)
            {
                parseError = $"'{candidate}' does not match RegEx pattern";
                return null;
            }

            // The pattern is anchored with ^ and $, so only the first match is read.
            Match m = matches[0];
            string groupName = "PortName";
            if (!m.Groups[groupName].Success)
            {
                parseError = $"{groupName} undefined: '{candidate}'";
                return null;
            }

            var comPort = m.Groups[groupName].Value;

            groupName = "BaudRate";
            if (!m.Groups[groupName].Success)
            {
                parseError = $"{comPort}: {groupName} missing";
                return null;
            }

            // The BaudRate group accepts any run of two or more digits. ParseBaudRate decides how
            // that text maps to an EBaudRate.
            var baudRate = SerialPortSetup.ParseBaudRate(m.Groups[groupName].Value);

            groupName = "Parity";
            if (!m.Groups[groupName].Success)
            {
                parseError = $"{comPort}: {groupName} missing";
                return null;
            }

            // The regex allows E, O or N in either case. ParseParity turns the letter into an
            // EParity.
            var parity = SerialPortSetup.ParseParity(m.Groups[groupName].Value);

            groupName = "DataBits";
            if (!m.Groups[groupName].Success)
            {
                parseError = $"{comPort}: {groupName} missing";
                return null;
            }

            // The pattern allows only a single digit from 5 to 8, so byte.Parse cannot fail here.
            var dataBits = byte.Parse(m.Groups[groupName].Value);

            groupName = "StopBits";
            if (!m.Groups[groupName].Success)
            {
                parseError = $"{comPort}: {groupName} missing";
                return null;
            }

            // The pattern allows only 1 or 2.
            var stopBits = byte.Parse(m.Groups[groupName].Value);

            groupName = "Extrapolate";
            // The flags are true only when the literal token is present. For example, "COM3 9600
            // 8N1 EXP …" gives extrapolate true and isTerminated false.
            bool extrapolate = m.Groups[groupName].Success && m.Groups[groupName].Value.Length > 0;

            groupName = "Terminated";
            bool isTerminated = m.Groups[groupName].Success && m.Groups[groupName].Value.Length > 0;

            IMrcProtocolSpecification protocolSpecification = null;

            groupName = "Protocol";
            string comment = string.Empty;
            if (m.Groups[groupName].Success)
            {
                protocolSpecification = new MrcProtocol();

                // Everything after the framing and flags is passed in. MrcProtocol.Parse returns
                // any trailing comment and, on failure, the message that is prefixed with the port
                // name.
                if (!protocolSpecification.Parse(m.Groups[groupName].Value, out comment, out var msg))
                {
                    parseError = $"{comPort}: {msg}";
                    return null;
                }
            }

            if (protocolSpecification == null)
            {
                parseError = "Unable to parse protocol section";
                return null;
            }

            // The electrical interface is always RS232, whatever the input. The protocol's
            // variable list is joined with single spaces into one string.
            return new MrcSerialPortSetup(new SerialPortKey(comPort))
            {
                BaudRate = baudRate,
                Parity = parity,
                DataBits = dataBits,
                StopBits = stopBits,
                ElectricalInterface = ElectricalInterface.RS232,
                Extrapolate = extrapolate,
                IsTerminated = isTerminated,
                Protocol = protocolSpecification.Protocol,
                Interval = protocolSpecification.Interval,
                MeasurementPointID = protocolSpecification.Location,
                Token = protocolSpecification.Token,
                Talker = protocolSpecification.Talker,
                Variables = string.Join(" ", protocolSpecification.Variables),
                Comment = comment
            };
        }

        /// <summary>
        /// Defaults are 9600 baud, no parity, 8 data bits, 1 stop bit, not terminated, not
        /// extrapolated, a default MrcProtocol and no comment.
        /// </summary>
        public static MrcSerialPortSetup Create(string logicalPortName)
        {
            return Create(logicalPortName, EBaudRate.Baud9600, EParity.None, 8, 1, false, false, new MrcProtocol(), "");
        }

        public static MrcSerialPortSetup Create(string logicalPortName, EBaudRate baudRate, EParity parity, byte dataBits, byte stopBits, bool isTerminated, bool extrapolate, IMrcProtocolSpecification protoSpec, string comment = "")
        {
            // Fills the same fields as Parse, but takes them from arguments instead of from text.
            return new MrcSerialPortSetup(new SerialPortKey(logicalPortName))
            {
                BaudRate = baudRate,
                Parity = parity,
                DataBits = dataBits,
                StopBits = stopBits,
                IsTerminated = isTerminated,
                Extrapolate = extrapolate,
                Protocol = protoSpec.Protocol,
                Interval = protoSpec.Interval,
                MeasurementPointID = protoSpec.Location,
                Token = protoSpec.Token,
                Talker = protoSpec.Talker,
                Variables = string.Join(" ", protoSpec.Variables),
                ElectricalInterface = ElectricalInterface.RS232,
                Comment = comment
            };
        }

        /// <summary>
        /// Returns "none" for a port marked as none. Otherwise it writes a line that Parse's
        /// pattern must accept.
        /// </summary>
        public override string ToConfigString()
        {
            if (IsNone)
            {
                return "none";
            }

            var sb = new StringBuilder();

            // A missing flag is written as three blanks so that the later columns stay aligned.
            // Parse treats the extra blanks as ordinary whitespace.
            string zero = IsTerminated ? "RZ0" : "   ";
            string exp = Extrapolate ? "EXP" : "   ";

            // The port name is left-aligned in 12 characters and the baud rate is right-aligned in
            // 6. Data bits, parity letter and stop bits follow with no gaps, for example "8N1", as
            // the regex expects.
            sb.Append($"{SerialPortKey.PortName,-12} {(int)BaudRate,6}   {DataBits,1}{ParityToString(Parity),1}{StopBits,1} {zero,3} {exp,3} ");

            // The protocol section is rebuilt from the stored fields and formatted by
            // MrcPropertiesHelper, so it round-trips through MrcProtocol.Parse.
            var protocol = new MrcProtocol(Protocol,
                Interval,
                MeasurementPointID,
                Talker,
                Token,
                Variables);
            sb.Append(MrcPropertiesHelper.OutputProtocolFormat(protocol));

            if (!string.IsNullOrEmpty(Comment))
            {
                // A comment is appended after a tab and "#". MrcProtocol.Parse returns it as the
                // comment when the line is read back.
                sb.Append(" \t# " + Comment);
            }

            // TrimEnd removes the trailing padding left when there is no protocol text or comment.
            return sb.ToString().TrimEnd();
        }

        public void SetDirection(bool isMgc = false, JunctionBox selectedJunctionBox = JunctionBox.None)
        {
            // COM3 and COM4 are read from the antenna, unless isMgc is set and junction box JB4 or
            // JB6 is selected, in which case they are read from the UV.
            if(PortNumber == 3 || PortNumber == 4)
                {
                    if (isMgc && (selectedJunctionBox == JunctionBox.JB4 || selectedJunctionBox == JunctionBox.JB6)) Direction = PortDirection.FromUv;
                    else Direction = PortDirection.FromAntenna;
                }
                else
                {
                    // Ports above 4 send to the UV, and the remaining low ports receive from it.
                    // For example, COM5 gives ToUv and COM2 gives FromUv.
                    Direction = PortNumber > 4
                    ? PortDirection.ToUv
                    : PortDirection.FromUv;
                }
        }

        public override string ToDisplayString()
        {
            if (!IsNone)
                return $"{SerialPortKey.PortName} {(int)BaudRate} {DataBits}{ParityToString(Parity)}{StopBits} {Protocol}".ToString(ENFormat.FrameworkCulture);

            return "none";
        }

        #endregion

        #region Overrides, equality members

        /// <summary>
        /// Compares every configuration field in turn and stops at the first difference. Comment is
        /// included, so two setups that differ only in comment are not equal.
        /// </summary>
        protected bool Equals(MrcSerialPortSetup other)
        {
            if (!Equals(Name, other.Name) || PortNumber != other.PortNumber)
            {
                return false;
            }

            if (BaudRate != other.BaudRate)
            {
                return false;
            }

            if (DataBits != other.DataBits)
            {
                return false;
            }

            if (Parity != other.Parity)
            {
                return false;
            }

            if (StopBits != other.StopBits)
            {
                return false;
            }

            if (Direction != other.Direction)
            {
                return false;
            }

            if (IsTerminated != other.IsTerminated)
            {
                return false;
            }

            if (Extrapolate != other.Extrapolate)
            {
                return false;
            }

            if (Protocol != other.Protocol)
            {
                return false;
            }

            if (Interval != other.Interval)
            {
                return false;
            }

            // The object.Equals overload treats two null values as equal, which matches the
            // nullable fields.
            if (!Equals(MeasurementPointID, other.MeasurementPointID))
            {
                return false;
            }

            if (!Equals(Talker, other.Talker))
            {
                return false;
            }

            if (!Equals(Token, other.Token))
            {
                return false;
            }

            if (!Equals(Variables, other.Variables))
            {
                return false;
            }

            return string.Equals(Comment, other.Comment);
        }

        public bool Equals(IMrcPortSetup other)
        {
            // Anything that is not an MrcSerialPortSetup, including null, is not equal.
            return other is MrcSerialPortSetup setup && Equals(setup);
        }

        public override bool Equals(object obj)
        {
            // A reference check is tried first, so comparing an instance with itself skips the
            // field-by-field comparison.
            return obj is MrcSerialPortSetup setup && (ReferenceEquals(this, setup) || Equals(setup));
        }

        /// <summary>
        /// Only Name and PortNumber are hashed. Equal setups always share these, so their hashes
        /// agree, while setups on the same port with different settings land in the same bucket.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (Name != null ? Name.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ PortNumber;
                return hashCode;
            }
        }

        /// <summary>
        /// Exposes the base key through the interface without adding a public member.
        /// </summary>
        PortKey IMrcPortSetup.PortKey => base.PortKey;

        #endregion
    }

    /// <summary>
    /// UDP port key identified by a port name
    /// </summary>
    public class MrcUdpPortKey : UdpPortKey
    {
        /// <summary>
        /// The UDP endpoint comes from ipPort, and the base key is given "any" plus ipPort twice.
        /// PortName is kept separately for comparison.
        /// </summary>
        public MrcUdpPortKey(string portName, string ipPort)
            : base("any", ipPort, ipPort)
        {
            PortName = portName;
        }

        public string PortName { get; }

        public override bool Equals(object obj)
        {
            // Port names are compared without regard to case, and the base key equality must also
            // hold.
            return obj is MrcUdpPortKey key
                && string.Equals(PortName, key.PortName, StringComparison.OrdinalIgnoreCase)
                && base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // PortName is left out of the hash, so keys whose names differ only in case, which
            // Equals treats as equal, still hash the same.
            return base.GetHashCode();
        }
    }
}
