using System;

namespace Taltezo.Apps.MRC.Configuration.View.MonitoringPoint
{
    /// <summary>
    /// An interface for a monitoring point attachment view object.
    /// </summary>
    public interface IMonitoringPointAttachmentViewObject
    {
        /// <summary>
        /// Occurs when some data in the attachment has changed.
        /// </summary>
        event EventHandler AttachmentChanged;

        /// <summary>
        /// Gets the monitoring point owning this attachment.
        /// </summary>
        IMonitoringPointViewObject Owner { get; }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        void Clear();
    }
}
