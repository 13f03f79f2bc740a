/*
 * Holds the vessel's main dimensions, survey origin, shape specification and model checksum. The
 * validators for new dimensions return bool and give an error text through an out parameter. Load,
 * Save and SetDefaultShape take a flag that selects remote storage, and LoadFromExternalSource
 * fills the model from another source.
 */
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.Vessel;

namespace Taltezo.CommonNG.VesselModels.Models
{
    public interface IVesselModelObject
    {
        float LOA { get; set; }

        float Beam { get; set; }

        float Height { get; set; }

        float Draught { get; set; }

        PointF3D SurveyOrigin { get; set; }

        ushort VesselModelChecksum { get; set; }

        IVesselShapeSpecification VesselSpecification { get; set; }

        bool IsVesselShapeLocatedRemote { get; }

        bool IsVesselShapeCustomized { get; }

        bool ValidateLoa(float newLoa, out string errorMessage);

        bool ValidateBeam(float newBeam, out string errorMessage);

        bool ValidateHeight(float newHeight, out string errorMessage);

        bool Load(IStorageContainer container, bool loadRemote);

        bool Save(IStorageContainer container, bool storeRemote);

        bool LoadFromExternalSource(IExternalSource externalSource);

        void SetDefaultShape(IStorageContainer container, bool storeRemote);
    }
}
