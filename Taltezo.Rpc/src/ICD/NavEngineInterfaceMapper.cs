using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Taltezo.Rpc.ICD
{
    public class NavEngineInterfaceMapper
    {
        public static NavEngineInterfaceMapper Instance { get; } = new NavEngineInterfaceMapper();

        public IEnumerable<string> GetIpLogicalNames(bool availableOnly)
        {
            return EngineNetworkInterfaceMapper.IpLogicalNames.Where(name => !availableOnly || GetIpAddress(name) != null);
        }

        public string GetIpAddress(string logicalName)
        {
            string physicalName = EngineNetworkInterfaceMapper.GetPhysicalName(logicalName);
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(nic => nic.Name == physicalName)
                .SelectMany(nic => nic.GetIPProperties().UnicastAddresses)
                .Where(address => address.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(address => address.Address.ToString())
                .FirstOrDefault();
        }

        public string GetElectricType(string portName)
        {
            if (!EngineNetworkInterfaceMapper.SerialLogicalNames.Contains(portName, StringComparer.OrdinalIgnoreCase))
            {
                return null;
            }
            return EngineNetworkInterfaceMapper.ExternalSerialLogicalNames.Contains(portName, StringComparer.OrdinalIgnoreCase) ? "user" : "unknown";
        }
    }
}
