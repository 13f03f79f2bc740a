namespace Taltezo.Apps.MRC.MRCLibrary.Connection
{
    /// <summary>
    /// The unit's enquiry channel: each request is answered by one $PSXN reply line.
    /// </summary>
    public interface IMruConnection
    {
        bool Ready { get; }

        string RequestInfo(MruInfoRequestType requestType);
    }
}
