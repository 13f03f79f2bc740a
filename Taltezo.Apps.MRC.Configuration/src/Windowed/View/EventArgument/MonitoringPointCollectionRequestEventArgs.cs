/*
 * Event data that passes shared properties in and expects a handler to set MonitoringPoints. That
 * map is never initialised, so it is null when no handler answers.
 */
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class MonitoringPointCollectionRequestEventArgs : EventArgs
    {
        public MonitoringPointCollectionRequestEventArgs(ISharedProperties properties)
        {
            Properties = properties;
        }

        public ISharedProperties Properties { get; }
        public IDictionary<string, string> MonitoringPoints { get; set; }
    }
}
