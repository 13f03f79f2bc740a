/*
 * Identifies a UDP port by network interface, remote port and local port. All three are held as
 * strings and compared ignoring case.
 */
using System;

namespace Taltezo.CommonNG.PortSetup
{
    public class UdpPortKey : PortKey
    {
        private string _networkInterface;
        private string _remotePort;
        private string _localPort;

        public UdpPortKey(string networkInterface, string remotePort, string localPort)
        {
            _networkInterface = networkInterface;
            _remotePort = remotePort;
            _localPort = localPort;
        }

        public string NetworkInterface
        {
            get { return _networkInterface; }
        }

        public string RemotePort
        {
            get { return _remotePort; }
        }

        public string LocalPort
        {
            get { return _localPort; }
        }

        public override bool Equals(object obj)
        {
            var result = false;

            var other = obj as UdpPortKey;
            if (other != null)
            {
                // All three parts must match. A null part equals a null part, because
                // string.Compare treats two nulls as equal.
                result =
                    (string.Compare(NetworkInterface, other.NetworkInterface, StringComparison.OrdinalIgnoreCase) == 0 &&
                     string.Compare(RemotePort, other.RemotePort, StringComparison.OrdinalIgnoreCase) == 0 &&
                     string.Compare(LocalPort, other.LocalPort, StringComparison.OrdinalIgnoreCase) == 0);
            }
            return result;
        }

        /// <summary>
        /// XOR gives swapped values the same hash; for example, remote 5000 with local 6000 hashes
        /// like remote 6000 with local 5000. This is still correct, because Equals tells such keys
        /// apart.
        /// </summary>
        public override int GetHashCode()
        {
            // Null parts hash to zero; case is ignored to match Equals.
            return PartHash(_networkInterface) ^ PartHash(_remotePort) ^ PartHash(_localPort);
        }

        private static int PartHash(string part)
        {
            return part == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(part);
        }
    }
}
