/*
 * Event data that carries the name of the port to replicate, fixed at construction.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class ReplicaPortChangedEventArgs : EventArgs
    {
        public ReplicaPortChangedEventArgs(string portToReplicate)
        {
            PortToReplicate = portToReplicate;
        }

        public string PortToReplicate { get; }
    }
}
