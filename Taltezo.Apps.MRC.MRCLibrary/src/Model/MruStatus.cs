using Taltezo.SwlibWrapper.Status;
using SolteTor.Helpers;
using SolteTor.Ui.Drawing;
using System;

namespace Taltezo.Apps.MRC.MRCLibrary.Model
{
    /// <summary>
    /// Hold MRU status information, acting like an enum, despite being a class.
    /// </summary>
    public class MruStatus
    {
        /// <summary>
        /// Compose any unspecified status.
        /// </summary>
        protected MruStatus(string statusMessage, StxColourTypes statusColour)
        {
            StatusMessage = statusMessage;
            StatusColour = statusColour;
        }

        /// <summary>
        /// Get a status from a bit mask
        /// </summary>
        /// <param name="flagMask">Flag to search for definition for.</param>
        /// <returns>An instance of <see cref="MruStatus"/></returns>
        public static MruStatus ParseFlag(uint flagMask)
        {
            // The checks run in a fixed priority, so a mask with several system bits set takes the
            // message and colour of the first match only; for example 3 (normal and abnormal)
            // shows as normal.
            MruStatus result;
            if (flagMask.IsSet(MruStatusFlags.SysNorm))
            {
                // StatusFlag keeps the whole mask rather than just the matched bit, so the
                // reliability and aiding properties below still work on the full value.
                result = new MruStatus(MruStatusFlags.SysNorm.Description(), StxColourTypes.Teal) { StatusFlag = flagMask };
            }
            else if (flagMask.IsSet(MruStatusFlags.SysAbnorm))
            {
                result = new MruStatus(MruStatusFlags.SysAbnorm.Description(), StxColourTypes.Red) { StatusFlag = flagMask };
            }
            else if (flagMask.IsSet(MruStatusFlags.SysCalibration))
            {
                result = new MruStatus(MruStatusFlags.SysCalibration.Description(), StxColourTypes.Yellow) { StatusFlag = flagMask };
            }
            else if (flagMask.IsSet(MruStatusFlags.SysFreerun3))
            {
                result = new MruStatus(MruStatusFlags.SysFreerun3.Description(), StxColourTypes.Teal) { StatusFlag = flagMask };
            }
            else
            {
                // A mask with none of the four system bits set, including zero, gives an "Unknown"
                // status in red, but the raw mask is still kept so the other properties can read
                // it.
                result = new MruStatus("Unknown", StxColourTypes.Red) { StatusFlag = flagMask };
            }
            return result;
        }

        /// <summary>
        /// Static and shared by every instance, so it is not tied to any one parsed mask.
        /// </summary>
        public static bool IncompatibleBoardReported { get; set; }

        /// <summary>
        /// Get a status from a string.
        /// </summary>
        public static MruStatus ParseString(string candidate)
        {
            // Returns null, not Invalid, for any text that matches none of the four names,
            // including null input; matching ignores case but not extra spaces.
            MruStatus result = null;
            if (string.Equals(candidate, "Normal", StringComparison.OrdinalIgnoreCase))
            {
                // The values 1, 2, 4 and 8 are passed as raw masks, so this method only gives the
                // intended status while those are the values of the matching system flags.
                result = ParseFlag(1u);
            }
            else if (string.Equals(candidate, "Abnormal", StringComparison.OrdinalIgnoreCase))
            {
                result = ParseFlag(2u);
            }
            else if (string.Equals(candidate, "Calibration", StringComparison.OrdinalIgnoreCase))
            {
                result = ParseFlag(4u);
            }
            else if (string.Equals(candidate, "Free run", StringComparison.OrdinalIgnoreCase))
            {
                result = ParseFlag(8u);
            }
            return result;
        }

        /// <summary>
        /// Not connected to a MRU device.
        /// </summary>
        public static MruStatus NotConnected => new MruStatus("Not connected", StxColourTypes.Red);

        /// <summary>
        /// Operation mode demo quivalent.
        /// </summary>
        public static MruStatus Demo => new MruStatus("Demo", StxColourTypes.Red);

        /// <summary>
        /// Unknown or invalid status.
        /// </summary>
        public static MruStatus Invalid => new MruStatus("Invalid status", StxColourTypes.Red);

        #region Known status conditions

        /// <summary>
        /// User-friendly message containing the status information.
        /// </summary>
        public string StatusMessage { get; }

        /// <summary>
        /// Colour to suit the user-friendly message.
        /// </summary>
        public StxColourTypes StatusColour { get; }

        /// <summary>
        /// Raw status flag instance
        /// </summary>
        public uint StatusFlag { get; private set; }

        /// <summary>
        /// True if MRU operation is normal
        /// </summary>
        public bool Normal => StatusFlag.IsSet(MruStatusFlags.SysNorm);

