/*
 * Subclass of InterfaceChangedEventArgs that adds no members. Only its type sets a DGNSS format
 * change apart from other interface changes.
 */
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class DgnssFormatChangedEventArgs : InterfaceChangedEventArgs
    {
        public DgnssFormatChangedEventArgs(ISharedProperties changedInterface) : base(changedInterface)
        {
        }
    }
}
