/*
 * Converts WGS84 to Minna on Clarke1880Rgs by running the Minna-to-WGS84 parameters negated.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class WGS84ToMinna : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.Wgs1984, EllipsoidFactory.Clarke1880Rgs, DatumShiftParameters.MinnaToWgs84, true);
        }
    }
}
