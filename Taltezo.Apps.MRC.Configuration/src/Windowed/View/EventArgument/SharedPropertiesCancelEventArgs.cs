/*
 * Event data that holds shared properties and a Cancel flag that starts false. A handler can set
 * Cancel to true, and it can also replace Interface.
 */
using System;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class SharedPropertiesCancelEventArgs : EventArgs
    {
        public SharedPropertiesCancelEventArgs(ISharedProperties currentInterface)
        {
            Interface = currentInterface;
        }

        public ISharedProperties Interface { get; set; }
        public bool Cancel { get; set; }
    }
}
