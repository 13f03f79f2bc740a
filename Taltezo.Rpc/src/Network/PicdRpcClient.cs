/*
 * Wraps a native Picd client so RPC sessions can share one connection: CreateRpcSession connects
 * using the stored ServerUrl and TimeoutMs and hands out a session that sends and receives through
 * this object's pass-through methods. Sessions hold this client rather than their own connection,
 * so closing it affects every session created from it.
 */
using Taltezo.SwlibWrapper.Network;

namespace Taltezo.Rpc.Network
{
    /// <summary>
    /// Picd implementation of IRpcClient
    /// </summary>
    public class PicdRpcClient : IPicdRpcClient
    {
        private IPicd _picd;

        /// <summary>
        /// Leaves ServerUrl empty; it must be set before CreateRpcSession, since that URL is what
        /// gets passed to InitClient.
        /// </summary>
        public PicdRpcClient(IPicd picd, int timeout=2000)
        {
            _picd = picd;
            ServerUrl = "";
            TimeoutMs = timeout;
        }

        public PicdRpcClient(string urlServer, int timeout=2000)
        {
            _picd = new Picd();
            ServerUrl = urlServer;
            TimeoutMs = timeout;
        }
        

        /// <summary>
        /// Create a new session with a specific URL. The PicdRpcClient will reuse
        /// the native Picd client.
        /// </summary>
        /// <returns>Session</returns>
        public IRpcClientSession CreateRpcSession()
        {
            // Connects again on every call; a failed InitClient throws PicdConnectionException
            // carrying the connection info, and no session is returned.
            ConnectToServer(ServerUrl, TimeoutMs);
            return new PicdRpcClientSession(this);
        }

        public void Disconnect()
        {
            _picd.Close();
        }

        public bool IsConnected {
            get { return _picd.ConnState == Picd.ConnectionState.Connected; }
        }

        private void ConnectToServer(string serverUrl, int timeoutMs)
        {
            PicdConnectionInfo info = new PicdConnectionInfo(serverUrl, timeoutMs);
            if (!_picd.InitClient(info))
            {
                throw new Exceptions.PicdConnectionException(string.Format("Connect to server {0} failed", serverUrl), info);
            }
        }

        public string ServerUrl { get; set; }

        public int TimeoutMs { get; set; }

        public PicdError SendMsg(IPicdMessage message, int timeoutMs)
        {
            return _picd.SendMsg(message, timeoutMs);
        }

        public IPicdMessage GetTempCommandMessage()
        {
            return _picd.GetTempCommandMessage();
        }

        public IPicdMessage GetTempResponseMessage()
        {
            return _picd.GetTempResponseMessage();
        }

        public PicdError ReceiveMsg(IPicdMessage response, int timeoutMs)
        {
           return _picd.ReceiveMsg(response, timeoutMs);
        }

        /// <summary>
        /// Closes and disposes the native client once and sets it to null, so a second Dispose does
        /// nothing, but any other member called afterwards would dereference null.
        /// </summary>
        public void Dispose()
        {
            if (_picd != null)
            {
                _picd.Close();
                _picd.Dispose();
                _picd = null;
            }
        }
    }
}
