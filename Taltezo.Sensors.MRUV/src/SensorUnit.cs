/*
 * Enumerates measurement units with their display symbols in Description attributes. The values
 * are implicit, numbered by position from None = 0.
 */
using System.ComponentModel;

namespace Taltezo.Sensors.MRUV
{
    public enum SensorUnit
    {
        /// <summary>
        /// None displays as a single space, not an empty string.
        /// </summary>
        [Description(" ")] None,
        [Description("Bit field")] BitField,
        [Description("%")] Percent,
        [Description("°C")] TempC,
        [Description("s")] Second,
        [Description("ms")] Millisecond,
        [Description("ns")] Nanosecond,
        /// <summary>
        /// The display text holds a soft hyphen between 100 and µs, which is visible only at a line
        /// break.
        /// </summary>
        [Description("100\u00ADµs")] HundredMicrosecond,
        [Description("m")] Meter,
        [Description("m/s")] MeterPerSecond,
        [Description("m/s2")] MeterPerSecondSquared,
        [Description("°")] Degree,
        [Description("rad")] Radian,
        [Description("deg/s")] DegreePerSecond,
        [Description("rad/s")] RadianPerSecond,
        [Description("deg/s2")] DegreePerSecondSquared,
        [Description("rad/s2")] RadianPerSecondSquared,
        [Description("Tesla")] Tesla,
        [Description("Quaternion")] Quaternion
    }
}
