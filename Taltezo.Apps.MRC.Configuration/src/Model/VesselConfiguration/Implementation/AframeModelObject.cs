/*
 * Creates an equipment model of type Aframe for a context name, passing null as the base class's
 * third argument.
 */
namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation
{
    using Taltezo.CommonNG.VesselModels.Enums;

    public class AframeModelObject : EquipmentModelObject
    {
        public AframeModelObject(string contextName)
            : base(contextName, EquipmentType.Aframe, null)
        {
        }
    }
}
