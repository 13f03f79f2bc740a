using System;
using Taltezo.Sensors.MRUV;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View.MonitoringPoint
{
    /// <summary>
    /// An interface for a sensor view object.
    /// </summary>
    /// <seealso cref="Taltezo.UI.WinForms.Drawing.Vessel.IConfigurationViewObject" />
    /// <seealso cref="ICloneable" />
    public interface ISensorViewObject : IConfigurationViewObject, ICloneable
    {
        /// <summary>
        /// Gets the type of the sensor.
        /// </summary>
        SensorType SensorType { get; }

        /// <summary>
        /// Gets the type of the MRU.
        /// </summary>
        IMUType MruType { get; }

        /// <summary>
        /// Gets or sets a combined sensor configuration parameter of a legacy unit that applies to all equipment of this type.
        /// </summary>
        string DataSet { get; }
    }
}
