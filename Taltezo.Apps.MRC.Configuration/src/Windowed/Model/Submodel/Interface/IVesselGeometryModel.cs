/*
 * Adds vessel and CG saving to the base vessel model, plus an event that carries LocationEventArgs
 * when the reference point changes. SaveCG requires a translator, whereas the one on LoadCG is
 * optional.
 */
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface
{
    public interface IVesselGeometryModel : IBaseVesselModel, IVesselEditorModel
    {
        event EventHandler<LocationEventArgs> ReferencePointChangedEvent;

        bool SaveVessel(IStorageContainer storageContainer);
        bool SaveCG(IStorageContainer storageContainer, IReferencePointTranslator translator);
    }
}
