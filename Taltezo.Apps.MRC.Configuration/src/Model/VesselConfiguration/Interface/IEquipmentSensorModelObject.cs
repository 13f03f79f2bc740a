using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Sensors.MRUV;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface
{
    /// <summary>
    /// Interface for equipment sensor model object.
    /// </summary>
    /// <seealso cref="IEquipmentModelObject" />
    public interface IEquipmentSensorModelObject : IEquipmentModelObject
    {
        /// <summary>
        /// Gets the mounting angle.
        /// </summary>
        EulerAngles MountingAngle { get; set; }

        /// <summary>
        /// Gets the type of the sensor.
        /// </summary>
        IMUType SensorType { get; }
    }
}
