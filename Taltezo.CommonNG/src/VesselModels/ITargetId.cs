/*
 * Exposes the unsigned numeric Id of a target, as returned by IVesselConfig.
 */
namespace Taltezo.CommonNG.VesselModels
{
    public interface ITargetId
    {
        uint Id { get; }
    }
}
