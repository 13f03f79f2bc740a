/*
 * Event data with no constructor. The interface, address, port and product all stay at their
 * defaults until a handler sets them.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class ConnectionDataRequestEventArgs : EventArgs
    {
        public NetworkInterface LocalInterface { get; set; }
        public IPAddress Address { get; set; }
        public ushort Port { get; set; }
        public TaltezoProduct Product { get; set; }
    }
}
