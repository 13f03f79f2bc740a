namespace Taltezo.SwlibWrapper.Status
{
    /// <summary>
    /// State of one sensor or aiding source as read from the status word.
    /// </summary>
    public enum SensorStatus
    {
        Ok,
        NotOk,
        Degraded,
        NoDataOrError,
        Operational,
        NotOperational,
        Empty
    }
}
