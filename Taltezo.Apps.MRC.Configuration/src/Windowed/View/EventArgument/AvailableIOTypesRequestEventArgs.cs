/*
 * Event data that passes an ISharedProperties instance to a handler and gets back a map from
 * InterfaceType to display text. The map starts empty, so an unhandled request yields an empty
 * map, not null.
 */
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using System;
using System.Collections.Generic;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class AvailableIOTypesRequestEventArgs : EventArgs
    {
        public AvailableIOTypesRequestEventArgs(ISharedProperties properties)
        {
            Properties = properties;
            IoTypesDictionary = new Dictionary<InterfaceType, string>();
        }

        public ISharedProperties Properties { get; }

        public IDictionary<InterfaceType, string> IoTypesDictionary { get; set; }
    }
}
