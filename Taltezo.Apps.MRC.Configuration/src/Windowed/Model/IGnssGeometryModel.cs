using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model
{
    /// <summary>
    /// An interface representing a GNSS geometry model.
    /// </summary>
    /// <seealso cref="Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface.IBaseVesselModel" />
    /// <seealso cref="Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface.IVesselEditorModel" />
    public interface IGnssGeometryModel : IBaseVesselModel, IVesselEditorModel
    {
        /// <summary>
        /// Gets the GNSS antenna model.
        /// </summary>
        GnssAntennaModelObject GnssAntenna { get; }

        /// <summary>
        /// Pre-processes the settings.
        /// </summary>
        /// <param name="advancedContext">The advanced context.</param>
        void PreProcessSettings(IStorageContainer advancedContext);

        /// <summary>
        /// Loads the GNSS sensor.
        /// </summary>
        /// <param name="storageContainer">The storage container.</param>
        /// <param name="translator">The translator.</param>
        /// <returns>True if successful.</returns>
        bool LoadGnssSensor(IStorageContainer storageContainer, IReferencePointTranslator translator);

        /// <summary>
        /// Saves the GNSS antenna to the specified GNSS container.
        /// </summary>
        /// <param name="gnssContainer">The GNSS container.</param>
        /// <param name="translator">The translator.</param>
        /// <returns>True if successful.</returns>
        bool SaveGnssAntenna(IStorageContainer gnssContainer, IReferencePointTranslator translator);
    }
}
