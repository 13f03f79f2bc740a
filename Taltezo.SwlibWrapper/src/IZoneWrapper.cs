namespace Taltezo.SwlibWrapper.Zones
{
    /// <summary>
    /// A zone object read from and written to the binary zone specification.
    /// </summary>
    public interface IZoneWrapper
    {
    }
}
