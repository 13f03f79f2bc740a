using System;
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    /// <summary>
    /// Interface for a monitoring point screen object.
    /// </summary>
    /// <seealso cref="Taltezo.UI.WinForms.Drawing.Vessel.IConfigurationScreenObject" />
    /// <seealso cref="System.IDisposable" />
    public interface IMonitoringPointScreenObject : IConfigurationScreenObject, IDisposable
    {
        /// <summary>
        /// Gets the monitoring point type.
        /// </summary>
        MonitoringPointType MonitoringPointType { get; }

        /// <summary>
        /// Gets or sets the magnification of the screen object.
        /// </summary>
        float Magnification { get; set; }
    }
}
