using Taltezo.CommonNG.PortSetup;

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
    /// <summary>
    /// MRC Ethernet (UDP) port setup
    /// </summary>
    public class MrcUdpPortSetup : UdpPortSetup
    {
        public MrcUdpPortSetup(UdpPortKey key, int portNumber)
            : base(key)
        {
            PortNumber = portNumber;
        }

        public int PortNumber { get; }

        /// <summary>
        /// Returns the base's UdpPortKey; no separate copy is kept.
        /// </summary>
        public UdpPortKey Key => UdpPortKey;
    }
}
