/*
 * Converts a geographic position from Minna on Clarke1880Rgs to WGS84 by a forward Helmert shift.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class MinnaToWGS84 : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.Clarke1880Rgs, EllipsoidFactory.Wgs1984, DatumShiftParameters.MinnaToWgs84, false);
        }
    }
}
