/*
 * Turns a port description string into a serial or UDP port key, reached through one lazily
 * created shared parser. Parse lowercases the input, tries the serial pattern for the requested
 * format first and falls back to the UDP pattern, returning null when neither matches. Simple
 * format accepts full serial line settings or UDP type and address fields, but only the port name,
 * interface and ports reach the key.
 */
using System;
using System.Text.RegularExpressions;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.CommonNG.PortSetup
{
    public class PortKeyParser
    {
        #region Fields

        private static PortKeyParser _instance;

        #endregion

        #region Constructors

        /// <summary>
        /// Protected, so callers go through Instance.
        /// </summary>
        protected PortKeyParser()
        {
        }

        #endregion

        #region Properties

        #region Public Properties

        /// <summary>
        /// Built on first read and reused by later reads.
        /// </summary>
        public static PortKeyParser Instance
        {
            get
            {
                if(_instance == null)
                {
                    _instance = new PortKeyParser();
                }
                return _instance;
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Public Methods

        public PortKey Parse(string candidate, PortKeyFormat format)
        {
            PortKey retVal = null;
            string serialPortPattern = null;
            string udpPortPattern = null;
            if(format == PortKeyFormat.Simple)
            {
                // Example: "COM3 9600 N 8 1 RS232" lowercases to "com3 9600 n 8 1 rs232" and
                // yields port name "com3"; baud, parity and the other settings must be present but
                // are dropped.
                serialPortPattern = @"^\s*(?:async\s+)?(?<PortName>none|(?:com|tty[a-z]{1,2})\d{1,3})\s+(?<BaudRate>\d{2,})\s+(?<Parity>[eon]{1})\s+(?<DataBits>[5-8]{1})\s+(?<StopBits>[12]{1})\s*(?<ElectricalInterface>n\S*|rs-?(?:232|422))?\s*$";
                udpPortPattern = @"^udp\s+(?<UdpType>uc|bc|bctx|bcrx|mc|mctx|mcrx)\s+(?<NetworkInterface>(?:ether|eth|lan)\d{1}|any)\s+(?<RemoteAddress>(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)|any)\s+(?<LocalPort>\d{3,}|any)\s+(?<RemotePort>\d{3,}|any)(?: \d*)?$";
            }
            else
            {
                serialPortPattern = @"^(?<PortName>none|(?:com|tty[a-z]{1,2})\d{1,3})$";
                // Example: "udp eth0:0/5000" gives interface "eth0", local port 0 and remote port
                // 5000; "udp 1234/0" has no interface.
                udpPortPattern = @"^udp\s+((?<NetworkInterface>(?:ether|eth|lan)\d{1})\:)?(?<LocalPort>0|\d{3,})/(?<RemotePort>0|\d{3,})$";
            }
            // A null candidate throws here; lowercasing lets both patterns use lowercase literals
            // only.
            string candidateLower = candidate.ToLower(ENFormat.FrameworkCulture);
            Match serialPortMatch = Regex.Match(candidateLower, serialPortPattern);
            if(serialPortMatch.Success == true)
            {
                retVal = new SerialPortKey(serialPortMatch.Groups["PortName"].Value);
            }
            else
            {
                Match udpPortMatch = Regex.Match(candidateLower, udpPortPattern);
                if(udpPortMatch.Success == true)
                {
                    // Only the compact pattern can leave the interface empty, which becomes "any".
                    string networkInterfaceName = string.IsNullOrEmpty(udpPortMatch.Groups["NetworkInterface"].Value) ? "any" : udpPortMatch.Groups["NetworkInterface"].Value;
                    // A port of "0" can only come from the compact pattern and maps to "any"; note
                    // the key takes remote before local.
                    string remotePort = (string.Compare(udpPortMatch.Groups["RemotePort"].Value, "0", StringComparison.OrdinalIgnoreCase) == 0) ? "any" : udpPortMatch.Groups["RemotePort"].Value;
                    string localPort = (string.Compare(udpPortMatch.Groups["LocalPort"].Value, "0", StringComparison.OrdinalIgnoreCase) == 0) ? "any" : udpPortMatch.Groups["LocalPort"].Value;

                    retVal = new UdpPortKey(networkInterfaceName, remotePort, localPort);
                }
            }

            return retVal;
        }

        #endregion

        #endregion
    }
}
