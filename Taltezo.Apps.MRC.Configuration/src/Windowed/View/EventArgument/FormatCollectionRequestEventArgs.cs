/*
 * Event data that passes a PropertyType and shared properties in and gets back a map of format
 * entries with string keys and string values. The map starts empty, so an unhandled request yields
 * no formats rather than null.
 */
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class FormatCollectionRequestEventArgs : EventArgs
    {
        public FormatCollectionRequestEventArgs(PropertyType propertyType, ISharedProperties properties)
        {
            Type = propertyType;
            Properties = properties;
            FormatList = new Dictionary<string, string>();
        }

        public PropertyType Type { get; }
        public ISharedProperties Properties { get; }
        public IDictionary<string, string> FormatList { get; set; }
    }
}
