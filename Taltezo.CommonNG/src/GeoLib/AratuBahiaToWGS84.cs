namespace Taltezo.CommonNG.GeoLib
{
    /// <summary>
    /// Aratu (Bahia) on International 1924 to WGS 84, forward parameters.
    /// </summary>
    public class AratuBahiaToWGS84 : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.International1924, EllipsoidFactory.Wgs1984, DatumShiftParameters.AratuBahiaToWgs84, false);
        }
    }
}
