namespace Taltezo.SwlibWrapper.Network
{
    /// <summary>
    /// Where a Picd connects ("tcp://host:port") and how long it waits for the connection.
    /// </summary>
    public class PicdConnectionInfo
    {
        public PicdConnectionInfo(string url, int timeoutMs)
        {
            Url = url;
            TimeoutMs = timeoutMs;
        }

        public string Url { get; }

        public int TimeoutMs { get; }
    }
}
