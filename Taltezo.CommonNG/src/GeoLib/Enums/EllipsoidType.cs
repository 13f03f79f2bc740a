/*
 * The ellipsoids that EllipsoidFactory.GetEllipsoid can turn into named Ellipsoid objects.
 */
namespace Taltezo.CommonNG.GeoLib.Enums
{
    public enum EllipsoidType
    {
        WGS_1984,
        INTERNATIONAL_1924,
        CLARKE_1866
    }
}
