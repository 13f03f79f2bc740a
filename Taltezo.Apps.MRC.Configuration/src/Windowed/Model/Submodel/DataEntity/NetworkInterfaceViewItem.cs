/*
 * A mutable row describing one network interface for display: a key, its MAC as a 64-bit number,
 * its status, DHCP flag and address strings, a tooltip, and a read-only flag.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.DataEntity
{
    public class NetworkInterfaceViewItem
    {
        public int Key { get; set; }

        public ulong MacAddress { get; set; }

        public bool ReadOnly { get; set; }

        public string Interface { get; set; }

        public string InterfaceStatus { get; set; }

        public bool UsingDhcp { get; set; }

        public string IpAddress { get; set; }

        public string SubnetMask { get; set; }

        public string GatewayAddress { get; set; }

        public string ToolTip { get; set; }
    }
}
