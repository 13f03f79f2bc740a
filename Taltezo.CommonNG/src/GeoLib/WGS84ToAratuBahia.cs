/*
 * Converts WGS84 to Aratu Bahia on International 1924 by running the Aratu Bahia-to-WGS84
 * parameters negated.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class WGS84ToAratuBahia : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.Wgs1984, EllipsoidFactory.International1924, DatumShiftParameters.AratuBahiaToWgs84, true);
        }
    }
}
