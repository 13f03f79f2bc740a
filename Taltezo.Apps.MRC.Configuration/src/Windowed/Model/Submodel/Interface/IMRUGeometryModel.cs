/*
 * Adds MRU geometry loading and saving to the base vessel model, against a storage container and
 * with an optional reference point translator.
 */
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface
{
    public interface IMRUGeometryModel : IBaseVesselModel, IVesselEditorModel
    {
	    bool LoadMRUGeometry(IStorageContainer container, IReferencePointTranslator translator = null);
        bool SaveMRUGeometry(IStorageContainer container, IReferencePointTranslator translator = null);
        /// <summary>
        /// A void overload that records one MRU's id, name, location, size, mounting angles and
        /// direction directly, without a container.
        /// </summary>
        void SaveMRUGeometry(int id, string name, PointF3D location, SizeF3D size, EulerAngles mountingAngle, float direction);
    }
}
