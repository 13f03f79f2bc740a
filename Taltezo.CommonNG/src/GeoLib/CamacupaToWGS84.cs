namespace Taltezo.CommonNG.GeoLib
{
    /// <summary>
    /// Camacupa on Clarke 1880 (RGS) to WGS 84, forward parameters.
    /// </summary>
    public class CamacupaToWGS84 : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.Clarke1880Rgs, EllipsoidFactory.Wgs1984, DatumShiftParameters.CamacupaToWgs84, false);
        }
    }
}
