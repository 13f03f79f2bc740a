/*
 * Stores a serial receiver's id, baud rate and parity. Start always returns false, IsRunning is
 * always false and the event accessors discard handlers, so it never delivers data.
 */
using Taltezo.CommonNG.PortSetup;
using System;

namespace Taltezo.Apps.MRC.MRCLibrary.Receivers
{
    #region SerialReceiver
    public class SerialReceiver : IDataReceiver
    {
        public SerialReceiver(string id, uint baudRate, SerialPortSetup.EParity parity)
        {
            // The id is prefixed with the full type name: id "A" becomes
            // "Taltezo.Apps.MRC.MRCLibrary.Receivers.SerialReceiver.A".
            Id = $"{GetType()}.{id}";
            BaudRate = baudRate;
            Parity = parity;
        }

        public event EventHandler<DataReceivedEventArgs> DataReceivedEvent
        {
            add { }
            remove { }
        }
        public string Id { get; }

        public bool IsRunning => false;

        public bool Start()
        {
            return false;
        }

        public void Stop()
        {
        }

        public uint BaudRate { get; }
        public SerialPortSetup.EParity Parity { get; }
    }

    #endregion SerialReceiver
}
