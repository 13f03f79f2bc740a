/*
 * Holds the vessel's descriptive text fields, from name and owner to MMSI, IMO number and METAR
 * location code. InitializeData and SaveData use the same container-plus-externals pair.
 * CheckForErrors takes the product, so its checks may vary by product.
 */
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;
using System.Collections.Generic;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface
{
    public interface IVesselDescriptionModel
    {
        string VesselDescription { get; set; }
		string VesselName { get; set; }
		string VesselOwner { get; set; }
		string CountryOfOrigin { get; set; }
		string MMSI { get; set; }
        string IMONumber { get; set; }
        string MetarLocationCode { get; set; }

        void InitializeData(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals);
        bool SaveData(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals);
        bool CheckForErrors(TaltezoProduct product, out string message);
    }
}
