using System;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.Core
{
    /// <summary>
    /// Names the mounting image of an MRU from its mounting angles.
    /// </summary>
    public static class MRUUtils
    {
        /// <summary>
        /// Gives "MRU?_&lt;a&gt;_&lt;b&gt;", where a and b are the vessel directions (Fwd, Aft, Stbd, Port,
        /// Down, Up) that the unit's -X and -Y axes point to when rotated by the angles (radians).
        /// Unrotated, that is "MRU?_Aft_Port".
        /// </summary>
        public static string GetMountImageDirection(EulerAngles angles)
        {
            double sr = Math.Sin(angles.Roll), cr = Math.Cos(angles.Roll);
            double sp = Math.Sin(angles.Pitch), cp = Math.Cos(angles.Pitch);
            double sy = Math.Sin(angles.Yaw), cy = Math.Cos(angles.Yaw);
            var minusX = Direction(-cy * cp, -sy * cp, sp);
            var minusY = Direction(-(cy * sp * sr - sy * cr), -(sy * sp * sr + cy * cr), -cp * sr);
            return "MRU?_" + minusX + "_" + minusY;
        }

        private static string Direction(double x, double y, double z)
        {
            if (Math.Abs(x) >= Math.Abs(y) && Math.Abs(x) >= Math.Abs(z))
            {
                return x >= 0 ? "Fwd" : "Aft";
            }
            if (Math.Abs(y) >= Math.Abs(z))
            {
                return y >= 0 ? "Stbd" : "Port";
            }
            return z >= 0 ? "Down" : "Up";
        }
    }
}
