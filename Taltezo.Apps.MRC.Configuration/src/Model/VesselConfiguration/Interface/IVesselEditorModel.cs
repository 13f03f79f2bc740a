using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.Core.AppInfo;
using System.Collections.Generic;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface
{
    /// <summary>
    /// An interface for a vessel configuration editor model.
    /// </summary>
    public interface IVesselEditorModel
    {
        /// <summary>
        /// Gets or sets the LOA.
        /// </summary>
        float LOA { get; set; }

        /// <summary>
        /// Gets or sets the breath.
        /// </summary>
        float Beam { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        float Height { get; set; }

        /// <summary>
        /// Gets or sets the vessel model checksum (CRC16).
        /// </summary>
        ushort VesselModelChecksum { get; set; }

        /// <summary>
        /// Gets the equipment list.
        /// </summary>
        ICollection<IConfigurationModelObject> EquipmentList { get; }

        /// <summary>
        /// Gets or sets the vessel.
        /// </summary>
        IVesselModelObject Vessel { get; set; }

        /// <summary>
        /// Gets or sets the CG.
        /// </summary>
        IEquipmentModelObject CG { get; set; }

        /// <summary>
        /// Gets or sets the MRU model.
        /// </summary>
        IEquipmentModelObject MRUModel { get; set; }

        /// <summary>
        /// Gets or sets the vessel shape.
        /// </summary>
        IVesselShapeSpecification VesselShape { get; set; }

        /// <summary>
        /// Gets an equipment by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        IConfigurationModelObject EquipmentById(int id);

        /// <summary>
        /// Adds the new sensor.
        /// </summary>
        /// <param name="sensor">The sensor.</param>
        /// <returns></returns>
        bool AddNewSensor(IEquipmentModelObject sensor);

        /// <summary>
        /// Adds the new equipment.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        /// <returns></returns>
        bool AddNewEquipment(IEquipmentModelObject equipment);

        /// <summary>
        /// Adds the new equipment.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="id">The identifier.</param>
        /// <param name="type">The type.</param>
        /// <param name="location">The location.</param>
        /// <param name="size">The size.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        bool AddNewEquipment(TaltezoProduct product, int id, EquipmentType type, PointF3D location, SizeF3D size,
            float direction, string name);

        /// <summary>
        /// Updates the equipment.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="location">The location.</param>
        /// <param name="size">The size.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        bool UpdateEquipment(int id, PointF3D location, SizeF3D size, float direction, string name);

        /// <summary>
        /// Deletes the equipment.
        /// </summary>
        /// <param name="id">The identifier.</param>
        bool DeleteEquipment(int id);

        /// <summary>
        /// Clears equipment
        /// </summary>
        void Clear();

        /// <summary>
        /// Adds the new monitoring point.
        /// </summary>
        /// <param name="monitoringPoint">The monitoring point.</param>
        bool AddNewMonitoringPoint(IMonitoringPointModelObject monitoringPoint);

        /// <summary>
        /// Adds the new monitoring point.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="location">The location.</param>
        /// <param name="name">The name.</param>
        bool AddNewMonitoringPoint(int id, PointF3D location, string name);

        /// <summary>
        /// Updates the monitoring point.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="location">The location.</param>
        /// <param name="name">The name.</param>
        bool UpdateMonitoringPoint(int id, PointF3D location, string name);
    }
}
