/*
 * Converts a geographic position from SIRGAS2000 on GRS 1980 to WGS84 by a forward Helmert shift.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class Sirgas2000ToWGS84 : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.Grs1980, EllipsoidFactory.Wgs1984, DatumShiftParameters.Sirgas2000ToWgs84, false);
        }
    }
}
