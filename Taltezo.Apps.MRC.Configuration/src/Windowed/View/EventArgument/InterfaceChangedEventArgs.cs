/*
 * Base event data that holds the ISharedProperties that changed. The DGNSS and enable-change
 * argument types derive from it and add to it.
 */
using System;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class InterfaceChangedEventArgs : EventArgs
    {
        public InterfaceChangedEventArgs(ISharedProperties changedInterface)
        {
            Interface = changedInterface;
        }

        public ISharedProperties Interface { get; }
    }
}
