namespace Taltezo.CommonNG.VesselModels.Models
{
    /// <summary>
    /// A vessel size that replaces the configured one while IsValid is true.
    /// </summary>
    public interface IVesselSizeOverride
    {
        bool IsValid { get; }

        float LOA { get; }

        float Beam { get; }

        float Depth { get; }
    }
}
