/*
 * Lists operating modes; None comes first and so is the zero default.
 */
namespace Taltezo.Sensors.MRUV
{
    public enum MRUVMode
    {
        None,
        MRU,
        MGC,
        Navigation
    }
}
