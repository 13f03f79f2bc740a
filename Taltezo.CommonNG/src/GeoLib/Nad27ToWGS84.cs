/*
 * Converts a geographic position from NAD27 on Clarke 1866 to WGS84 by a forward Helmert shift.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class Nad27ToWGS84 : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.Clarke1866, EllipsoidFactory.Wgs1984, DatumShiftParameters.Nad27ToWgs84, false);
        }
    }
}
