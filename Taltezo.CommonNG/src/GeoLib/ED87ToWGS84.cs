/*
 * Converts a geographic position from ED87 on International 1924 to WGS84 by a forward Helmert
 * shift.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class ED87ToWGS84 : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.International1924, EllipsoidFactory.Wgs1984, DatumShiftParameters.ED87ToWgs84, false);
        }
    }
}
