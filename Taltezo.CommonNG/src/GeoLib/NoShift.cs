/*
 * Identity shift: Transform returns the very Geog instance it was given.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class NoShift : DatumShift
    {
        public override Geog Transform(Geog g)
        {
            return g;
        }
    }
}
