using System;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;

namespace Taltezo.Apps.MRC.Configuration.View
{
    /// <summary>
    /// An interface for view layout events.
    /// </summary>
    public interface IViewEvents
    {
        /// <summary>
        /// Occurs when the cursor position has changed.
        /// </summary>
        event EventHandler<CursorPositionEventArgs> CursorPositionChanged;

        /// <summary>
        /// Occurs when the vessel screen layout must be recalculated.
        /// </summary>
        event EventHandler<VesselLayoutEventArgs> VesselScreenLayoutRecalculate;

        /// <summary>
        /// Occurs when the reference point screen layout must be recalculated.
        /// </summary>
        event EventHandler<ReferencePointLayoutEventArgs> ReferencePointScreenLayoutRecalculate;
    }
}
