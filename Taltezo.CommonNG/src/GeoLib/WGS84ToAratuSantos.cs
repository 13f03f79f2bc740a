/*
 * Converts WGS84 to Aratu Santos on International 1924 by running the Aratu Santos-to-WGS84
 * parameters negated.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class WGS84ToAratuSantos : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.Wgs1984, EllipsoidFactory.International1924, DatumShiftParameters.AratuSantosToWgs84, true);
        }
    }
}
