/*
 * Splits one trimmed "key: value" status line into a key and a value, and returns null when the
 * line doesn't fit that shape.
 */
using System;
using System.Text.RegularExpressions;

namespace Taltezo.Apps.MRC.MRCLibrary.Parsing
{
    class StatusSegment
    {

        public static Regex StatusRegex { get; private set; }
        private String _key;
        private String _value;

        /// <summary>
        /// Protected, so outside subclasses, instances come only from Parse.
        /// </summary>
        protected StatusSegment(String key, String value)
        {
            _key = key;
            _value = value;
        }

        public String Key
        {
            get { return _key; }
        }
        public String Value
        {
            get { return _value; }
        }


        public static StatusSegment Parse(String line)
        {
            StatusSegment statusSegment = null;
            
            // The pattern is built on the first call, and later calls reuse it through the static
            // property.
            if(StatusRegex == null)
            {
                StatusRegex = new Regex(@"^(?<key>[a-zA-Z0-9_\-\s\(\)\.]+)\s*:\s+(?<value>.*)");
            }
            
            var matches = StatusRegex.Matches(line.Trim());
            // A line with no whitespace after the colon, such as "Speed:100", matches nothing and
            // yields null.
            if (matches.Count == 0)
            {
                return statusSegment;
            }

            var match = matches[0];

            string key = String.Empty;
            string value = String.Empty;

            var activeKey = "key";
            if(match.Groups[activeKey].Success)
            {
                // Whitespace is allowed in the key, so "Link Status : Up" captures "Link Status "
                // and trimming gives "Link Status".
                key = match.Groups[activeKey].Value.Trim();
            }
            
            activeKey = "value";
            if(match.Groups[activeKey].Success)
            {
                value = match.Groups[activeKey].Value.Trim();
            }

            statusSegment = new StatusSegment(key, value);

            return statusSegment;
        }

    }
}
