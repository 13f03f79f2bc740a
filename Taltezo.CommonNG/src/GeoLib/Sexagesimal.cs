/*
 * Splits an angle in radians into whole degrees, whole minutes and seconds, and rebuilds radians
 * from such parts. The constructor drops the sign, so a caller must keep it apart and pass it back
 * to SexagToRad.
 */
using System;

namespace Taltezo.CommonNG.GeoLib
{
    /// <summary>
    /// An angle in radians split into whole degrees, minutes and seconds of its absolute value.
    /// </summary>
    public class Sexagesimal
    {
        private const double RadiansPerDegree = Math.PI / 180.0;

        public Sexagesimal(double radians)
        {
            // Example: 0.5 rad is 28.6479 degrees, giving 28 degrees, 38.873 decimal minutes, 38
            // minutes and about 52.40 seconds.
            var degrees = Math.Abs(radians) / RadiansPerDegree;
            Degrees = (int)Math.Floor(degrees);
            DecimalMinutes = (degrees - Degrees) * 60.0;
            Minutes = (int)Math.Floor(DecimalMinutes);
            Seconds = (DecimalMinutes - Minutes) * 60.0;
        }

        public int Degrees { get; private set; }

        public int Minutes { get; private set; }

        public double Seconds { get; private set; }

        public double DecimalMinutes { get; private set; }

        /// <summary>
        /// Seconds fold into decimal minutes and the sign applies once to the whole angle, e.g.
        /// (-1, 28, 38, 52.4) gives about -0.5 rad.
        /// </summary>
        public static double SexagToRad(int sign, int deg, int min, double sec)
        {
            return SexagToRad(sign, deg, min + sec / 60.0);
        }

        public static double SexagToRad(int sign, int deg, double decimalMinutes)
        {
            return sign * (deg + decimalMinutes / 60.0) * RadiansPerDegree;
        }
    }
}
