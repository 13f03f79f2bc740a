using System;
using System.Globalization;
using System.Text;

namespace Taltezo.CommonNG.NMEA0183
{
    /// <summary>
    /// One NMEA 0183 sentence split into its comma-separated fields. Field 0 is the address
    /// ("GPGGA", "PKSX", ...); the checksum is not a field.
    /// </summary>
    public class NmeaSentence
    {
        private const string KsxAddress = "PKSX";

        private readonly string[] _fields;

        /// <summary>
        /// FixAutomatically trims the text, adds a missing '$' start and writes the checksum the
        /// fields give, whether it was missing or wrong.
        /// </summary>
        public NmeaSentence(string sentence, NMEATreatment treatment)
        {
            if (sentence == null)
            {
                throw new ArgumentNullException("sentence");
            }
            var body = sentence.Trim();
            var start = '$';
            if (body.Length > 0 && (body[0] == '$' || body[0] == '!'))
            {
                start = body[0];
                body = body.Substring(1);
            }
            var star = body.LastIndexOf('*');
            if (star >= 0)
            {
                body = body.Substring(0, star);
            }
            _fields = body.Split(',');
            Sentence = start + body + "*" + Checksum(body).ToString("X2", CultureInfo.InvariantCulture);
        }

        public string Sentence { get; private set; }

        public int FieldCount
        {
            get { return _fields.Length; }
        }

        public string this[int index]
        {
            get { return _fields[index]; }
        }

        public bool IsKsxMessage
        {
            get { return string.Equals(_fields[0], KsxAddress, StringComparison.OrdinalIgnoreCase); }
        }

        public override string ToString()
        {
            return Sentence;
        }

        private static byte Checksum(string body)
        {
            byte sum = 0;
            foreach (var b in Encoding.ASCII.GetBytes(body))
            {
                sum ^= b;
            }
            return sum;
        }

        public enum NMEATreatment
        {
            FixAutomatically
        }
    }
}
