/*
 * Reads UDP line setups from config text and writes them back, keeping the network interface under
 * its logical name. Parse matches the pattern, resolves the physical interface through
 * InterfaceResolver and builds the setup with Create; ToConfigString turns the logical name back
 * into a physical one. An interface that does not resolve is stored as the INVALID marker, which
 * makes IsInvalid true and is written back in lower case. Several type spellings map to one type,
 * so receive-only spellings change on a round trip.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.CommonNG.PortSetup
{
    /// <summary>
    /// UDP line setup: "udp &lt;type&gt; &lt;interface|any&gt; &lt;remote address|any&gt; &lt;local port|any&gt;
    /// &lt;remote port|any&gt;", e.g. "udp mc lan2 239.255.0.3 31000 31000". The interface is kept by
    /// its logical name.
    /// </summary>
    public class UdpPortSetup : PortSetup
    {
        #region Constants (2)

        /// <summary>
        /// Used case-insensitively and anchored. The interface is ether, eth or lan with one digit,
        /// or any; each address octet is limited to 0..255; ports need at least three digits, so 80
        /// fails; a space and digits may trail. E.g. "udp bcrx eth0 any 5000 any" matches.
        /// </summary>
        public const string UdpPortPattern = @"^udp\s+(?<UdpType>uc|bc|bctx|bcrx|mc|mctx|mcrx)\s+(?<NetworkInterface>(?:ether|eth|lan)\d{1}|any)\s+(?<RemoteAddress>(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)|any)\s+(?<LocalPort>\d{3,}|any)\s+(?<RemotePort>\d{3,}|any)(?: \d*)?$";

        private const string ANY = "any";

        #endregion Constants

        #region Constructors (1)

        /// <summary>
        /// Protected, so code outside subclasses goes through Create or Parse; a null key throws.
        /// </summary>
        protected UdpPortSetup(UdpPortKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            PortKey = key;
        }

        #endregion Constructors

        #region Properties (6)

        /// <summary>
        /// Casts the inherited PortKey; the constructor stores a UdpPortKey there.
        /// </summary>
        public UdpPortKey UdpPortKey
        {
            get { return PortKey as UdpPortKey; }
        }

        public EUdpType UdpType { get; set; }

        public string RemoteIp { get; set; }

        /// <summary>
        /// True for "any" in any case or for any text IPAddress.TryParse accepts, IPv6 included;
        /// null gives false.
        /// </summary>
        public bool ValidRemoteIp
        {
            get
            {
                IPAddress address;
                return IsPortAny(RemoteIp) || IPAddress.TryParse(RemoteIp, out address);
            }
        }

        public override bool IsInvalid
        {
            // Compares the key's logical interface, which Parse sets to INVALID when the resolver
            // gives null or empty.
            get { return String.Equals(UdpPortKey.NetworkInterface, INVALID, StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// No initial value, so a new setup starts as PortDirection.Undefined.
        /// </summary>
        public override PortDirection Direction { get; set; }

        #endregion Properties

        #region Methods (8)

        /// <summary>
        /// The key is built with the remote port before the local port; no argument is validated
        /// here.
        /// </summary>
        public static UdpPortSetup Create(string networkInterface, string localPort, string remotePort, EUdpType udpType, string remoteIp)
        {
            return new UdpPortSetup(new UdpPortKey(networkInterface, remotePort, localPort))
            {
                UdpType = udpType,
                RemoteIp = remoteIp
            };
        }

        public static UdpPortSetup Parse(string candidate)
        {
            // A null candidate throws on Trim; text that does not match returns null rather than
            // throwing.
            var match = Regex.Match(candidate.Trim(), UdpPortPattern, RegexOptions.IgnoreCase);
            if (!match.Success) return null;

            var physicalName = match.Groups["NetworkInterface"].Value;
            // "any" stays as is; any other physical name, e.g. "eth0", goes to the registered
            // resolver, which gives null when none is set.
            var logicalName = IsPortAny(physicalName) ? ANY : InterfaceResolver.GetLogicalName(physicalName);
            if (string.IsNullOrEmpty(logicalName))
            {
                logicalName = INVALID;
            }

            // Ports and address are lower-cased so "ANY" becomes "any"; digits and dots are
            // unaffected.
            return Create(logicalName,
                          match.Groups["LocalPort"].Value.ToLowerInvariant(),
                          match.Groups["RemotePort"].Value.ToLowerInvariant(),
                          ParseUdpType(match.Groups["UdpType"].Value),
                          match.Groups["RemoteAddress"].Value.ToLowerInvariant());
        }

        /// <summary>
        /// Case-insensitive test for the "any" wildcard, used for interfaces and addresses as well
        /// as ports; null gives false.
        /// </summary>
        public static bool IsPortAny(string port)
        {
            return String.Equals(port, ANY, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Multicast types match only multicast types; every other type matches every other
        /// non-multicast type.
        /// </summary>
        public static bool IsProtocolMatch(EUdpType first, EUdpType second)
        {
            // E.g. Multicast with JoystickMulticast is true, Unicast with Broadcast is true,
            // Multicast with Unicast is false.
            return IsMulticast(first) == IsMulticast(second);
        }

        private static bool IsMulticast(EUdpType type)
        {
            return type == EUdpType.Multicast || type == EUdpType.JoystickMulticast;
        }

        private static EUdpType ParseUdpType(string udpType)
        {
            // bcrx collapses into bc and mcrx into mc, so they are written back as bc and mc. Null
            // or unlisted text gives Unknown, though the pattern keeps Parse from passing such
            // text.
            switch ((udpType ?? "").ToLowerInvariant())
            {
                case "uc":
                    return EUdpType.Unicast;
                case "bc":
                case "bcrx":
                    return EUdpType.Broadcast;
                case "bctx":
                    return EUdpType.SimpleUnicast;
                case "mc":
                case "mcrx":
                    return EUdpType.Multicast;
                case "mctx":
                    return EUdpType.JoystickMulticast;
                default:
                    return EUdpType.Unknown;
            }
        }

        private static string UdpTypeToString(EUdpType udpType)
        {
            switch (udpType)
            {
                case EUdpType.Broadcast:
                    return "bc";
                case EUdpType.SimpleUnicast:
                    return "bctx";
                case EUdpType.Multicast:
                    return "mc";
                case EUdpType.JoystickMulticast:
                    return "mctx";
                default:
                    // Every type without its own text, Unknown and Unicast included, is written as
                    // "uc", which parses back as Unicast.
                    return "uc";
            }
        }

        public override string ToDisplayString()
        {
            // Shows the logical interface and the enum name, so the text is for display and does
            // not match the pattern.
            return String.Format(ENFormat.FrameworkCulture, "{0} {1} {2} {3}/{4}",
                UdpPortKey.NetworkInterface, UdpType, RemoteIp, UdpPortKey.LocalPort, UdpPortKey.RemotePort);
        }

        public override string ToConfigString()
        {
            // "any" is written unchanged and an invalid setup writes the marker in lower case;
            // otherwise the physical resolver is asked, and a null answer leaves an empty field in
            // the formatted line.
            var physicalName = IsPortAny(UdpPortKey.NetworkInterface)
                ? ANY
                : IsInvalid ? INVALID.ToLowerInvariant() : InterfaceResolver.GetPhysicalName(UdpPortKey.NetworkInterface);
            return String.Format(ENFormat.FrameworkCulture, "udp {0} {1} {2} {3} {4}",
                UdpTypeToString(UdpType), physicalName, RemoteIp, UdpPortKey.LocalPort, UdpPortKey.RemotePort);
        }

        public override string ToString()
        {
            // Same text as ToConfigString, so logging a setup shows its config line.
            return ToConfigString();
        }

        #endregion Methods

        /// <summary>
        /// Parse yields only SimpleUnicast, Broadcast, Multicast, JoystickMulticast and Unicast;
        /// PuTtPortComplex and Anchor never come from config text.
        /// </summary>
        public enum EUdpType
        {
            Unknown,
            SimpleUnicast,
            Broadcast,
            Multicast,
            JoystickMulticast,
            Unicast,
            PuTtPortComplex,
            Anchor
        }
    }
}
