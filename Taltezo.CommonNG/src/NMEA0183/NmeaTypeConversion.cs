using System;

namespace Taltezo.CommonNG.NMEA0183
{
    /// <summary>
    /// Sentence types are written by their upper-case names, e.g. Gga as "GGA".
    /// </summary>
    public static class NmeaTypeConversion
    {
        public static string NmeaTypeToString(NmeaType type)
        {
            return NmeaTypeToShortString(type);
        }

        public static string NmeaTypeToShortString(NmeaType type)
        {
            return type == NmeaType.Unknown ? string.Empty : type.ToString().ToUpperInvariant();
        }

        /// <summary>
        /// Case-insensitive; text that names no sentence type gives Unknown.
        /// </summary>
        public static NmeaType ParseNmeaTypeShort(string candidate)
        {
            foreach (NmeaType type in Enum.GetValues(typeof(NmeaType)))
            {
                if (type != NmeaType.Unknown && string.Equals(candidate, NmeaTypeToShortString(type), StringComparison.OrdinalIgnoreCase))
                {
                    return type;
                }
            }
            return NmeaType.Unknown;
        }
    }
}
