/*
 * Event data that passes the interface to validate and lets a handler report back a result, a
 * warning flag and a message. ValidationResult starts false, so an unhandled request reads as
 * failed.
 */
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class InterfaceValidationRequestEventArgs : EventArgs
    {
        public InterfaceValidationRequestEventArgs(ISharedProperties currentInterface)
        {
            Interface = currentInterface;
        }

        public ISharedProperties Interface { get; }

        public bool ValidationResult { get; set; }

        public bool Warning { get; set; }
        public string ValidationMessage { get; set; }
    }
}
