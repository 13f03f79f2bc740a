/*
 * Event data that lets a handler attach an ICD connection state and subscribe to
 * RequestDisposeConnection, so the connection can later be closed through these args.
 */
using System;
using Taltezo.Rpc.ICD;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class RequestICDConnectionEventArgs : EventArgs
    {
        public event EventHandler RequestDisposeConnection;

        public bool ConnectionOk => (ConnectState != null) && ConnectState.Connected;

        public ICDConnectState ConnectState { get; set; }

        /// <summary>
        /// Returns true only when a dispose handler is attached and, after that handler runs,
        /// ConnectState is set and reports not connected. Every other case returns false.
        /// </summary>
        public bool DisposeConnection()
        {
            if (RequestDisposeConnection != null)
            {
                RequestDisposeConnection(this, EventArgs.Empty);

                if (ConnectState != null)
                {
                    return !ConnectState.Connected;
                }
            }

            return false;
        }
    }
}
