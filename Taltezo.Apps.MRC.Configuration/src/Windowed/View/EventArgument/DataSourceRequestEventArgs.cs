/*
 * Event data that passes shared properties and a DataSourceType in, and lets a handler return a
 * dictionary mapping values to display text, plus the Type of those values. Neither output is
 * initialised, so both stay null if no handler sets them.
 */
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class DataSourceRequestEventArgs : EventArgs
    {
        public DataSourceRequestEventArgs(ISharedProperties properties, DataSourceType type)
        {
            Properties = properties;
            Type = type;
        }

        public ISharedProperties Properties { get; }
        public DataSourceType Type { get; }
        public Type DataSourceType { get; set; }
        public IDictionary<object, string> DataSource { get; set; }
    }
}
