/*
 * Event data that passes an interface type and shared properties in. Setup is never initialised,
 * so it stays null unless a handler supplies a PortSetup.
 */
using System;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.CommonNG.PortSetup;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class DefaultPortSetupRequestEventArgs : EventArgs
    {
        public DefaultPortSetupRequestEventArgs(InterfaceType interfaceType, ISharedProperties properties)
        {
            Type = interfaceType;
            Properties = properties;
        }

        public InterfaceType Type { get; }
        public ISharedProperties Properties { get; }
        public PortSetup Setup { get; set; }
    }
}
