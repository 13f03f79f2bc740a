/*
 * Marker interface for vessel shapes; it declares no members.
 */
namespace Taltezo.CommonNG.VesselModels.Interfaces
{
    public interface IVesselShape
    {
    }
}
