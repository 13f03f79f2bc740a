/*
 * Interface-change event data that adds an Enabled flag. The flag is fixed at construction and
 * gives the new enabled state of the changed interface.
 */
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class InterfaceEnableChangedEventArgs : InterfaceChangedEventArgs
    {
        public InterfaceEnableChangedEventArgs(ISharedProperties changedInterface, bool enabled)
            : base(changedInterface)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; }
    }
}
