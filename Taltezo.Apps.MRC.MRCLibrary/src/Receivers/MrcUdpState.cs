/*
 * Owns the UDP socket for one receiver and turns each received payload into a GotDataEvent.
 * UdpReceiver passes it as both thread argument and async receive state, and its Closed flag tells
 * the receive callback to stop re-arming.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Taltezo.Apps.MRC.MRCLibrary.Receivers
{
    #region MrcUdpState

    /// <summary>
    /// Data class for passing data to thread
    /// </summary>
    class MrcUdpState
    {
        public const uint MaxMRUDataSize = 1024;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="port">The port to listen on</param>
        /// <param name="mruAddress">The mru ip address</param>
        /// <param name="mruPort">The cmd port of MRU</param>
        public MrcUdpState(int port, int mruPort = 7550, IPAddress mruAddress = null)
        {
            // Starting at MinValue makes UdpReceiver report a data timeout until the first payload
            // arrives.
            LastMessage = DateTime.MinValue;
            MRUAddress = mruAddress;
            Client = new UdpClient(port) { EnableBroadcast = true };
        }

        public event EventHandler<DataReceivedEventArgs> GotDataEvent;

        public IPAddress MRUAddress { get; }
        public UdpClient Client { get; }

        public void Stop()
        {
            // Closed is set before the socket closes, so a callback completing during the pause
            // skips re-arming.
            Closed = true;
            Thread.Sleep(100);
            Client.Close();
            Client.Dispose();
        }
        public bool Closed { get; private set; }
        public DateTime LastMessage { get; set; }

        public void RaiseReceivedEvent(byte[] buf, int buflen)
        {
            LastMessage = DateTime.Now;
            DataReceivedEventArgs args = new DataReceivedEventArgs()
            {
                Data = new byte[buflen]
            };
            // Handlers get a fresh array holding exactly buflen bytes.
            Array.Copy(buf, args.Data, buflen);
            if (GotDataEvent != null)
            {
                GotDataEvent(this, args);
            }
        }
    }

    #endregion MrcUdpState
}
