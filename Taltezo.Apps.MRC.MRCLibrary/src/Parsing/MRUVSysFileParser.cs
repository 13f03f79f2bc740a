/*
 * Reads a .sys text file line by line and sorts each trimmed line into an event list or a
 * key/value status map. Unrecognised lines and empty values are reported in a message string.
 * Parse(string) opens the file as code page 1252 and hands the reader to Parse(StreamReader),
 * which does the work. GetStatusValue and Events then read the collected data. The collections are
 * never cleared, so parsing twice with one instance merges both files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;

namespace Taltezo.Apps.MRC.MRCLibrary.Parsing
{
    /// <summary>
    /// HasErrors and HasWarnings only check whether their lists are non-empty. The summaries join
    /// the messages with the platform newline and give an empty string for an empty list.
    /// </summary>
    public class ParseResult
    {
        public ParseResult()
        {
            ErrorMessages = new List<string>();
            WarningMessages = new List<string>();
        }
        public bool HasErrors { get { return ErrorMessages.Count > 0; } }
        public bool HasWarnings { get { return WarningMessages.Count > 0; } }

        public string ErrorMessageSummary { get { return String.Join(Environment.NewLine, ErrorMessages); } }
        public string WarningMessageSummary { get { return String.Join(Environment.NewLine, WarningMessages); } }
        public List<string> ErrorMessages { get; set; }
        public List<string> WarningMessages { get; set; }
    }

    public class ParseResult<T> : ParseResult
    {
        public T? Data { get; set; }
    }

    public class MRUVSysFileParser
    {
        /// <summary>
        /// Maps each status key to its trimmed value; a key seen twice keeps its last value.
        /// </summary>
        readonly Dictionary<string, string> _statusElements;
        readonly List<EventSegment> _eventElements;
        static readonly ILog Log = LogManager.GetLogger(
#pragma warning disable CA1062 // Validate arguments of public methods
            MethodBase.GetCurrentMethod()?.DeclaringType);
#pragma warning restore CA1062 // Validate arguments of public methods

        public MRUVSysFileParser()
        {
            _statusElements = new Dictionary<string, string>();
            _eventElements = new List<EventSegment>();
        }

        public bool HasSettings { get { return _statusElements.Count > 0; } }
        public bool HasEvents { get { return _eventElements.Count > 0; } }
        /// <summary>
        /// Null until a parse finds a first line starting with T; holds only the first
        /// whitespace-separated token of that line.
        /// </summary>
        public string MagicNumber { get; private set; }

        public bool Parse(string fileName, out string message)
        {
            if (!File.Exists(fileName))
            {
                message = "File '" + fileName + "' does not exist";
                return false;
            }
            message = string.Empty;
            var encoding = System.Text.Encoding.GetEncoding(1252);
            using (var reader = new StreamReader(fileName, encoding))
            {
                return Parse(reader, out message);
            }
        }

        /// <summary>
        /// Checks run in a fixed order: blanks and % comments, the skip flag, the magic number,
        /// headers, then events before status entries. A line that both segment parsers accept
        /// therefore becomes an event. Returns true only if no message was produced and at least
        /// one event or status entry exists.
        /// </summary>
        public bool Parse(StreamReader reader, out string message)
        {
            message = string.Empty;
            string? currentLine;
            int linecount = 0;
            bool skip = false;
            while ((currentLine = reader.ReadLine()) != null)
            {
                // The count includes blank and comment lines, so it matches physical line numbers,
                // and the magic number can only come from the file's first line.
                ++linecount;
                currentLine = currentLine.Trim();
                if (currentLine.Length < 1)
                    continue;
                if (currentLine[0] == '%')
                    continue; // comment

                // Blank and comment lines are dropped before this check, so the skipped line is
                // the next real line after Sta_Vec. For example, with Sta_Vec, then a blank line,
                // then a hex line, the hex line is dropped.
                if (skip)
                {
#pragma warning disable S127
                    skip = false;
#pragma warning restore S127
                    continue;
                }


                if (linecount == 1 && currentLine[0] == 'T')
                {
                    MagicNumber = currentLine.Split().First();
                    continue;
                }

                if (currentLine.StartsWith("Event log") && currentLine.EndsWith(":"))
                    continue; // header
                if (currentLine.StartsWith("System check") && currentLine.EndsWith(":"))
                    continue; // header
                if (currentLine.Equals("- no HW errors"))
                    continue; // header

                if (currentLine.StartsWith("Sta_Vec"))
                {
                    skip = true; // ignore this Hex data for now
                    continue;
                }

                var evt = EventSegment.Parse(currentLine);
                if (evt != null)
                {
                    _eventElements.Add(evt);
                    continue;
                }

                var setting = StatusSegment.Parse(currentLine);
                if (setting != null)
                {
                    var val = setting.Value;
                    // An empty value is reported but not stored, so GetStatusValue falls back to
                    // its default for that key.
                    if (val.Length == 0)
                        message += string.Format("Line {0}: {1} does not have a value", linecount, setting.Key);
                    else
                        _statusElements[setting.Key] = val.Trim();
                    continue;
                }

                message += string.Format("Line {0}: Line is not recognized as a Status or Event element\r\n", linecount);
            }

            // Replaces any earlier text; with no lines at all the method also returns false.
            if (linecount == 0)
                message = "Empty file.\r\nFTP download might have failed.";

            Log.Debug($"Found {_statusElements.Count} status and {_eventElements.Count} event segments from the sys file ({linecount} lines in total)");
            return message.Length == 0 && (_eventElements.Count > 0 || _statusElements.Count > 0);
        }
        public ICollection<EventSegment> Events { get { return _eventElements; } }

        public string GetStatusValue(string key)
        {
            return GetStatusValue(key, string.Empty);
        }

        /// <summary>
        /// A missing key is logged as a warning and yields defaultValue; the one-argument overload
        /// passes an empty string.
        /// </summary>
        public string GetStatusValue(string key, string defaultValue)
        {
            string? value;
            if (!_statusElements.TryGetValue(key, out value))
            {
                Log.Warn("No key '" + key + "' found in .sys file");
                return defaultValue;
            }
            return value;
        }
    }
}
