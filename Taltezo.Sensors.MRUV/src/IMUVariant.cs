/*
 * Lists IMU variants; only Normal is numbered explicitly, and the rest follow as 1 through 5.
 */
using System.ComponentModel;

namespace Taltezo.Sensors.MRUV
{
    public enum IMUVariant
    {
        [Description("Normal")] Normal = 0,
        [Description("OEM")] Oem,
        [Description("Compass")] Compass,
        [Description("SB50")] Sb50,
        [Description("Pseudo standard")] PseudoStandard,
        [Description("Pseudo MGC")] PseudoMgc
    }
}
