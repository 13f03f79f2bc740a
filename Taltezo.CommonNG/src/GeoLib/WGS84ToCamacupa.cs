/*
 * Converts WGS84 to Camacupa on Clarke1880Rgs by running the Camacupa-to-WGS84 parameters negated.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class WGS84ToCamacupa : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.Wgs1984, EllipsoidFactory.Clarke1880Rgs, DatumShiftParameters.CamacupaToWgs84, true);
        }
    }
}
