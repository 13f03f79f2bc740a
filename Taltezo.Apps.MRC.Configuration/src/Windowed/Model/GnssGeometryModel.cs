/*
 * Adds to the base vessel model a single GNSS antenna, loaded from and saved to a storage
 * container, and a flag read from hardware settings. UsingGnssLink starts false, and
 * PreProcessSettings only ever sets it to true.
 */
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model
{
    public class GnssGeometryModel : BaseVesselModel,IGnssGeometryModel, IVesselEditorModel
    {
	    private GnssAntennaModelObject _gnssAntenna;

	    public GnssGeometryModel(TaltezoProduct p) : base(p)
	    {
		    UsingGnssLink = false;
	    }

	    public GnssAntennaModelObject GnssAntenna => _gnssAntenna;

	    public bool LoadGnssSensor(IStorageContainer storageContainer, IReferencePointTranslator translator)
	    {
		    // Each call replaces the antenna with a new one named "GNSS" with no secondary
		    // antenna.
		    _gnssAntenna = new GnssAntennaModelObject("GNSS") {SupportsSecondaryAntenna = false};
		    return _gnssAntenna.Load(storageContainer, translator);
	    }

        public bool SaveGnssAntenna(IStorageContainer gnssContainer, IReferencePointTranslator translator) 
        {
            // LoadGnssSensor must run first, or GnssAntenna is null and this call throws.
            return GnssAntenna.Save(gnssContainer, translator);
        }


	    public bool UsingGnssLink { get; private set; }

	    public void PreProcessSettings(IStorageContainer hwpSettings)
	    {
		    bool status = false;
            int gnssMode = hwpSettings.GetInteger("GnssSource", 0, out status);
		    // The flag is set only when "GnssSource" is read and equals 1. An unread entry or any
		    // other value leaves the flag as it was.
		    if (status && gnssMode == 1)
			    UsingGnssLink = true;
	    }
    }
}
