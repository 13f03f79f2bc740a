using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.Apps.MRC.Configuration.Model
{
    /// <summary>
    /// A pending storage change together with the identifier of the parameter it belongs to.
    /// </summary>
    public class StorageChangeDescriptor
    {
        public StorageChangeDescriptor(string identifier, StorageChange change)
        {
            Identifier = identifier;
            Change = change;
        }

        public string Identifier { get; private set; }

        public StorageChange Change { get; private set; }
    }
}
