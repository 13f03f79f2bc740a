/*
 * Event data that carries the new serial port name, fixed at construction.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class SerialPortChangedEventArgs : EventArgs
    {
        public SerialPortChangedEventArgs(string newSerialPort)
        {
            SerialPort = newSerialPort;
        }

        public string SerialPort { get; }
    }
}
