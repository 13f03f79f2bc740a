namespace Taltezo.Apps.MRC.MRCLibrary.Connection
{
    /// <summary>
    /// Unknown is zero, so an unset value reads as Unknown.
    /// </summary>
    public enum PPSSyncSource
    {
        Unknown,
        Hardware,
        NMEASimulated
    }
}
