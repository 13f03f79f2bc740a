/*
 * Represents a serial port line such as "async COM3 9600 n 8 1 rs-422". Parse reads it into a
 * logical port key plus baud rate, parity, data bits, stop bits and electrical interface, and
 * ToConfigString writes it back with the physical name from InterfaceResolver. A name the resolver
 * cannot map, or a baud rate outside EBaudRate, is kept as data but makes IsInvalid true. The
 * static helpers convert each field between text and enum for both parsing and formatting, and the
 * static UseAsyncPrefix switch affects every instance at once.
 */
using System;
using System.Text.RegularExpressions;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.CommonNG.PortSetup
{
    public class SerialPortSetup : PortSetup
    {
        #region Constants (3)

        /// <summary>
        /// Tokens are separated by whitespace and matched ignoring case. In order: an optional
        /// async; a port named none, or com or tty plus one or two letters, followed by one to
        /// three digits; a baud of at least two digits; one of e, o or n; data bits 5 to 8; stop
        /// bits 1 or 2. An optional electrical token comes last, either anything starting with n or
        /// rs232, rs-232, rs422 or rs-422.
        /// </summary>
        public const string SerialPortPattern = @"^\s*(?:async\s+)?(?<PortName>none|(?:com|tty[a-z]{1,2})\d{1,3})\s+(?<BaudRate>\d{2,})\s+(?<Parity>[eon]{1})\s+(?<DataBits>[5-8]{1})\s+(?<StopBits>[12]{1})\s*(?<ElectricalInterface>n\S*|rs-?(?:232|422))?\s*$";

        /// <summary>
        /// A port name alone: none, or com or tty&lt;1-2 letters&gt; with 1-3 digits.
        /// </summary>
        public const string SerialPortInfoPattern = @"^(?<PortName>none|(?:com|tty[a-z]{1,2})\d{1,3})$";

        #endregion Constants

        #region Constructors (1)

        /// <summary>
        /// Protected, so instances come from Create or Parse. The key must be non-null, because
        /// SerialPortKey and IsInvalid read it later.
        /// </summary>
        protected SerialPortSetup(SerialPortKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            PortKey = key;
        }

        #endregion Constructors

        #region Properties (7)

        public EBaudRate BaudRate { get; set; }

        public EParity Parity { get; set; }

        public byte DataBits { get; set; }

        public byte StopBits { get; set; }

        public ElectricalInterface ElectricalInterface { get; set; }


        public SerialPortKey SerialPortKey
        {
            get { return PortKey as SerialPortKey; }
        }

        #endregion Properties

        #region Methods (7)

        // Public Methods (6) 

        public static bool IsPortInvalid(string port)
        {
            // Matches the INVALID sentinel ignoring case. A null port gives false.
            return String.Equals(port, INVALID, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Static, so setting it changes the ToConfigString output of every SerialPortSetup in the
        /// process.
        /// </summary>
        public static bool UseAsyncPrefix { get; set; }

        public override bool IsInvalid
        {
            get
            {
                // The setup is invalid if Parse could not resolve the name, or if ParseBaudRate
                // mapped the baud rate to Undefined.
                if (IsPortInvalid(SerialPortKey.PortName)) return true;
                return this.BaudRate == EBaudRate.Undefined;
            }
        }

        public override PortDirection Direction
        {
            get
            {
                // Serial ports are always bidirectional.
                return PortDirection.InputOutput;
            }
            set
            {
                // Attempts to set the direction are silently ignored.
            }
        }

        public static SerialPortSetup Create()
        {
            // A placeholder setup on port "none" with IsNone set, so the format methods print only
            // NONE or none. The other fields are 9600 n 8 1.
            return new SerialPortSetup(new SerialPortKey("none"))
            {
                IsNone = true,
                BaudRate = EBaudRate.Baud9600,
                Parity = EParity.None,
                StopBits = 1,
                DataBits = 8,
                ElectricalInterface = ElectricalInterface.Unknown
            };
        }

        /// <summary>
        /// Copies only the line parameters of orig onto a new logical port. IsNone is not carried
        /// over, and orig must not be null.
        /// </summary>
        public static SerialPortSetup Create(string logicalPortName, SerialPortSetup orig)
        {
            return Create(logicalPortName,
                          orig.BaudRate,
                          orig.Parity,
                          orig.DataBits,
                          orig.StopBits,
                          orig.ElectricalInterface);
        }

        public static SerialPortSetup Create(string logicalPortName,
                                             EBaudRate baudRate, EParity parity, byte dataBits,
                                             byte stopBits, ElectricalInterface electrialInterface)
        {
            var s = new SerialPortSetup(new SerialPortKey(logicalPortName))
            {
                BaudRate = baudRate,
                Parity = parity,
                DataBits = dataBits,
                StopBits = stopBits,
                ElectricalInterface = electrialInterface
            };

            // An Unknown interface on a logical name starting with GNSS, MRU or IALA becomes
            // Fixed; these prefixes are case-sensitive. An explicit RS232 or RS422 is left alone,
            // and both Unknown and Fixed are omitted from the formatted strings.
            if (s.ElectricalInterface == ElectricalInterface.Unknown)
            {
                if (logicalPortName.StartsWith("GNSS") || logicalPortName.StartsWith("MRU") || logicalPortName.StartsWith("IALA"))
                {
                    s.ElectricalInterface = ElectricalInterface.Fixed;
                }
            }
            return s;
        }

        /// <summary>
        /// Parses a serial port setup from a string.
        /// The string must be a valid serial port setup, or null is returned.
        /// </summary>
        /// <param name="candidate"></param>
        /// <returns></returns>
        public static SerialPortSetup Parse(string candidate)
        {
            // The candidate is trimmed before matching, so a null candidate throws.
            var match = Regex.Match(candidate.Trim(), SerialPortPattern, RegexOptions.IgnoreCase);
            if (!match.Success) return null;

            var physicalPortName = match.Groups["PortName"].Value;
            // The physical name, such as "COM3", is mapped to a logical name. With no mapping the
            // key becomes INVALID, so the setup is still returned but IsInvalid is true.
            var logicalPortName = InterfaceResolver.GetLogicalName(true, physicalPortName);
            
            if (string.IsNullOrEmpty(logicalPortName))
            {
                logicalPortName = SerialPortSetup.INVALID;
            }
            
            // An unmatched optional group has an empty Value, so a line without an electrical
            // token gets Unknown. A token starting with n also yields Unknown.
            return new SerialPortSetup(new SerialPortKey(logicalPortName))
            {
                BaudRate = ParseBaudRate(match.Groups["BaudRate"].Value),
                Parity = ParseParity(match.Groups["Parity"].Value),
                DataBits = byte.Parse(match.Groups["DataBits"].Value),
                StopBits = byte.Parse(match.Groups["StopBits"].Value),
                ElectricalInterface = ParseElectricalInterface(match.Groups["ElectricalInterface"].Value)
            };
        }

        /// <summary>
        /// Uses the parameters of the serial port to construct a string for display. 
        /// </summary>
        /// <returns></returns>
        public override string ToDisplayString()
        {
            // A key named none in any case prints NONE before IsNone is checked. A key changed by
            // SetPortToNone therefore displays the same as a setup from Create().
            if (string.Equals(SerialPortKey.PortName, "NONE", StringComparison.OrdinalIgnoreCase))
            {
                return "NONE";
            }

            // Shows the logical name and the enum name of the baud rate, for example "GNSS1
            // Baud9600 n 8 1". " rs-422" is appended only for RS232 or RS422, and an Undefined
            // baud shows as an empty field.
            return IsNone
                ? "NONE"
                : String.Format(ENFormat.FrameworkCulture,
                    "{0} {1} {2} {3} {4}{5}",
                    SerialPortKey.PortName,
                    BaudRateToString(BaudRate),
                    ParityToString(Parity),
                    DataBits,
                    StopBits,
                    ElectricalInterface != ElectricalInterface.Unknown && ElectricalInterface != ElectricalInterface.Fixed ? " " + ElectricalInterfaceToString(ElectricalInterface) : ""
                    );
        }

        public override string ToConfigString()
        {
            if (IsNone)
            {
                return "none";
            }
            string portname;
            // A key literally named none but without IsNone still writes its parameters after the
            // name "none".
            if (string.Equals(SerialPortKey.PortName, "none", StringComparison.OrdinalIgnoreCase))
            {
                portname = "none";
            }
            else if (IsInvalid)
            {
                // Writes "invalid", which SerialPortPattern does not accept, so Parse returns null
                // for the resulting line.
                portname = PortSetup.INVALID.ToLowerInvariant();
            }
            else
            {
                portname = InterfaceResolver.GetPhysicalName(SerialPortKey.PortName);
            }

            var asyncPrefix = UseAsyncPrefix ? "async " : "";
            // The baud is written as its numeric enum value. For example, with UseAsyncPrefix on
            // this gives "async COM3 9600 n 8 1 rs-422", which Parse accepts again.
            return String.Format(ENFormat.FrameworkCulture,
                "{0}{1} {2} {3} {4} {5}{6}",
                asyncPrefix,
                portname,
                (int)BaudRate,
                ParityToString(Parity),
                DataBits,
                StopBits,
                ElectricalInterface != ElectricalInterface.Unknown && ElectricalInterface != ElectricalInterface.Fixed ? " " + ElectricalInterfaceToString(ElectricalInterface) : ""
                );


        }

        public override string ToString()
        {
            return ToConfigString();
        }

        //
        // Static methods
        //

        public static EBaudRate ParseBaudRate(string baudRateString)
        {
            // Non-numeric text, numbers outside int range, and numbers with no EBaudRate member
            // such as "9601" all give Undefined. "0" is defined, but its member is Undefined
            // itself.
            int value;
            if (!int.TryParse(baudRateString, out value))
            {
                return EBaudRate.Undefined;
            }
            if (!Enum.IsDefined(typeof(EBaudRate), value))
            {
                return EBaudRate.Undefined;
            }
            return (EBaudRate)value;
        }


        public static string BaudRateToString(EBaudRate baudRate)
        {
            return (baudRate == EBaudRate.Undefined) ? "" : baudRate.ToString();
        }


        public static EParity ParseParity(string parityString)
        {
            // Only the first character counts, so "n", "None" and "NO" all give None. Null or
            // empty text gives Undefined.
            var v = (!String.IsNullOrEmpty(parityString)) ? parityString.ToLower()[0] : '\0';
            switch (v)
            {

                case 'n':
                    return EParity.None;
                case 'e':
                    return EParity.Even;
                case 'o':
                    return EParity.Odd;
                default:
                    return EParity.Undefined;
            }
        }


        /// <summary>
        /// Inverse of ParseParity. Undefined and any other value give an empty string.
        /// </summary>
        public static string ParityToString(EParity parity)
        {
            switch (parity)
            {
                case EParity.None:
                    return "n";
                case EParity.Even:
                    return "e";
                case EParity.Odd:
                    return "o";
                default:
                    return "";
            }
        }


        /// <summary>
        /// Converts the parity to a string starting with an upper case letter
        /// </summary>
        /// <param name="parity"></param>
        /// <returns></returns>
        public static string ParityToUpperFirstLetterString(EParity parity)
        {
            switch (parity)
            {
                case EParity.None:
                    return "None";
                case EParity.Even:
                    return "Even";
                case EParity.Odd:
                    return "Odd";
                default:
                    return "";
            }
        }


        public static ElectricalInterface ParseElectricalInterface(string eiString)
        {
            // The argument must not be null. Parse passes an empty group Value instead, which ends
            // in Unknown.
            var lowerCaseString = eiString.Trim().ToLower();
            switch (lowerCaseString)
            {
                case "rs232":
                case "rs-232":
                    return ElectricalInterface.RS232;
                case "rs422":
                case "rs-422":
                    return ElectricalInterface.RS422;
                default:
                    return ElectricalInterface.Unknown;
            }
        }

        /// <summary>
        /// Always writes the hyphenated form, so "rs232" read by ParseElectricalInterface is
        /// written back as "rs-232".
        /// </summary>
        public static string ElectricalInterfaceToString(ElectricalInterface ei)
        {

            switch (ei)
            {
                case ElectricalInterface.RS232:
                    return "rs-232";
                case ElectricalInterface.RS422:
                    return "rs-422";
                default:
                    return "";
            }
        }
        #endregion Methods

        /// <summary>
        /// Each member's value equals its baud rate, which lets ToConfigString cast to int and
        /// ParseBaudRate cast back.
        /// </summary>
        public enum EBaudRate
        {
            Undefined = 0,
            Baud150 = 150,
            Baud300 = 300,
            Baud600 = 600,
            Baud1200 = 1200,
            Baud1800 = 1800,
            Baud2400 = 2400,
            Baud4800 = 4800,
            Baud7200 = 7200,
            Baud9600 = 9600,
            Baud14400 = 14400,
            Baud19200 = 19200,
            Baud38400 = 38400,
            Baud56000 = 56000,
            Baud57600 = 57600,
            Baud115200 = 115200,
            Baud128000 = 128000,
            Baud256000 = 256000
        } ;

        /// <summary>
        /// Undefined is 0, so a default EParity is Undefined.
        /// </summary>
        public enum EParity
        {
            Undefined = 0,
            None = 1,
            Odd = 2,
            Even = 3
        } 

    }
}
