/*
 * Event data that holds one flag, fixed at construction, asking for the application to be locked
 * or unlocked.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class RequestLockEventArgs : EventArgs
    {
        public RequestLockEventArgs(bool lockApplication)
        {
            LockApplication = lockApplication;
        }

        public bool LockApplication { get; }
    }
}
