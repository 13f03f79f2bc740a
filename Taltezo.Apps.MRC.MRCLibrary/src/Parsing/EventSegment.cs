/*
 * Turns one text line into an EventSegment in two regex passes: the first takes the numeric id
 * after a leading "event", and the second splits the rest into message, time tag, occurrence
 * count, four-character code and optional description. Parse returns null when either pass fails.
 * When the time tag cannot be parsed, it falls back to DateTime.MinValue instead of rejecting the
 * line.
 */
using System;
using System.Text.RegularExpressions;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.Apps.MRC.MRCLibrary.Parsing
{
    public class EventSegment
    {
        private const string MainPattern = "^event\\s+(?<id>\\d+):\\s+(?<value>.*)";
        private const string BodyPattern = "^(?<message>.*)\\s+(?<timeTag>(?:Mon|Tue|Wed|Thu|Fri|Sat|Sun)\\s+(?:Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec)\\s+(?:\\d|[1-2]\\d|3[0-1])\\s+(?:[01]\\d|2[0-3]):[0-5]\\d:[0-5]\\d\\s+\\d\\d\\d\\d)\\s+(?<count>\\d+)\\s+(?<code>[0-9a-zA-Z]{4})(?:\\s+(?<description>.*))?$";

        /// <summary>
        /// Protected, so outside code gets instances only through Parse.
        /// </summary>
        protected EventSegment() { }

        public int Identifier
        {
            get;
            protected set;
        }

        public string Message
        {
            get;
            protected set;
        }

        public DateTime TimeTag
        {
            get;
            protected set;
        }

        public int Occurrences
        {
            get;
            protected set;
        }

        public string Code
        {
            get;
            protected set;
        }

        public string Description
        {
            get;
            protected set;
        }

        public static EventSegment Parse(string line)
        {
            // IgnoreCase lets the keyword, and in the second pass the day and month names, match
            // in any letter case.
            Match match = Regex.Match( line, MainPattern, RegexOptions.IgnoreCase );
            if (!match.Success)
                return null;
            int identifier = int.Parse(match.Groups["id"].Value, ENFormat.FrameworkCulture);

            // The message group is greedy, so the time tag taken is the last one in the line that
            // is followed by a count and a code.
            match = Regex.Match( match.Groups["value"].Value.Trim(), BodyPattern, RegexOptions.IgnoreCase );
            if (!match.Success)
                return null;

            var message = match.Groups["message"].Value.Trim();
            var timeTag = match.Groups["timeTag"].Value;
            var occurences = int.Parse(match.Groups["count"].Value, ENFormat.FrameworkCulture);
            var code = match.Groups["code"].Value;
            // An absent description leaves the group unmatched, which yields an empty string, not
            // null.
            var description = match.Groups["description"].Value;

            EventSegment returnValue = new EventSegment
            {
                Identifier = identifier,
                Message = message
            };

            try
            {
                // Collapsing whitespace runs lets the length pick the format: a one-digit day
                // gives 3+1+3+1+1+1+8+1+4 = 23 characters, and a two-digit day gives 24.
                timeTag = Regex.Replace(timeTag, "\\s+", " ");
                switch (timeTag.Length)
                {
                    case 23:
                        returnValue.TimeTag = DateTime.ParseExact(timeTag, "ddd MMM d HH:mm:ss yyyy", ENFormat.FrameworkCulture);
                        break;
                    case 24:
                        returnValue.TimeTag = DateTime.ParseExact(timeTag, "ddd MMM dd HH:mm:ss yyyy", ENFormat.FrameworkCulture);
                        break;
                    default:
                        returnValue.TimeTag = DateTime.MinValue;
                        break;
                }
            }
            catch (FormatException)
            {
                returnValue.TimeTag = DateTime.MinValue;
            }
            returnValue.Occurrences = occurences;
            returnValue.Code = code;
            returnValue.Description = description;

            return returnValue;
        }

    }
}
