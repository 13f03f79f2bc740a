// Stand-in for the native geodesy library.
using System;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.CommonNG.GeoLib
{
    /// <summary>
    /// Datum transforms as a 7-parameter Helmert (position vector) transformation between the
    /// geocentric coordinates of two ellipsoids.
    /// </summary>
    public static class Geocalc
    {
        /// <summary>
        /// Rotation parameters arrive in arc-seconds; one arc-second is pi / 648000 radians.
        /// </summary>
        private const double ArcSecondToRadian = Math.PI / (180.0 * 3600.0);

        /// <summary>
        /// Empties every user-defined slot; later lookups give NOT_DEFINED and the user-defined
        /// shifts then return NaN positions.
        /// </summary>
        public static void ClearUserDefinedDatums()
        {
            NativeMethods.ClearUserDefinedDatums();
        }

        /// <summary>
        /// Packs the shift (m), rotation (arc-seconds) and scale (ppm) into the seven-value order
        /// the registry expects and stores them with the ellipsoid; an id outside 1..5 gives false.
        /// </summary>
        public static bool SetUserDefinedDatum(int id, Cart shift, Cart rotation, double scale, EllPar ell)
        {
            var par7 = new[] { shift.X, shift.Y, shift.Z, rotation.X, rotation.Y, rotation.Z, scale };
            return NativeMethods.SetUserDefinedDatum(id, par7, ref ell) == RetCode.SUCCESS;
        }

        /// <summary>
        /// par7 takes the source datum to the target datum; inverse applies it the other way, with
        /// every parameter negated.
        /// </summary>
        public static Geog Transform(Geog g, EllPar source, EllPar target, double[] par7, bool inverse)
        {
            // With inverse every parameter is negated, so one par7 set serves both directions.
            var sign = inverse ? -1.0 : 1.0;
            double x, y, z;
            ToGeocentric(g, source, out x, out y, out z);

            var rx = sign * par7[3] * ArcSecondToRadian;
            var ry = sign * par7[4] * ArcSecondToRadian;
            var rz = sign * par7[5] * ArcSecondToRadian;
            // Scale is in parts per million: a value of 2.5 gives m = 1.0000025.
            var m = 1.0 + sign * par7[6] * 1e-6;

            // Small-angle rotation, then scale, then translation; e.g. rz = 1 arc-second (about
            // 4.85e-6 rad) at x = 6378137, y = 0 moves yt by about 30.9 m.
            var xt = sign * par7[0] + m * (x - rz * y + ry * z);
            var yt = sign * par7[1] + m * (rz * x + y - rx * z);
            var zt = sign * par7[2] + m * (-ry * x + rx * y + z);

            // The result is read on the target ellipsoid, so the returned height is relative to
            // that ellipsoid.
            return ToGeographic(xt, yt, zt, target);
        }

        /// <summary>
        /// Geodetic to Earth-centred Cartesian: n is the prime vertical radius of curvature and e2
        /// = f(2 - f) the first eccentricity squared.
        /// </summary>
        private static void ToGeocentric(Geog g, EllPar ell, out double x, out double y, out double z)
        {
            var e2 = ell.f * (2.0 - ell.f);
            var sinLat = Math.Sin(g.Lat);
            var n = ell.a / Math.Sqrt(1.0 - e2 * sinLat * sinLat);
            x = (n + g.Height) * Math.Cos(g.Lat) * Math.Cos(g.Lon);
            y = (n + g.Height) * Math.Cos(g.Lat) * Math.Sin(g.Lon);
            z = (n * (1.0 - e2) + g.Height) * sinLat;
        }

        /// <summary>
        /// Inverts ToGeocentric by iteration: the first latitude ignores height, then each pass
        /// refines height and latitude together; there is no convergence test, so the loop always
        /// runs ten times.
        /// </summary>
        private static Geog ToGeographic(double x, double y, double z, EllPar ell)
        {
            var e2 = ell.f * (2.0 - ell.f);
            var p = Math.Sqrt(x * x + y * y);
            var lat = Math.Atan2(z, p * (1.0 - e2));
            var height = 0.0;
            for (var i = 0; i < 10; i++)
            {
                var sinLat = Math.Sin(lat);
                var n = ell.a / Math.Sqrt(1.0 - e2 * sinLat * sinLat);
                height = p / Math.Cos(lat) - n;
                lat = Math.Atan2(z, p * (1.0 - e2 * n / (n + height)));
            }
            // Longitude comes straight from atan2(y, x), in -pi..pi, and needs no iteration.
            return new Geog(lat, Math.Atan2(y, x), height);
        }
    }
}