        /// <summary>
        /// True if MRU operation is abnormal. Thus, operation cannot be guaranteed.
        /// </summary>
        public bool Abnormal => StatusFlag.IsSet(MruStatusFlags.SysAbnorm);

        /// <summary>
        /// True if MRU is performing calibtration
        /// </summary>
        public bool Calibration => StatusFlag.IsSet(MruStatusFlags.SysCalibration);

        /// <summary>
        /// True if MRU session is a free run session.
        /// </summary>
        public bool Freerun => StatusFlag.IsSet(MruStatusFlags.SysFreerun3);

        /// <summary>
        /// True is SeaData is externally time synchronized.
        /// </summary>
        public bool TimeSync => StatusFlag.IsSet(MruStatusFlags.SysTimesync);

        /// <summary>
        /// True if external time is provided.
        /// </summary>
        public bool ExternalTime => StatusFlag.IsSet(MruStatusFlags.SysClocksync);

        /// <summary>
        /// True if external GST status (4515) is enabled.
        /// </summary>
        public bool ExternalGstStatus => StatusFlag.IsSet(MruStatusFlags.SysGSTAided);

        /// <summary>
        /// Status of external velocity (HS-Gill4003).
        /// </summary>
        public SensorStatus ExternalVelocity
        {
            get
            {
                // Ok needs both the source bit and the aided bit; the source bit alone gives
                // NotOk, and with no source bit the result is NoDataOrError whatever the aided bit
                // says.
                if (StatusFlag.IsSet(MruStatusFlags.SysExtvel) && StatusFlag.IsSet(MruStatusFlags.SysSpeedAided))
                {
                    return SensorStatus.Ok;
                }
                else
                {
                    return StatusFlag.IsSet(MruStatusFlags.SysExtvel) ? SensorStatus.NotOk : SensorStatus.NoDataOrError;
                }
            }
        }

        /// <summary>
        /// Status of external position (gsReader, POSMV, Expert, TrueHeave, etc).
        /// </summary>
        public SensorStatus ExternalPosition
        {
            get
            {
                if (StatusFlag.IsSet(MruStatusFlags.SysExtPos) && StatusFlag.IsSet(MruStatusFlags.SysPosAided))
                {
                    return SensorStatus.Ok;
                }
                else
                {
                    return StatusFlag.IsSet(MruStatusFlags.SysExtPos) ? SensorStatus.NotOk : SensorStatus.NoDataOrError;
                }
            }
        }

        /// <summary>
        /// Status of external height (GGA, ZDA, 4515).
        /// </summary>
        public SensorStatus ExternalHeight
        {
            get
            {
                // Height is gated on the external position bit, not a separate height source bit,
                // so it shares that bit with ExternalPosition and differs only in the aided bit
                // tested.
                if (StatusFlag.IsSet(MruStatusFlags.SysExtPos) && StatusFlag.IsSet(MruStatusFlags.SysHeightAided))
                {
                    return SensorStatus.Ok;
                }
                else
                {
                    return StatusFlag.IsSet(MruStatusFlags.SysExtPos) ? SensorStatus.NotOk : SensorStatus.NoDataOrError;
                }
            }
        }

        /// <summary>
        /// Status of external heading (HDT, HDG, sg200, etc).
        /// </summary>
        public SensorStatus ExternalHeading
        {
            get
            {
                // The non-short-circuit & gives the same result as && here, since both operands
                // are plain flag tests.
                if (StatusFlag.IsSet(MruStatusFlags.SysExtyaw) & StatusFlag.IsSet(MruStatusFlags.SysHeadAided))
                {
                    return SensorStatus.Ok;
                }
                else
                {
                    return StatusFlag.IsSet(MruStatusFlags.SysExtyaw) ? SensorStatus.NotOk : SensorStatus.NoDataOrError;
                }
            }
        }

        /// <summary>
        /// Roll and pitch reliability.
        /// </summary>
        public SensorStatus RollPitch
        {
            get
            {
                // Unreliable is checked before reduced, so when both bits are set the result is
                // NotOk; Heading and Heave treat that same combination as NoDataOrError instead.
                if (StatusFlag.IsSet(MruStatusFlags.SysRollpUnrel))
                {
                    return SensorStatus.NotOk; // Data unreliable
                }
                else if (StatusFlag.IsSet(MruStatusFlags.SysRollpReduced))
                {
                    return SensorStatus.Degraded; // Data reliability reduced
                }
                else
                {
                    return SensorStatus.Ok; // Reliability good
                }
            }
        }

