using Taltezo.Sensors.MRUV;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface
{
    /// <summary>
    /// Interface for a sensor model object.
    /// </summary>
    /// <seealso cref="Taltezo.CommonNG.VesselModels.Models.IConfigurationModelObject" />
    public interface ISensorModelObject : CommonNG.VesselModels.Models.IConfigurationModelObject
    {
        /// <summary>
        /// Gets the type of the sensor.
        /// </summary>
        SensorType SensorType { get; }

        /// <summary>
        /// Gets the type of the sensor instance.
        /// </summary>
        int SensorInstance { get; }

        /// <summary>
        /// Gets the type of the sensor.
        /// </summary>
        IMUType MruType { get; }

        /// <summary>
        /// Gets or sets a combined sensor configuration parameter of a legacy unit that applies to all equipment of this type.
        /// </summary>
        string DataSet { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is disabled.
        /// </summary>
        bool IsDisabled { get; }
    }
}
