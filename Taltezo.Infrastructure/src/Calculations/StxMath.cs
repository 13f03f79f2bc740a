/*
 * Converts degrees to radians by multiplying with π/180, and back with 180/π; e.g. 90 gives π/2.
 */
using System;

namespace Taltezo.Infrastructure.Calculations
{
    public static class StxMath
    {
        public static double DegToRad(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        public static double RadToDeg(double radians)
        {
            return radians * 180.0 / Math.PI;
        }
    }
}
