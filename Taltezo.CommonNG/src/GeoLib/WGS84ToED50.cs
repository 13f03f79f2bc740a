/*
 * Converts WGS84 to ED50 on International 1924 by running the ED50-to-WGS84 parameters negated.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class WGS84ToED50 : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.Wgs1984, EllipsoidFactory.International1924, DatumShiftParameters.ED50ToWgs84, true);
        }
    }
}
