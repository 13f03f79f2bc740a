using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation
{
    /// <summary>
    /// Creates the model object of an equipment type; types without a model object give null.
    /// </summary>
    public static class EquipmentModelObjectFactory
    {
        /// <summary>
        /// Each model object is built for the given context name. Equipment types not listed give
        /// null, so callers must check the result before use.
        /// </summary>
        public static IEquipmentModelObject CreateEquipment(EquipmentType type, string contextName)
        {
            switch (type)
            {
                case EquipmentType.Aframe:
                    return new AframeModelObject(contextName);
                case EquipmentType.MoonPool:
                    return new MoonPoolModelObject(contextName);
                case EquipmentType.GnssAntenna:
                    return new GnssAntennaModelObject(contextName);
                case EquipmentType.MRU:
                    return new MRUModelObject(contextName);
                default:
                    return null;
            }
        }
    }
}
