/*
 * Carries the ConfigurationEditorItemAction that was aborted. It is fixed at construction, so
 * handlers can read it but not change it.
 */
using System;
using Taltezo.Apps.MRC.Configuration.Common;

namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    public class AbortActionEventArgs : EventArgs
    {
        public AbortActionEventArgs(ConfigurationEditorItemAction abortedAction)
        {
            AbortedAction = abortedAction;
        }

        public ConfigurationEditorItemAction AbortedAction { get; }
    }
}
