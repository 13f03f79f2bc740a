namespace Taltezo.CommonNG.VesselModels.Models
{
    /// <summary>
    /// Dictionary key for a sensor: its type and instance number.
    /// </summary>
    public class SensorKey<T>
    {
    }
}
