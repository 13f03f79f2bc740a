/*
 * Holds the vessel description strings edited in the vessel configuration editor and moves them
 * between a storage container and the editor. InitializeData reads each field through
 * DataTransferUtility.ValueToDisplay and takes the METAR location code from an optional external
 * container. SaveData converts the fields back with ValueToConfig and writes only the parameters
 * the container already has, then writes the METAR code to the external container. CheckForErrors
 * checks the name, MMSI and IMO number in that order and reports the first empty one.
 */
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Utility;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation
{
    /// <summary>
    /// Vessel description model
    /// </summary>
    public class VesselDescriptionModel : IVesselDescriptionModel
    {
        private string _vesselDescription = "";
        private string _vesselName = "";
        private string _vesselOwner = "";
        private string _countryOfOrigin = "";
        /// <summary>
        /// Unlike most fields, _mmsi and _metarLocationCode start null; CheckForErrors trims _mmsi,
        /// so it needs a non-null value from InitializeData or the MMSI setter first.
        /// </summary>
        private string _mmsi;
        private string _imoNumber = "";
        private string _metarLocationCode;

        #region Getter and setter methods

        public string VesselDescription
        {
            get => _vesselDescription;
            set => _vesselDescription = value;
        }

        public string VesselName
        {
            get => _vesselName;
            set => _vesselName = value;
        }

        public string VesselOwner
        {
            get => _vesselOwner;
            set => _vesselOwner = value;
        }

        public string CountryOfOrigin
        {
            get => _countryOfOrigin;
            set => _countryOfOrigin = value;
        }

        public string MMSI { get => _mmsi;
            set => _mmsi = value; }

        public string IMONumber
        {
            get => _imoNumber;
            set => _imoNumber = value;
        }

        public string MetarLocationCode
        {
            get => _metarLocationCode;
            set => _metarLocationCode = value;
        }

        #endregion
        
        /// <summary>
        /// Initialize vessel description data for vessel configuration editor
        /// </summary>
        /// <param name="storageContainer">storage container for vessel description</param>
        /// <param name="externals">external models</param>
        public void InitializeData(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals)
        {
            _vesselDescription = DataTransferUtility.ValueToDisplay(storageContainer.GetString("Description"));
            _vesselName = DataTransferUtility.ValueToDisplay(storageContainer.GetString("Name"));
            _vesselOwner = DataTransferUtility.ValueToDisplay(storageContainer.GetString("Owner"));
            _countryOfOrigin = DataTransferUtility.ValueToDisplay(storageContainer.GetString("Country"));
            _mmsi = DataTransferUtility.ValueToDisplay(storageContainer.GetString("MMSI"));
            _imoNumber = DataTransferUtility.ValueToDisplay(storageContainer.GetString("IMO"));
            // Any exception while reading the METAR code, including one from a null externals
            // dictionary, is swallowed, and the description fields already read are kept.
            try
            {
                if (!externals.TryGetValue("MetarLocation", out var metarContainer))
                {
                    // Without a MetarLocation entry, the code keeps whatever value it held before.
                    return;
                }

                var locationCode = metarContainer.GetString("MetarLocationCode", "", out var isOk);
                // A failed read stores an empty code, whatever GetString returned.
                _metarLocationCode = isOk ? locationCode : "";
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Save vessel description data to storage container for vessel configuration editor
        /// </summary>
        /// <param name="storageContainer">storage container for vessel description</param>
        /// <param name="externals">external models</param>
        /// <returns>true, if it is saved successfully</returns>
        public bool SaveData(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals)
        {
            bool isSuccess = true;
            
            if (storageContainer.ContainsParameter("Country"))
            {
                // Parameters absent from the container are skipped and do not count as failures;
                // this first write assigns rather than ANDs because isSuccess is still true here.
                isSuccess = storageContainer.SetString("Country", DataTransferUtility.ValueToConfig(_countryOfOrigin));
            }

            if (storageContainer.ContainsParameter("IMO"))
            {
                isSuccess &= storageContainer.SetString("IMO", DataTransferUtility.ValueToConfig(_imoNumber));
            }

            if (storageContainer.ContainsParameter("MMSI"))
            {
                isSuccess &= storageContainer.SetString("MMSI", DataTransferUtility.ValueToConfig(_mmsi));
            }

            if (storageContainer.ContainsParameter("Description"))
            {
                isSuccess &= storageContainer.SetString("Description", DataTransferUtility.ValueToConfig(_vesselDescription));
            }

            if (storageContainer.ContainsParameter("Name"))
            {
                isSuccess &= storageContainer.SetString("Name", DataTransferUtility.ValueToConfig(_vesselName));
            }

            if (storageContainer.ContainsParameter("Owner"))
            {
                isSuccess &= storageContainer.SetString("Owner", DataTransferUtility.ValueToConfig(_vesselOwner));
            }

            // With no external containers the METAR code is not saved, and the result reflects
            // only the description writes.
            if (externals == null || externals.Count <= 0)
            {
                return isSuccess;
            }

            try
            {
                if (!externals.TryGetValue("MetarLocation", out var metarContainer))
                {
                    // If externals are present but have no MetarLocation entry, the save reports
                    // failure, although the description parameters above have already been
                    // written.
                    return false;
                }

                // A null or empty code is saved as ZZZZ, so the stored parameter is never left
                // blank.
                var locationCode = string.IsNullOrEmpty(MetarLocationCode) ? "ZZZZ" : MetarLocationCode;
                isSuccess &= metarContainer.SetString("MetarLocationCode", locationCode);
            }
            catch
            {
                // An exception from the METAR write turns the whole result into failure; the
                // description writes made earlier stay in place.
                isSuccess = false;
            }

            return isSuccess;
        }

        /// <summary>
        /// Check presence of errors on vessel description page
        /// </summary>
        /// <param name="product">product of display</param>
        /// <param name="message">error message</param>
        /// <returns>true, if the storage container has errors</returns>
        public bool CheckForErrors(TaltezoProduct product, out string message)
        {
            // Returns true when there is an error, so false means the page is valid and message
            // stays empty.
            message = string.Empty;

            // Trimming first means whitespace-only values count as empty; for example, a name of
            // three spaces fails here, and MMSI and IMO are not checked.
            if (string.IsNullOrEmpty(_vesselName.Trim()))
            {
                message = "Vessel name is invalid";
                return true;
            }

            if (string.IsNullOrEmpty(_mmsi.Trim()))
            {
                message = "MMSI is invalid";
                return true;
            }

            if (string.IsNullOrEmpty(_imoNumber.Trim()))
            {
                message = "IMO number is invalid";
                return true;
            }

            return false;
        }
    }
}
