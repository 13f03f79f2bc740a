/*
 * Event data whose only payload is a map from baud-rate enum values to display text. The map is
 * created empty, so an unhandled request yields no entries.
 */
using Taltezo.CommonNG.PortSetup;
using System;
using System.Collections.Generic;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class BaudRatesRequestEventArgs : EventArgs
    {
        public BaudRatesRequestEventArgs()
        {
            BaudRates = new Dictionary<SerialPortSetup.EBaudRate, string>();
        }

        public IDictionary<SerialPortSetup.EBaudRate, string> BaudRates { get; set; }
    }
}
