/*
 * Converts WGS84 to ED87 on International 1924 by running the ED87-to-WGS84 parameters negated.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class WGS84ToED87 : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.Wgs1984, EllipsoidFactory.International1924, DatumShiftParameters.ED87ToWgs84, true);
        }
    }
}
