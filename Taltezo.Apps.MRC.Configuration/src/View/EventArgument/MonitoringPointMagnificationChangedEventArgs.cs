namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;

    /// <summary>
    /// Monitoring point magnification changed event arguments.
    /// </summary>
    public class MonitoringPointMagnificationChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoringPointMagnificationChangedEventArgs"/> class.
        /// </summary>
        /// <param name="monitoringPointId">
        /// The monitoring point id.
        /// </param>
        /// <param name="magnification">
        /// The magnification.
        /// </param>
        public MonitoringPointMagnificationChangedEventArgs(int monitoringPointId, float magnification)
        {
            // Both values are fixed at construction, so every handler sees the same point id and
            // the same new magnification.
            this.MonitoringPointId = monitoringPointId;
            this.Magnification = magnification;
        }

        /// <summary>
        /// Gets the monitoring point id.
        /// </summary>
        public int MonitoringPointId { get; }

        /// <summary>
        /// Gets the magnification.
        /// </summary>
        public float Magnification { get; }
    }
}
