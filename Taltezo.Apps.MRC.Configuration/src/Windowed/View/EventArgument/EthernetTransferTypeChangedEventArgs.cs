/*
 * Event data that records the old and new NetworkTransferMode together with a target address. The
 * address arrives as a string and is parsed once in the constructor through IPAddressUtil.Parse,
 * so handlers receive an IPAddress.
 */
using System;
using System.Net;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.DataEntity;
using Taltezo.Infrastructure.Utils;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class EthernetTransferTypeChangedEventArgs : EventArgs
    {
        public EthernetTransferTypeChangedEventArgs(NetworkTransferMode oldValue, NetworkTransferMode newValue,
            string newAddress)
        {
            OldValue = oldValue;
            NewValue = newValue;
            TargetIPAddress = IPAddressUtil.Parse(newAddress);
        }

        public NetworkTransferMode OldValue { get; }
        public NetworkTransferMode NewValue { get; }
        public IPAddress TargetIPAddress { get; }
    }
}
