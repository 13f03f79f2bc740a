namespace Taltezo.CommonNG.GeoLib
{
    /// <summary>
    /// Aratu (ES) on International 1924 to WGS 84, forward parameters.
    /// </summary>
    public class AratuESToWGS84 : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.International1924, EllipsoidFactory.Wgs1984, DatumShiftParameters.AratuESToWgs84, false);
        }
    }
}
