using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Taltezo.Apps.MRC.MRCLibrary.Parsing
{
    /// <summary>
    /// The unit's mru.cfg: a magic number line ("T0200 MRU ..."), comment lines starting with '%' or '#',
    /// and "KEY value # comment" lines; a serial port line keeps its "# comment" in the value, which its port setup
    /// parses. Lines that are not changed are written back as read.
    /// </summary>
    public class MruConfigFileParser
    {
        /// <summary>
        /// COM lines are matched first so their "# ..." text stays in the value. Other lines split
        /// into key, value up to '#', and comment after '#' and one optional space. Example:
        /// "HEAVEDAMP 0.700 # damping" gives HEAVEDAMP, "0.700" and "damping".
        /// </summary>
        private const string LinePattern = @"^(?:(?<key>COM\d+)\s+(?<value>.*?)|(?<key>[^\s#%]+)(?:\s+(?<value>[^#]*?))?\s*(?:#\s?(?<comment>.*?))?)\s*$";

        /// <summary>
        /// Holds every line in file order, including comments, blanks and duplicates, so WriteFile
        /// reproduces the file.
        /// </summary>
        private readonly List<ConfigLine> _lines = new List<ConfigLine>();

        /// <summary>
        /// Points at the first line read or added for each key.
        /// </summary>
        private readonly Dictionary<string, ConfigLine> _keys = new Dictionary<string, ConfigLine>();

        private readonly MruConfigFileParser _defaults;

        /// <summary>
        /// defaults, when given, is another parsed file used for default values and for finding
        /// custom keys.
        /// </summary>
        public MruConfigFileParser(MruConfigFileParser defaults = null)
        {
            _defaults = defaults;
        }

        /// <summary>
        /// Number of decimals written for numeric keys.
        /// </summary>
        public static IDictionary<string, int> FieldPrecision { get; } = new Dictionary<string, int>
        {
            { "HEAVEPERIOD", 1 },
            { "HEAVEDAMP", 3 },
            { "ROTFILTER", 1 }
        };

        public string MagicNumber { get; private set; }

        public bool IsMgcFile { get; private set; }

        /// <summary>
        /// Keys of this file that the default configuration does not hold.
        /// </summary>
        public IEnumerable<string> CustomSegmentKeys =>
            _defaults == null
                ? Enumerable.Empty<string>()
                : _lines.Where(l => l.Key != null && _keys[l.Key] == l && !_defaults.ContainsKey(l.Key)).Select(l => l.Key).ToList();

        /// <summary>
        /// The key is padded to 14 columns. Example: ("ROTFILTER", "2.0", null) gives "ROTFILTER"
        /// followed by six spaces and "2.0"; TrimEnd drops the padding when value and comment are
        /// empty.
        /// </summary>
        public static string ConstructLine(string key, string value, string comment)
        {
            var line = $"{key,-14} {value}";
            if (!string.IsNullOrEmpty(comment))
            {
                line += " \t# " + comment;
            }

            return line.TrimEnd();
        }

        /// <summary>
        /// Adds to lines already held, so use one instance per file. A null stream gives only a
        /// warning and leaves the parser empty.
        /// </summary>
        public ParseResult Parse(Stream stream)
        {
            var result = new ParseResult();
            if (stream == null)
            {
                result.WarningMessages.Add("No configuration file");
                return result;
            }

            // leaveOpen is true, so the caller's stream stays open after reading.
            using (var reader = new StreamReader(stream, Encoding.GetEncoding(1252), false, 1024, true))
            {
                string text;
                while ((text = reader.ReadLine()) != null)
                {
                    // Added before any skip so that writing back keeps comments and blank lines.
                    var line = new ConfigLine { Text = text };
                    _lines.Add(line);
                    var trimmed = text.Trim();
                    if (trimmed.Length == 0 || trimmed[0] == '%' || trimmed[0] == '#')
                    {
                        continue;
                    }

                    // A line of T and a digit counts as the magic number only once and only before
                    // any key; otherwise it is read as a key.
                    if (MagicNumber == null && _keys.Count == 0 && Regex.IsMatch(trimmed, @"^T\d"))
                    {
                        MagicNumber = trimmed.Split().First();
                        // "MGC" anywhere in the line, in any case, sets IsMgcFile.
                        IsMgcFile = trimmed.IndexOf("MGC", StringComparison.OrdinalIgnoreCase) >= 0;
                        continue;
                    }

                    // If the pattern does not match, every group is an empty string, so the key is
                    // empty.
                    var match = Regex.Match(trimmed, LinePattern);
                    line.Key = match.Groups["key"].Value;
                    line.Value = match.Groups["value"].Value;
                    line.Comment = match.Groups["comment"].Value;
                    // A duplicate stays in _lines and is written back, but lookups and changes go
                    // to the first line with that key.
                    if (_keys.ContainsKey(line.Key))
                    {
                        result.WarningMessages.Add($"{line.Key} is defined more than once");
                        continue;
                    }

                    _keys.Add(line.Key, line);
                }
            }

            if (MagicNumber == null)
            {
                result.WarningMessages.Add("The configuration file has no magic number");
            }

            return result;
        }

        public bool ContainsKey(string key)
        {
            return _keys.ContainsKey(key);
        }

        public string GetValue(string key)
        {
            return GetValue(key, string.Empty);
        }

        public string GetValue(string key, string defaultValue)
        {
            return _keys.TryGetValue(key, out var line) ? line.Value : defaultValue;
        }

        public string GetDefaultValue(string key)
        {
            return _defaults != null ? _defaults.GetValue(key) : GetValue(key);
        }

        public string GetComment(string key, string defaultValue)
        {
            return _keys.TryGetValue(key, out var line) ? line.Comment : defaultValue;
        }

        /// <summary>
        /// An unknown key is appended at the end without a comment.
        /// </summary>
        public void SetValue(string key, string value)
        {
            if (!_keys.TryGetValue(key, out var line))
            {
                AddLine(key, ConstructLine(key, value, null));
                return;
            }

            line.Value = value;
            // Rebuilding Text replaces the line's original spacing.
            line.Text = ConstructLine(key, value, line.Comment);
        }

        public void SetValue(string key, double value)
        {
            // Keys without a listed precision use the round-trip format. Example: HEAVEDAMP 0.7
            // writes "0.700", while 0.1 under another key writes "0.1".
            var format = FieldPrecision.TryGetValue(key, out var precision) ? "F" + precision : "R";
            SetValue(key, value.ToString(format, CultureInfo.InvariantCulture));
        }

        public void SetComment(string key, string comment)
        {
            // An unknown key is ignored.
            if (_keys.TryGetValue(key, out var line))
            {
                line.Comment = comment;
                line.Text = ConstructLine(key, line.Value, comment);
            }
        }

        /// <summary>
        /// Appends a line made by <see cref="ConstructLine"/>; the key is read back from it.
        /// </summary>
        public void AddLine(string key, string line)
        {
            // The key comes from the argument; only the value and comment are read from the text.
            var match = Regex.Match(line.Trim(), LinePattern);
            var configLine = new ConfigLine
            {
                Text = line,
                Key = key,
                Value = match.Groups["value"].Value,
                Comment = match.Groups["comment"].Value
            };
            _lines.Add(configLine);
            // An existing key keeps pointing at its earlier line, and the new line is only written
            // out.
            if (!_keys.ContainsKey(key))
            {
                _keys.Add(key, configLine);
            }
        }

        /// <summary>
        /// With closeStream false the stream stays open after the writer is disposed. Only
        /// IOException gives false; other exceptions propagate.
        /// </summary>
        public bool WriteFile(Stream stream, bool closeStream)
        {
            try
            {
                using (var writer = new StreamWriter(stream, Encoding.GetEncoding(1252), 1024, !closeStream))
                {
                    foreach (var line in _lines)
                    {
                        writer.WriteLine(line.Text);
                    }
                }

                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        private class ConfigLine
        {
            public string Text { get; set; }

            public string Key { get; set; }

            public string Value { get; set; }

            public string Comment { get; set; }
        }
    }
}
