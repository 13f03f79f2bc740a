/*
 * Holds the ellipsoid parameter sets that the datum shift classes pass straight to
 * Geocalc.Transform, and wraps three of them as named Ellipsoid objects. The static fields are
 * shared and read-only, so every shift on the same ellipsoid uses the same values.
 */
using System;
using Taltezo.CommonNG.GeoLib.Enums;

namespace Taltezo.CommonNG.GeoLib
{
    public static class EllipsoidFactory
    {
        /// <summary>
        /// Each set gives the semi-major and semi-minor axes in metres and the inverse flattening,
        /// which EllPar turns into f.
        /// </summary>
        internal static readonly EllPar Wgs1984 = new EllPar(6378137.0, 6356752.314245, 298.257223563);
        internal static readonly EllPar International1924 = new EllPar(6378388.0, 6356911.946128, 297.0);
        internal static readonly EllPar Clarke1866 = new EllPar(6378206.4, 6356583.8, 294.978698214);
        internal static readonly EllPar Clarke1880Rgs = new EllPar(6378249.145, 6356514.869550, 293.465);
        internal static readonly EllPar Grs1980 = new EllPar(6378137.0, 6356752.314140, 298.257222101);

        public static Ellipsoid GetEllipsoid(EllipsoidType type)
        {
            switch (type)
            {
                case EllipsoidType.WGS_1984:
                    return new Ellipsoid("WGS 1984", Wgs1984);
                case EllipsoidType.INTERNATIONAL_1924:
                    return new Ellipsoid("International 1924", International1924);
                case EllipsoidType.CLARKE_1866:
                    return new Ellipsoid("Clarke 1866", Clarke1866);
                // Clarke1880Rgs and Grs1980 have no EllipsoidType value, so only the internal
                // fields reach them; only a value cast from outside the enum's range gets here and
                // throws.
                default:
                    throw new ArgumentException(string.Format("{0} is not a supported ellipsoid", type));
            }
        }
    }
}
