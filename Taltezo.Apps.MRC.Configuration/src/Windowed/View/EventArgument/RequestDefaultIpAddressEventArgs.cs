/*
 * Event data that passes a NetworkTransferMode in. DefaultIpAddress, Candidate, Subnet and
 * SubnetMask are plain strings, left null for a handler to fill in.
 */
using System;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class RequestDefaultIpAddressEventArgs : EventArgs
    {
        public RequestDefaultIpAddressEventArgs(NetworkTransferMode protocolType)
        {
            ProtocolType = protocolType;
        }

        public NetworkTransferMode ProtocolType { get; }
        public string DefaultIpAddress { get; set; }

        public string Candidate { get; set; }
        public string Subnet { get; set; }
        public string SubnetMask { get; set; }
    }
}
