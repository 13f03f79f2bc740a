namespace Taltezo.CommonNG.VesselModels
{
    public interface ITargetId
    {
        uint Id { get; }

        bool IsValid { get; }
    }
}
