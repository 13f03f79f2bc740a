using Taltezo.CommonNG.VesselModels.Enums;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation
{
    /// <summary>Model for moon pool</summary>
    public class MoonPoolModelObject : EquipmentModelObject
    {
        /// <summary>Creates a new instance of the MoonPoolModelObject</summary>
        /// <param name="contextName">context</param>
        public MoonPoolModelObject(string contextName) :
            base(contextName, EquipmentType.MoonPool, null)
        {
            // A moon pool has a fixed orientation, so its direction cannot be edited.
            this.CanChangeDirection = false;
        }
    }
}
