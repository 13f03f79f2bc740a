namespace Taltezo.CommonNG.GeoLib.Enums
{
    /// <summary>
    /// WGS84 comes before Default, and USERDEF_1..USERDEF_5 are consecutive.
    /// </summary>
    public enum DatumType
    {
        Unknown,
        WGS84,
        Default,
        ED50,
        ED87,
        NAD27,
        MINNA,
        ARATU_BAHIA,
        ARATU_CAMPOS,
        ARATU_ES,
        ARATU_SANTOS,
        SIRGAS2000,
        CAMACUPA,
        USERDEF_1,
        USERDEF_2,
        USERDEF_3,
        USERDEF_4,
        USERDEF_5,
        CONSISTENCY_CHECK
    }
}
