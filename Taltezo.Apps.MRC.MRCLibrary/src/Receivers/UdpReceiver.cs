/*
 * Receives UDP datagrams from an MRU on a background thread and re-raises them as
 * DataReceivedEvent. Start creates the thread, whose MrcUdpState binds the local socket. OnUdpData
 * then keeps one asynchronous receive pending and forwards payloads from the MRU address through
 * MrcUdpState.GotDataEvent. Meanwhile the thread polls the time since the last payload and
 * publishes a data-timeout warning, and its clearing, on MrcPubSub.LogData. This runs until Stop
 * sets the exit flag and the thread closes the socket.
 */
using System;
using System.Net;
using System.Threading;
using Taltezo.Apps.MRC.MRCLibrary.Reactive;

namespace Taltezo.Apps.MRC.MRCLibrary.Receivers
{
    public class UdpReceiver : IDataReceiver
    {
        private Thread _thread;
        private bool _exitThread;
        private readonly ushort _port;
        private readonly IPAddress _mruAddress;

        /// <summary>
        /// port is the local port the socket binds to; localPort becomes MRULocalPort, the port
        /// used for the MRU endpoint in Connect.
        /// </summary>
        public UdpReceiver(string id, IPAddress mruAddress, ushort port, int localPort = 7550)
        {
            Id = id;
            _mruAddress = mruAddress;
            _port = port;
            MRULocalPort = localPort;
        }

        public event EventHandler<DataReceivedEventArgs> DataReceivedEvent;
        public string Id { get; }
        public int MRULocalPort { get; }

        public bool IsRunning => _thread != null && _thread.IsAlive;

        public bool Start()
        {
            // Clearing the flag lets a stopped receiver be started again.
            _exitThread = false;
            _thread = new Thread(ThreadMain)
            {
                Name = $"{GetType()}:{Id}"
            };
            _thread.Start(new MrcUdpState(_port, MRULocalPort, _mruAddress));

            return _thread.IsAlive;
        }

        public void Stop()
        {
            _exitThread = true;
            if (_thread == null) return;
            //If the thread doesn't stop itself, we kill it.
            if (!_thread.Join(1000))
            {
                _thread.Abort();
            }
        }

        private void ThreadMain(object obj)
        {
            if (!(obj is MrcUdpState args)) throw new ArgumentException("Incompatible thread argument passed");
            if (args.MRUAddress != null)
                args.Client.Connect(new IPEndPoint(args.MRUAddress, MRULocalPort));
            args.Client.BeginReceive(OnUdpData, args);
            args.GotDataEvent += MruReceiver_DataReceivedEvent;


            bool errorDataTimeout = false;
            while (!_exitThread)
            {
                // 500ms is a good number for timeout based on configuration in MRC
                bool timedOut = (DateTime.Now - args.LastMessage) > TimeSpan.FromMilliseconds(500);
                // errorDataTimeout makes each transition publish once: one warning when 500 ms
                // pass without data, and one entry with empty strings when data resumes.
                if (timedOut &&
                    errorDataTimeout == false)
                {
                    MrcPubSub.LogData.OnNext(new LogData() { Type = "Warning", Message = "Data timeout" });
                    errorDataTimeout = true;
                }

                else if (!timedOut && errorDataTimeout)
                {
                    MrcPubSub.LogData.OnNext(new LogData() { Type = string.Empty, Message = string.Empty });
                    errorDataTimeout = false;
                }

                Thread.Sleep(50);
            }
            // Closing the socket here ends the pending receive and its re-arming.
            args.Stop();
        }
        /// <summary>
        /// Re-raised with this receiver as sender; it runs on the thread completing the receive,
        /// not on the receiver thread.
        /// </summary>
        private void MruReceiver_DataReceivedEvent(object sender, DataReceivedEventArgs e)
        {
            DataReceivedEvent?.Invoke(this, e);
        }

        public static void OnUdpData(IAsyncResult res)
        {
            if (!(res.AsyncState is MrcUdpState state))
            {
                Console.WriteLine($"Got {res.AsyncState.GetType()} rather than MrcUdpState");
                return;
            }

            // Records whether the next receive is already pending, so the catch block never starts
            // a second one.
            bool rearmed = false;
            try
            {
                IPEndPoint remoteEndPoint = new IPEndPoint(0, 0);
                Byte[] buffer = state.Client.EndReceive(res, ref remoteEndPoint);
                // Re-arming before the address check and the event keeps a receive pending while
                // handlers run and after dropped datagrams.
                if (!state.Closed)
                {
                    state.Client.BeginReceive(OnUdpData, state);
                    rearmed = true;
                }

                int bytes = buffer.Length;

                // Datagrams whose sender address differs from MRUAddress are discarded.
                if (!Equals(remoteEndPoint.Address, state.MRUAddress)) return;

                if (bytes > 0)
                {
                    state.RaiseReceivedEvent(buffer, bytes);
                }
            }
            catch (ObjectDisposedException)
            {
                // Closing the socket in MrcUdpState.Stop can end a pending receive this way;
                // nothing is re-armed.
                Console.WriteLine($"AsyncCallback OnUdpData: object disposed. Ignoring.");
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // After any other failure the loop re-arms unless a receive is already pending or
                // the state is closed; a failed re-arm is only logged.
                if (!rearmed && !state.Closed)
                {
                    try
                    {
                        state.Client.BeginReceive(OnUdpData, state);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
            }
        }

        private void RaiseDataReceivedEvent(byte[] buffer, int bytes)
        {
            DataReceivedEventArgs args = new DataReceivedEventArgs()
            {
                Data = new byte[bytes]
            };
            Array.Copy(buffer, args.Data, bytes);
            if (DataReceivedEvent != null)
            {
                DataReceivedEvent(this, args);
            }
        }
    }
}
