/*
 * Pairs a log type with message text for MrcPubSub.LogData.
 */
namespace Taltezo.Apps.MRC.MRCLibrary.Reactive
{
    public class LogData
    {
        public string Type { get; set; }
        public string Message { get; set; }
    }
}
