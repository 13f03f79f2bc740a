/*
 * Subclass of InterfaceChangedEventArgs that adds no members. Only its type sets a DGNSS interface
 * change apart from other interface changes.
 */
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class DgnssInterfaceChangedEventArgs : InterfaceChangedEventArgs
    {
        public DgnssInterfaceChangedEventArgs(ISharedProperties changedInterface) : base(changedInterface)
        {
        }
    }
}
