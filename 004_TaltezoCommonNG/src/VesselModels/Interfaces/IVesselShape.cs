namespace Taltezo.CommonNG.VesselModels.Interfaces
{
    public interface IVesselShape
    {
        ITargetId TargetId { get; }

        ushort CheckSum { get; }
    }
}
