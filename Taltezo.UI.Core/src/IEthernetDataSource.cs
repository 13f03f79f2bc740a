using System;
using System.Net.Sockets;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Interface for components that provides data from Ethernet network.
    /// </summary>
    public interface IEthernetDataSource
    {
        /// <summary>
        /// Raised when Connect is called.
        /// </summary>
        event EventHandler ConnectCalled;

        /// <summary>
        /// Raised when Disconnect is called.
        /// </summary>
        event EventHandler DisconnectCalled;

        /// <summary>
        /// Raised when the data source changes status.
        /// </summary>
        event EventHandler StatusChanged;

        /// <summary>
        /// Raised when new data arrives.
        /// </summary>
        event DataArrivedEventHandler DataArrived;

        /// <summary>
        /// The current host.
        /// </summary>
        string Host { get; }

        /// <summary>
        /// The current Server port.
        /// </summary>
        int Port { get; }

        /// <summary>
        /// Connect to Server.
        /// </summary>
        /// <param name="hostnameaddr">Hostname or IP Address of Server</param>
        /// <param name="serverport">Server port</param>
        /// <param name="protocol">Protocol to be used when connecting. TCP or UDP</param>
        /// <returns>True if success, false if fail</returns>
        bool Connect(string hostnameaddr, int serverport, ProtocolType protocol);

        /// <summary>
        /// Connect to a Server on a specified network interface.
        /// </summary>
        /// <param name="hostnameaddr">The hostname or IP Address of the server.</param>
        /// <param name="serverport">The server port</param>
        /// <param name="protocol">"The protocol to be used to connect. TCP or UDP</param>
        /// <param name="networkIf">The network interface</param>
        /// <returns>True if success, false if fail</returns>
        bool Connect(string hostnameaddr, int serverport, ProtocolType protocol, string networkIf);

        /// <summary>
        /// Disconnect from Server.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Should the Extended Dataformat be used?
        /// </summary>
        bool ExtendedData { get; }

        /// <summary>
        /// Return Status of TCP/UDP.
        /// </summary>
        DataClientStatus Status { get; }

        /// <summary>
        /// Set / Get Reconnect/Autoconnect
        /// </summary>
        bool Reconnect { get; set; }

        /// <summary>
        /// Set filter for UDP datablocks.
        /// </summary>
        string SetFilter { set; }

        /// <summary>
        /// Get / Set the SyncronizingObject (i.e. Form) which messages
        /// must be sent to to avoid concurrency issues.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }
    }
}
