/*
 * Event data that holds a single InterfaceType, set in the constructor and read-only afterwards.
 */
using System;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class InterfaceTypeChangedEventArgs : EventArgs
    {
        public InterfaceTypeChangedEventArgs(InterfaceType interfaceType)
        {
            Type = interfaceType;
        }

        public InterfaceType Type { get; }
    }
}
