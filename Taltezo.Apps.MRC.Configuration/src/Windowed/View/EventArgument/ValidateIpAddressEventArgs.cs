/*
 * Event data that parses the address string once in the constructor. It starts Subnet and Netmask
 * at fixed defaults, which a handler may overwrite.
 */
using System;
using System.Net;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.DataEntity;
using Taltezo.Infrastructure.Utils;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class ValidateIpAddressEventArgs : EventArgs
    {
        public ValidateIpAddressEventArgs(NetworkTransferMode type, string address)
        {
            Address = IPAddressUtil.Parse(address);
            Netmask = 24;
            Subnet = IPAddress.Parse("192.168.1.0");
            TransmissionType = type;
        }

        public NetworkTransferMode TransmissionType { get; }
        public IPAddress Address { get; }

        /// <summary>
        /// Validity is derived from Message: a null or empty message means valid, so a handler
        /// reports a failure just by setting a message.
        /// </summary>
        public bool IsValid => string.IsNullOrEmpty(Message);
        public string Message { get; set; }
        public IPAddress Subnet { get; set; }
        public int Netmask { get; set; }
    }
}
