/*
 * Bundles an IP address, gateway and subnet mask so handlers can validate them together. The
 * constructor parses the three strings and derives the subnet's network address and the mask
 * length from them. It starts with no failed property and an empty message. A handler reports a
 * failure by setting FailedProperty and Message, and ValidationResult stays true only while
 * FailedProperty is None.
 */
using System;
using System.Net;
using Taltezo.Infrastructure.Utils;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller {
  public class IpAddressValidationEventArgs : EventArgs {
    public IpAddressValidationEventArgs(string ipAddress, string gwAddress, string subnetMask) {
      Message = string.Empty;
      Address = IPAddressUtil.Parse(ipAddress);
      GatewayAddress = IPAddressUtil.Parse(gwAddress);
      SubnetMask = IPAddressUtil.Parse(subnetMask);
      Subnet = IPAddressUtil.GetSubnetNetworkAddress(Address, SubnetMask);
      SubnetLength = IPAddressUtil.MaskLength(SubnetMask);
      FailedProperty = NetworkProperty.None;
    }

    public IPAddress Address { get; }
    public IPAddress Subnet { get; }
    public IPAddress SubnetMask { get; }
    public int SubnetLength { get; }
    public IPAddress GatewayAddress { get; }
    public bool ValidationResult { get { return FailedProperty == NetworkProperty.None; } }
    public NetworkProperty FailedProperty { get; set; }
    public string Message { get; set; }

    public enum NetworkProperty {
      None = 0,
      Address = 1,
      Gateway = 2,
      SubnetMask = 3,
      Subnet = 4
    }
  }
}
