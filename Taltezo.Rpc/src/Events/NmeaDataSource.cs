/*
 * Stands in for an Ethernet NMEA source without opening any socket. Connect and Disconnect only
 * raise ConnectCalled or DisconnectCalled, so callers can observe that they were invoked. Connect
 * reports failure, and the status and endpoint values are fixed at construction.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Taltezo.UI.Core.Interfaces;
using System.ComponentModel;

namespace Taltezo.Rpc.Events
{
    public class NmeaDataSource : IEthernetDataSource
    {
        #region Events
        public event EventHandler<NmeaSentenceEventArgs> NmeaSentenceArrived;
        public event EventHandler<NmeaSentenceEventArgs> AlrSentenceArrived;
        public event EventHandler<NmeaSentenceEventArgs> TxtSentenceArrived;
        public event EventHandler<NmeaSentenceEventArgs> PstxSentenceArrived;
        public event EventHandler ConnectCalled;
        public event EventHandler DisconnectCalled;
        #endregion

        #region IEthernetDataSource ImplementedProperties and Methods
        public bool ExtendedData { get; }
        public bool Reconnect { get; set; }
        /// <summary>
        /// Forwards to the four-argument overload with a null network interface, so both overloads
        /// raise ConnectCalled the same way.
        /// </summary>
        public bool Connect(string hostnameaddr, int serverport, ProtocolType protocol) => Connect(hostnameaddr, serverport, protocol, null);
        /// <summary>
        /// ConnectCalled is raised before returning false, so handlers run even though the caller
        /// sees a failed connection.
        /// </summary>
        public bool Connect(string hostnameaddr, int serverport, ProtocolType protocol, string networkIf) { ConnectCalled?.Invoke(this, EventArgs.Empty); return false; }
        public void Disconnect() => DisconnectCalled?.Invoke(this, EventArgs.Empty);
        #endregion

        #region IDataSource ImplementedProperties and Methods

        #region Events
        public event EventHandler StatusChanged;
        #endregion

        public string Host { get; } = IPAddress.Loopback.ToString();
        public int Port { get; } = 1024;
        public string SetFilter { get; set; }
        /// <summary>
        /// Getter-only with a fixed initial value, so the status stays LostConnection for the
        /// object's lifetime.
        /// </summary>
        public DataClientStatus Status { get; } = DataClientStatus.LostConnection;
        /// <summary>
        /// TimeSpan.MaxValue matches the state in which no message has ever arrived.
        /// </summary>
        public TimeSpan TimeSinceLastMessage { get; } = System.TimeSpan.MaxValue;
        public ISynchronizeInvoke SynchronizingObject { get; set; }
        public event DataArrivedEventHandler DataArrived;
        #endregion
    }
}
