/*
 * Lists user levels; None is zero, then Normal 1 through MRUInternal 4.
 */
namespace Taltezo.Sensors.MRUV
{
    public enum MRUVUserLevel
    {
        None,
        Normal,
        MGC,
        Expert,
        MRUInternal
    }
}
