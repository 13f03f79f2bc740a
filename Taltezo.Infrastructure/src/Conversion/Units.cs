/*
 * NormalizeHeading maps radians into [0, 2π). E.g. -π/2 % 2π stays -π/2, so 2π is added, giving
 * 3π/2.
 */
using System;

namespace Taltezo.Infrastructure.Conversion
{
    public static class Units
    {
        public static double NormalizeHeading(double radians)
        {
            var heading = radians % (2.0 * Math.PI);
            return heading < 0.0 ? heading + 2.0 * Math.PI : heading;
        }
    }
}
