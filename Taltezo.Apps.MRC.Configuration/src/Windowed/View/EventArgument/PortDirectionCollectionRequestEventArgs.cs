/*
 * Event data that passes shared properties in and gets back a map from PortDirection to display
 * text. The map starts empty, so an unhandled request offers no directions rather than a null map.
 */
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.CommonNG.PortSetup.Enums;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class PortDirectionCollectionRequestEventArgs : EventArgs
    {
        public PortDirectionCollectionRequestEventArgs(ISharedProperties properties)
        {
            Properties = properties;
            DirectionDictionary = new Dictionary<PortDirection, string>();
        }

        public ISharedProperties Properties { get; }
        public IDictionary<PortDirection, string> DirectionDictionary { get; set; }
    }
}
