/*
 * Lists sensor kinds with display names. The values are implicit, running from 0 for None to 6 for
 * Bs221, so member order fixes the numbers.
 */
using System.ComponentModel;

namespace Taltezo.Sensors.MRUV
{
    public enum SensorType
    {
        [Description("na")] None,
        [Description("MRU 5th generation")] Mru,
        [Description("Seapath")] Seapath,
        [Description("NMEA based sensor")] Nmea,
        [Description("Analogue sensor")] Analogue,
        [Description("MOWS")] Mows,
        [Description("BS221")] Bs221
    }
}