        /// <summary>
        /// Heading reliability.
        /// </summary>
        public SensorStatus Heading
        {
            get
            {
                // Both bits set at once is treated as an invalid mask and checked first, so it
                // never falls through to the NotOk or Degraded branches.
                if (StatusFlag.IsSet(MruStatusFlags.SysHeadReduced) && StatusFlag.IsSet(MruStatusFlags.SysHeadUnrel))
                {
                    return SensorStatus.NoDataOrError; // Invalid mask, both unreliable and reduced
                }
                else if (StatusFlag.IsSet(MruStatusFlags.SysHeadUnrel))
                {
                    return SensorStatus.NotOk; // Data unreliable
                }
                else if (StatusFlag.IsSet(MruStatusFlags.SysHeadReduced))
                {
                    return SensorStatus.Degraded; // Data reliability reduced
                }
                else
                {
                    return SensorStatus.Ok; // Reliable
                }
            }
        }

        /// <summary>
        /// Horizontal position reliability.
        /// </summary>
        public SensorStatus Position
        {
            get
            {
                if (StatusFlag.IsSet(MruStatusFlags.SysHorizUnrel))
                {
                    return SensorStatus.NotOk; // Data unreliable
                }
                else if (StatusFlag.IsSet(MruStatusFlags.SysHorizReduced))
                {
                    return SensorStatus.Degraded; // Data reliability reduced
                }
                else
                {
                    return SensorStatus.Ok; // Reliability good
                }
            }
        }

        /// <summary>
        /// Vertical position reliablilty.
        /// </summary>
        public SensorStatus Heave
        {
            get
            {
                // Same ordering as Heading: the combined case must be tested before either single
                // bit.
                if (StatusFlag.IsSet(MruStatusFlags.SysHeaveUnrel) && StatusFlag.IsSet(MruStatusFlags.SysHeaveReduced))
                {
                    return SensorStatus.NoDataOrError; // Invalid mask, both unreliable and reduced
                }
                else if (StatusFlag.IsSet(MruStatusFlags.SysHeaveUnrel))
                {
                    return SensorStatus.NotOk; // Data unreliable
                }
                else if (StatusFlag.IsSet(MruStatusFlags.SysHeaveReduced))
                {
                    return SensorStatus.Degraded; // Data reliability reduced
                }
                else
                {
                    return SensorStatus.Ok; // Reliability good
                }
            }
        }

        /// <summary>
        /// True if MRU data are marked as potentially incorrect.
        /// </summary>
        public bool DataUnreliable => StatusFlag.IsSet(MruStatusFlags.SysModelUnrel);

        /// <summary>
        /// True if at the instant of experiencing the current status, the Kalman filter was initializing.
        /// </summary>
        public bool Initialization => StatusFlag.IsSet(MruStatusFlags.SysKalmanInit);

        /// <summary>
        /// True if alignment takes place.
        /// </summary>
        public bool Alignment => StatusFlag.IsSet(MruStatusFlags.SysHeadInit);

        /// <summary>
        /// True if no hardware configuration is present.
        /// </summary>
        public bool NoHardwareConfiguration => StatusFlag.IsSet(MruStatusFlags.DerivedHwError);

        /// <summary>
        /// True if the hardware configuration is bad, i.e. not supported.
        /// </summary>
        public bool BadHardwareConfiguration => StatusFlag.IsSet(MruStatusFlags.DerivedHwConf);

        /// <summary>
        /// True if boards are not found.
        /// </summary>
        public bool BoardsNotFound => StatusFlag.IsSet(MruStatusFlags.DerivedBoardErr);

        public bool BadSoftwareLevel => StatusFlag.IsSet(MruStatusFlags.DerivedSwLev);

        public bool ConfigurationFileError => StatusFlag.IsSet(MruStatusFlags.DerivedConfigErr);

        /// <summary>
        /// This and SensorEnvironmentOk are inverted, so true means the fault bit is clear; a zero
        /// mask reads as healthy.
        /// </summary>
        public bool SensorHealthy => !StatusFlag.IsSet(MruStatusFlags.SysBadSensor);

        public bool SensorEnvironmentOk => !StatusFlag.IsSet(MruStatusFlags.SysBadEnv);

        public bool AnalogOutput => StatusFlag.IsSet(MruStatusFlags.SysAnalogOut);

        /// <summary>
        /// True if MruSetup is set to act in NavMode.
        /// </summary>
        public bool IsNavMode => StatusFlag.IsSet(MruStatusFlags.SysNavmode);

        /// <summary>
        /// This is a combination of two bits, not a flag of its own, so it is true only when
        /// abnormal and speed aided are set together.
        /// </summary>
        public bool IncompatibleBoard => StatusFlag.IsSet(MruStatusFlags.SysAbnorm) && StatusFlag.IsSet(MruStatusFlags.SysSpeedAided);

        #endregion
    }
}
