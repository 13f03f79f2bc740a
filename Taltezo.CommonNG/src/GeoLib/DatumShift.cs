/*
 * Abstract base for one direction of datum shift; Datum routes positions through its Transform.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public abstract class DatumShift
    {
        public abstract Geog Transform(Geog g);
    }
}
