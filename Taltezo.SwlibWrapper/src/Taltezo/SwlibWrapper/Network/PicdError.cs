namespace Taltezo.SwlibWrapper.Network
{
    public enum PicdError
    {
        Success,
        Communication,
        UnknownError
    }
}
