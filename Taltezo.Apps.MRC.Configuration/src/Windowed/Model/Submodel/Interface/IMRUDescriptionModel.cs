/*
 * Holds a free-text MRU annotation filled from a storage container; the interface declares no
 * matching save.
 */
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface
{
    public interface IMRUDescriptionModel
    {
        string Annotation { get; set; }

	    void LoadFromStorageContainer(IStorageContainer storageContainer);
    }
}
