namespace Taltezo.CommonNG.GeoLib
{
    /// <summary>
    /// Aratu (Campos) on International 1924 to WGS 84, forward parameters.
    /// </summary>
    public class AratuCamposToWGS84 : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return Geocalc.Transform(g, EllipsoidFactory.International1924, EllipsoidFactory.Wgs1984, DatumShiftParameters.AratuCamposToWgs84, false);
        }
    }
}
