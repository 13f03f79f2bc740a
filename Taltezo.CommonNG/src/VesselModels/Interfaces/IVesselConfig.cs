/*
 * Exposes a vessel config's target identifier and its shape format.
 */
using Taltezo.CommonNG.VesselModels.Enums;

namespace Taltezo.CommonNG.VesselModels.Interfaces
{
    public interface IVesselConfig
    {
        ITargetId TargetId { get; }

        ShapeFormat ShapeFormat { get; }
    }
}
