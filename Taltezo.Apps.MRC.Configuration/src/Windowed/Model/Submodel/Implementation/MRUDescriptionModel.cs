/*
 * Holds a free-text annotation that starts as an empty string and is replaced by the container's
 * "Annotation" string on load.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation
{
    using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
    using Taltezo.CommonNG.VesselModels.Models;

    public class MRUDescriptionModel : IMRUDescriptionModel
    {
        public string Annotation { get; set; } = "";

        public void LoadFromStorageContainer(IStorageContainer storageContainer)
        {
            this.Annotation = storageContainer.GetString("Annotation");
        }
    }
}
