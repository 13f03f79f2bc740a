/*
 * Converts WGS84 to SIRGAS2000 on GRS 1980 by running the SIRGAS2000-to-WGS84 parameters negated.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class WGS84ToSirgas2000 : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.Wgs1984, EllipsoidFactory.Grs1980, DatumShiftParameters.Sirgas2000ToWgs84, true);
        }
    }
}
