/*
 * Lists monitoring points a variable can refer to; None is zero, the default.
 */
namespace Taltezo.Sensors.MRUV
{
    public enum MonitoringPoint
    {
        None,
        MRU,
        CG,
        MP1,
        MP2
    }
}
