/*
 * Event data that fixes the target address, port and product at construction. A handler can read
 * these three values but cannot change them.
 */
using System;
using System.Net;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class ConnectionRequestEventArgs : EventArgs
    {
        public ConnectionRequestEventArgs(IPAddress address, ushort port, TaltezoProduct product)
        {
            Address = address;
            Port = port;
            Product = product;
        }

        public IPAddress Address { get; }
        public ushort Port { get; }
        public TaltezoProduct Product { get; }
    }
}
