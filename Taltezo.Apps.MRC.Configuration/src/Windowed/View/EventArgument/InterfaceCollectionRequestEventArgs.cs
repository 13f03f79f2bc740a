/*
 * Event data that passes an interface type and shared properties in and gets back a collection of
 * strings. The collection starts as an empty list with zero capacity, so an unhandled request
 * yields an empty result.
 */
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class InterfaceCollectionRequestEventArgs : EventArgs
    {
        public InterfaceCollectionRequestEventArgs(InterfaceType interfaceType, ISharedProperties properties)
        {
            InterfaceType = interfaceType;
            Properties = properties;
            InterfaceCollection = new List<string>(0);
        }

        public InterfaceType InterfaceType { get; }
        public ISharedProperties Properties { get; }
        public ICollection<string> InterfaceCollection { get; set; }
    }
}
