using System;

using Taltezo.UI.Core.Events;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Interface for figaro datapool selector component gui
    /// </summary>
    public interface IDataPoolSelector 
    {
        /// <summary>
        /// True if datapool selector should close automatically
        /// when it connects a datapool
        /// </summary>
        bool CloseOnConnect { get; set; }

        /// <summary>
        /// Port used for the UDP connections
        /// </summary>
        ushort UdpPort { get; set; }

        /// <summary>
        /// Address used for the UDP connections
        /// </summary>
        string UdpAddress { get; set; }

        /// <summary>
        /// Name of the network interface used for the UDP connections
        /// </summary>
        string NetworkInterfaceName { get; set; }

        /// <summary>
        /// Sets the information about the preferred server
        /// </summary>
        /// <param name="sourceIp">Ip address used as the source address in the connection request packet</param>
        /// <param name="serverName">Name of the preferred server</param>
        void SetPreferredServerInfo(UInt32 sourceIp, String serverName);

        /// <summary>
        /// Occurs when datapool selection has changed, i.e 
        /// user wants to connect to another datapool
        /// </summary>
        event EventHandler<ConnectionChangedEventArgs> SelectedDatapoolChanged;

        /// <summary>
        /// Occurs when the component requests a list of available servers
        /// </summary>
        event EventHandler<ListServersRequestEventArgs> ListServersRequested;

        /// <summary>
        /// Occurs when the component is requested to close
        /// </summary>
        event EventHandler<CaldeviaComponentEventArgs> ComponentShutdown;
    }
}
