/*
 * Enumerates IMU product families, with display text in each Description attribute.
 */
using System.ComponentModel;

namespace Taltezo.Sensors.MRUV
{
    public enum IMUFamily
    {
        /// <summary>
        /// Zero is the default value.
        /// </summary>
        [Description("Unknown")] Undefined = 0,
        [Description("MRU 4th gen")] MRU4thGen = 1,
        [Description("MRU")] MRU = 2,
        [Description("miniMRU")] MiniMRU = 3,
        [Description("MGC")] MGC = 4
    }
}
