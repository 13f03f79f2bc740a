/*
 * Event data that names a sub-view by identifier, with a Cancel flag that starts false and that a
 * handler may set.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class SubViewChangeRequestEventArgs : EventArgs
    {
        public SubViewChangeRequestEventArgs(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; }

        public bool Cancel { get; set; }
    }
}
