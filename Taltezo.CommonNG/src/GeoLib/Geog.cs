namespace Taltezo.CommonNG.GeoLib
{
    /// <summary>
    /// Geographic position: latitude and longitude in radians, ellipsoidal height in metres.
    /// </summary>
    public class Geog
    {
        public Geog(double lat, double lon, double height)
        {
            Lat = lat;
            Lon = lon;
            Height = height;
        }

        public double Lat { get; set; }

        public double Lon { get; set; }

        public double Height { get; set; }

        public static bool IsValid(Geog g)
        {
            return g != null && !double.IsNaN(g.Lat) && !double.IsNaN(g.Lon) && !double.IsNaN(g.Height);
        }
    }
}
