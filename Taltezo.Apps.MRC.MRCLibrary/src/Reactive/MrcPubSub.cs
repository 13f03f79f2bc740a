/*
 * Serves as a shared message hub: the static constructor creates one Rx Subject per message kind,
 * and publishers call OnNext while listeners Subscribe on those same instances.
 */
using System;
using System.Reactive.Subjects;
using Taltezo.Apps.MRC.MRCLibrary.Network;
using Taltezo.Apps.MRC.MRCLibrary.Parsing;

namespace Taltezo.Apps.MRC.MRCLibrary.Reactive
{
    public static class MrcPubSub
    {
        static MrcPubSub()
        {
            MruConfigFile = new Subject<MruConfigFileParser>();
            ParseResult = new Subject<ParseResult>();
            JunctionBox = new Subject<JunctionBox>();
            ParsingConfigStarts = new Subject<ParsingConfigStarts>();
            LogData = new Subject<LogData>();
        }

        public static Subject<MruConfigFileParser> MruConfigFile { get; private set; }
        public static Subject<ParseResult> ParseResult { get; private set; }
        public static Subject<JunctionBox> JunctionBox { get; private set; }
        public static Subject<ParsingConfigStarts> ParsingConfigStarts  { get; private set; }
        /// <summary>
        /// Unlike the others this setter is public; a replaced Subject no longer reaches earlier
        /// subscribers.
        /// </summary>
        public static Subject<LogData> LogData { get; set; }
    }

    public class ParsingConfigStarts
    {
        public ParsingConfigStarts()
        {
            // Stamps each instance with the local clock time at creation.
            ClientTime = DateTime.Now;
        }

        public DateTime ClientTime { get; set; }
    }
}
