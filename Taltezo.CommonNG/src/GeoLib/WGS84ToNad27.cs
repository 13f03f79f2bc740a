/*
 * Converts WGS84 to NAD27 on Clarke 1866 by running the NAD27-to-WGS84 parameters negated.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class WGS84ToNad27 : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.Wgs1984, EllipsoidFactory.Clarke1866, DatumShiftParameters.Nad27ToWgs84, true);
        }
    }
}
