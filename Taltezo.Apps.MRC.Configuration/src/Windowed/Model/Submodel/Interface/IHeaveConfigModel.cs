/*
 * Model for heave settings: period, damping, filter index and filter mode, with the available
 * filters as an int-to-label map. Load and Save both take the product as well as the container, so
 * what is read or written can differ by product, and both report success as a bool.
 */
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Config;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface
{
    public interface IHeaveConfigModel
    {
        bool IsHeaveWarning { get; }
        double HeavePeriod { get; set; }
        double HeaveDamping { get; set; }
        int HeaveFilter { get; set; }
        bool FilterMode { get; set; }
        Dictionary<int, string> FilterDataSource { get; }

	    bool IsHeaveFilterAutomatic(int candidate);
        
	    bool Load(IStorageContainer storageContainer, TaltezoProduct product);
	    bool Save(IStorageContainer storageContainer, TaltezoProduct product);
    }
}
