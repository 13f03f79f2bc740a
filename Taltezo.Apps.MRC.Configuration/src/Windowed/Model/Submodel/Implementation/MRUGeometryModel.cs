/*
 * Keeps the motion sensor's mounting geometry as an MRU model object for the configuration editor.
 * LoadMRUGeometry builds a fresh model object from the parent of the given geometry container. It
 * tags the object with the sensor type and variant fixed at construction and loads it through the
 * reference point translator. The in-memory overload of SaveMRUGeometry copies the edited name,
 * placement, size, angles and direction onto that object. The storage overload then writes it back
 * through the geometry container's parent.
 */
using System;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Utility;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Sensors.MRUV;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation
{
    /// <summary>
    /// Mounting geometry of the motion sensor. It is always built for the MRU product, whatever the
    /// caller uses.
    /// </summary>
    public class MRUGeometryModel : BaseVesselModel,
        IMRUGeometryModel
    {
        public MRUGeometryModel(IMUType imuType, IMUVariant imuVariant = IMUVariant.Normal )
            :base(TaltezoProduct.MRU)
        {
            SensorType = imuType;
            SensorVariant = imuVariant;
        }

        public IMUType SensorType { get; }
        public IMUVariant SensorVariant { get; }

        public override IEquipmentModelObject MRUModel
        {
            get => MruModel;
            set
            {
                // Values that are not an MRUModelObject are ignored, so the previous model stays
                // in place.
                if (value is MRUModelObject modelObject)
                {
                    MruModel = modelObject;
                }
            }
        }

        public IEquipmentSensorModelObject MruModel { get; set; }

        public bool LoadMRUGeometry(IStorageContainer geomContainer, IReferencePointTranslator translator)
        {

            // The geometry container's parent holds the sensor, and its identifier becomes the
            // model object's identifier.
            var mruContainer = geomContainer.Parent;

            var mruModelObject = new MRUModelObject(mruContainer.Identifier, AngleUnit.Degrees) { SensorType = SensorType, SensorVariant = SensorVariant };
            // The model is replaced before loading, so a failed load still leaves this new object
            // as the current model.
            MRUModel = mruModelObject;

            return LoadSensor(mruModelObject, mruContainer, translator);
        }
        
        private bool LoadSensor(IEquipmentModelObject sensor, IStorageContainer subContainer, IReferencePointTranslator translator)
        {
            var loadValid = sensor.Load(subContainer, translator);

            // A sensor that loads but is disabled still counts as a failed load.
            return loadValid && !sensor.IsDisabled;
        }
        
        public bool SaveMRUGeometry(IStorageContainer container, IReferencePointTranslator translator)
        {
            // Only a container whose identifier is Geometry is accepted; any other container, or
            // null, returns false without saving.
            if (container == null || !container.Identifier.Equals("Geometry"))
            {
                return false;
            }
            if (MRUModel == null)
            {
                return false;
            }
            // The sensor model is saved through the parent, as it was loaded.
            return MRUModel.Save(container.Parent, translator);
        }

        public void SaveMRUGeometry(int id, string name, PointF3D location, SizeF3D size, EulerAngles mountingAngle, float direction)
        {
            // MruModel has a public setter that takes any sensor model object, so other types are
            // skipped and nothing changes; the assignments below touch memory only and write
            // nothing to storage.
            if (!(MruModel is MRUModelObject sensorModelObject))
            {
                return;
            }

            sensorModelObject.Name = name;
            sensorModelObject.Location = location;
            sensorModelObject.Size = size;
            sensorModelObject.MountingAngle = mountingAngle;
            sensorModelObject.Direction = direction;
        }


    }
}
