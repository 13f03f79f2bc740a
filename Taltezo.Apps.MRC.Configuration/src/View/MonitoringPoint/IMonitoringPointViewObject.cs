using System;
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View.MonitoringPoint
{
    /// <summary>
    /// An interface for a monitoring point view object.
    /// </summary>
    /// <seealso cref="Taltezo.UI.WinForms.Drawing.Vessel.IConfigurationViewObject" />
    /// <seealso cref="ICloneable" />
    public interface IMonitoringPointViewObject : IConfigurationViewObject, ICloneable
    {
        /// <summary>
        /// Gets the monitoring point type.
        /// </summary>
        MonitoringPointType MonitoringPointType { get; }

        /// <summary>
        /// Gets or sets the magnification of the view object.
        /// </summary>
        float Magnification { get; set; }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        void Clear();

        /// <summary>
        /// Updates this instance with the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        void Update(IMonitoringPointViewObject source);
    }
}
