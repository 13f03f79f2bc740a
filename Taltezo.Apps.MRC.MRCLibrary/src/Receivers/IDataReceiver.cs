/*
 * Defines a data source with an Id that is started and stopped and raises DataReceivedEvent.
 */
using System;

namespace Taltezo.Apps.MRC.MRCLibrary.Receivers
{
    public interface IDataReceiver
    {
        event EventHandler<DataReceivedEventArgs> DataReceivedEvent;
        string Id { get; }
        bool IsRunning { get; }

        bool Start();
        void Stop();
    }
}
