namespace Taltezo.Apps.MRC.MRCLibrary.Connection
{
    /// <summary>
    /// Members carry no explicit numbers; ExtVel is zero, the default value.
    /// </summary>
    public enum MruInfoRequestType
    {
        ExtVel,
        ExtPos,
        PosDelay,
        ZDADelay,
        ExtHead,
        CpuLoad,
        GSTAccuracy,
        PPS,
        ExtVelocitySource,
        NavStatus,
        SimMode
    }
}
