/*
 * Defines what every vessel editor model shares: a reference point, collections of monitoring
 * points and sensors, an equipment limit, the product and a survey origin, plus loaders that read
 * each kind of item from a storage container and report success as a bool. Most loaders accept an
 * optional reference point translator that defaults to null, and CreateDefaultTranslator supplies
 * one when a caller needs it.
 */
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.Vessel;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface
{
    public interface IBaseVesselModel : IVesselEditorModel
    {
        event System.EventHandler<PrismObjectEventArgs> PrismObjectRequestEvent;
        
        ReferencePoint ReferencePoint { get; }
        ICollection<IConfigurationModelObject> MonitoringPointList { get; }
	    ICollection<IConfigurationModelObject> SensorList { get; }
		int MaxEquipmentCount { get; }
        
        TaltezoProduct Product { get; }

	    bool LoadMonitoringPoints(IStorageContainer container, IReferencePointTranslator translator = null);
	    bool LoadSensors(IStorageContainer container, string except = null, IReferencePointTranslator translator = null);
	    bool LoadEquipment(IStorageContainer container, IReferencePointTranslator translator = null);
	    bool LoadMru(IStorageContainer storageContainer, IReferencePointTranslator translator = null);
	    bool LoadVesselGeometry(IStorageContainer container, bool fromMRU);
	    bool LoadCG(IStorageContainer container, IReferencePointTranslator translator = null);
	    /// <summary>
	    /// Unlike the other loaders, this one returns the loaded shape source and any failure text
	    /// through out parameters, which C# requires to be assigned on every normal return.
	    /// </summary>
	    bool LoadVesselCustomShape(bool isBinary, bool isRemote, out IExternalSource source, out string errorMessage);
	    IReferencePointTranslator CreateDefaultTranslator();

        PointF3D SurveyOrigin { get; set; }
    }
}
