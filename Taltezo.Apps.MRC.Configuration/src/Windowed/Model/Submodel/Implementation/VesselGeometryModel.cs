using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation
{
    /// <summary>
    /// Saves the vessel and centre-of-gravity geometry that the base model holds for the given
    /// product.
    /// </summary>
    public class VesselGeometryModel : BaseVesselModel, IVesselGeometryModel
    {
        public VesselGeometryModel(TaltezoProduct p)
            :base(p)
        {}

        private bool SaveVesselModelInMRU { get; set; } // Will always be false in SPP

        /// <summary>
        /// Save vessel geometry
        /// </summary>
        /// <param name="storageContainer">storage container for vessel geometry</param>
        /// <returns>true, if it is saved successfully</returns>
        public bool SaveVessel(IStorageContainer storageContainer)
        {
                // Nothing in this class sets the flag, so the vessel is always saved with false
                // here.
                return Vessel.Save(storageContainer, SaveVesselModelInMRU);
        }

        /// <summary>
        /// Save CG geometry
        /// </summary>
        /// <param name="storageContainer">storage container for vessel geometry</param>
        /// <param name="translator">Reference point translator</param>
        /// <returns>true, if it is saved successfully</returns>
        public bool SaveCG(IStorageContainer storageContainer, IReferencePointTranslator translator)
        {
                // The translator is passed through so that the centre of gravity is saved relative
                // to the translated reference point.
                return CG.Save(storageContainer, translator);
        }
    }
}
