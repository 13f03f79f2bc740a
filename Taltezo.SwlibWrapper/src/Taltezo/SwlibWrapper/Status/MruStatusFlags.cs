using System;
using System.ComponentModel;

namespace Taltezo.SwlibWrapper.Status
{
    /// <summary>
    /// Bits of the MRU status word. The Derived values are not bits of their own: each is the
    /// abnormal bit together with one aiding bit, read as a fault while the unit is abnormal.
    /// </summary>
    [Flags]
    public enum MruStatusFlags : uint
    {
        [Description("Normal")]
        SysNorm = 1u << 0,
        [Description("Abnormal")]
        SysAbnorm = 1u << 1,
        [Description("Calibration")]
        SysCalibration = 1u << 2,
        [Description("Free run")]
        SysFreerun3 = 1u << 3,
        SysTimesync = 1u << 4,
        SysClocksync = 1u << 5,
        SysGSTAided = 1u << 6,
        SysExtvel = 1u << 7,
        SysSpeedAided = 1u << 8,
        SysExtPos = 1u << 9,
        SysPosAided = 1u << 10,
        SysHeightAided = 1u << 11,
        SysExtyaw = 1u << 12,
        SysHeadAided = 1u << 13,
        SysRollpUnrel = 1u << 14,
        SysRollpReduced = 1u << 15,
        SysHeadReduced = 1u << 16,
        SysHeadUnrel = 1u << 17,
        SysHorizUnrel = 1u << 18,
        SysHorizReduced = 1u << 19,
        SysHeaveUnrel = 1u << 20,
        SysHeaveReduced = 1u << 21,
        SysModelUnrel = 1u << 22,
        SysKalmanInit = 1u << 23,
        SysHeadInit = 1u << 24,
        SysBadSensor = 1u << 25,
        SysBadEnv = 1u << 26,
        SysAnalogOut = 1u << 27,
        SysNavmode = 1u << 28,
        DerivedHwError = SysAbnorm | SysExtvel,
        DerivedHwConf = SysAbnorm | SysExtPos,
        DerivedBoardErr = SysAbnorm | SysPosAided,
        DerivedSwLev = SysAbnorm | SysHeightAided,
        DerivedConfigErr = SysAbnorm | SysExtyaw
    }
}
