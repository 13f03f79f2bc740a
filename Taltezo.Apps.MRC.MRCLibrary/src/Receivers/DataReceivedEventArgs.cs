/*
 * Carries received payload bytes to data-received event handlers.
 */
using System;

namespace Taltezo.Apps.MRC.MRCLibrary.Receivers
{
    public class DataReceivedEventArgs : EventArgs
    {
        public byte[] Data { get; set; }
    }
}
