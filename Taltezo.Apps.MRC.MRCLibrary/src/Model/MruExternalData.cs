/*
 * Polls an MRU connection for a fixed sequence of external-data enquiries: velocity and course,
 * position, position and ZDA delays, heading, CPU load, GST accuracy, PPS, sensor sources,
 * navigation status and simulation mode. Each reply is parsed and stored in a read-only property.
 * A failed enquiry posts a warning to the log stream and the sequence moves on to the next one.
 * Update reports whether any of the counted enquiries succeeded. A separate extension method tests
 * whether all bits of a status mask are set in a flag word.
 */
using System;
using Taltezo.Apps.MRC.MRCLibrary.Connection;
using Taltezo.Apps.MRC.MRCLibrary.Reactive;
using Taltezo.CommonNG.GeoLib;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;
using Taltezo.SwlibWrapper.Status;

namespace Taltezo.Apps.MRC.MRCLibrary.Model
{
    /// <summary>
    /// Holds the most recent external values. Every property except ExternalDataSupported is
    /// written only by Update, so a caller reads them after Update returns.
    /// </summary>
    public class MruExternalData
    {
        /// <summary>
        /// Stays at DateTime.MinValue until an Update call gets past its guard. After that it is
        /// stamped with local time, even when every enquiry failed.
        /// </summary>
        public DateTime TimeTag { get; private set; } = DateTime.MinValue;

        /// <summary>
        /// Sets the medium type during construction so that external data support is reported correctly.
        /// External data is only supported when the medium is an MRU.
        /// </summary>
        /// <param name="mediumType"></param>
        public MruExternalData(ConfigurationMedium mediumType = ConfigurationMedium.Mru)
        {
            // The default argument is Mru, so a parameterless instance reports support.
            ExternalDataSupported = mediumType == ConfigurationMedium.Mru;
        }

        /// <summary>
        /// This setter is public, so support can be switched after construction. Update checks it
        /// on every call.
        /// </summary>
        public bool ExternalDataSupported { get; set; }
        /// <summary>
        /// A failed velocity enquiry sets both Velocity and Course to NaN rather than keeping stale
        /// values.
        /// </summary>
        public double Velocity { get; private set; }
        public double Course { get; private set; }
        public int GGAFixCounter { get; private set; }
        /// <summary>
        /// Null after a failed position enquiry. Callers must check for null before use.
        /// </summary>
        public Geog Position { get; private set; }
        public double PosDelay { get; private set; }
        public double ZDADelay { get; private set; }
        public double Heading { get; private set; }
        public double CPULoad { get; private set; }
        public EulerAngles Angles { get; private set; }
        public Cart GSTAccuracy { get; private set; }
        public bool GSTStatus { get; private set; }
        public double PPSDutyCycle { get; private set; }
        /// <summary>
        /// Takes the value 0 when PPS status bit 0 is clear, 1 when bit 0 is set, and 2 when bits 0
        /// and 128 are both set.
        /// </summary>
        public int PPSSync { get; private set; }
        public bool PPSEdge { get; private set; }
        public uint PPSStatus { get; private set; }
        public bool ClockSync { get; private set; }
        public PPSSyncSource SyncSource { get; private set; }
        /// <summary>
        /// Each of these tuples holds the two strings from the sources reply, paired with a
        /// SensorStatus taken from the MruStatus passed to Update.
        /// </summary>
        public Tuple<string, string, SensorStatus> ZDAInfo { get; private set; }
        public Tuple<string, string, SensorStatus> PositionInfo { get; private set; }
        public Tuple<string, string, SensorStatus> HeadingInfo { get; private set; }
        public Tuple<string, string, SensorStatus> VelocityInfo { get; private set; }
        public uint NavigationStatus { get; private set; }
        public int SimulationCounter { get; private set; }
        /// <summary>
        /// Compared in Update, where a value of Navigation skips the heading enquiry.
        /// </summary>
        public OperationMode MGCMode { get; private set; }

        /// <summary>
        /// Returns false without touching any property if the connection is null or not ready, or
        /// if support is off. Otherwise it sends every enquiry in turn, and one failure does not
        /// stop the others. The result is true if any enquiry succeeded, except the ZDA delay and
        /// simulation mode enquiries, which never set the flag.
        /// </summary>
        public bool Update(IMruConnection state, MruStatus status)
        {
            // If we don't have external data we return immediately
            if (state == null || !state.Ready || !ExternalDataSupported)
            {
                return false;
            }

            // Set by each successful counted enquiry and never cleared, so one success is enough
            // to return true.
            var mruExternalsUpdated = false;

            // External velocity
            var requestType = MruInfoRequestType.ExtVel;
            // The two fields of the reply are read in order as velocity, then course.
            if (!MruEnquiryUtility.ParsePsxnVarDim2(
                state.RequestInfo(requestType), out var velocity, out var course))
            {
                Velocity = double.NaN;
                Course = double.NaN;
                MrcPubSub.LogData.OnNext(new LogData { Type = "Warning", Message = $"{requestType} failed" });
            }
            else
            {
                Velocity = ENFormat.StringToDouble(velocity);
                Course = ENFormat.StringToDouble(course);
                mruExternalsUpdated = true;
            }

            // Position
            requestType = MruInfoRequestType.ExtPos;
            // The four fields are read in order as latitude, longitude, depth and GGA fix counter.
            if (!MruEnquiryUtility.ParsePsxnVarDim4(
                state.RequestInfo(requestType), out var latString, out var lonString, out var depthString,
                out var fixCounter))
            {
                Position = null;
                MrcPubSub.LogData.OnNext(new LogData { Type = "Warning", Message = $"{requestType} failed" });
            }
            else
            {
                Position = new Geog(
                    ENFormat.StringToDouble(latString),
                    ENFormat.StringToDouble(lonString),
                    ENFormat.StringToDouble(depthString));
                // A malformed counter keeps its previous value, like the TryParse used for the status
                // fields, so the rest of the update still runs.
                if (int.TryParse(fixCounter, out var fixCount))
                {
                    GGAFixCounter = fixCount;
                }
                mruExternalsUpdated = true;
            }

            // Position delay
            requestType = MruInfoRequestType.PosDelay;
            // On failure PosDelay keeps its previous value. Only the warning is logged.
            if (!MruEnquiryUtility.ParsePsxnVarDim1(state.RequestInfo(requestType), out var posDelayString))
            {
                MrcPubSub.LogData.OnNext(new LogData { Type = "Warning", Message = $"{requestType} failed" });
            }
            else
            {
                PosDelay = ENFormat.StringToDouble(posDelayString);
                mruExternalsUpdated = true;
            }

            // ZDA delay
            requestType = MruInfoRequestType.ZDADelay;
            // A successful ZDA delay parse updates the value but does not mark the call as having
            // updated anything.
            if (!MruEnquiryUtility.ParsePsxnVarDim1(state.RequestInfo(requestType), out var zdaDelayString))
            {
                MrcPubSub.LogData.OnNext(new LogData { Type = "Warning", Message = $"{requestType} failed" });
            }
            else
            {
                ZDADelay = ENFormat.StringToDouble(zdaDelayString);
            }
            
            // Heading
            if (MGCMode != OperationMode.Navigation)
            {
                // Reached only when MGCMode is not Navigation. In Navigation mode Heading keeps
                // its last value and no request is sent.
                requestType = MruInfoRequestType.ExtHead;
                if (!MruEnquiryUtility.ParsePsxnVarDim1(state.RequestInfo(requestType), out var headingString))
                {
                    MrcPubSub.LogData.OnNext(new LogData { Type = "Warning", Message = $"{requestType} failed" });
                }
                else
                {
                    Heading = ENFormat.StringToDouble(headingString);
                    mruExternalsUpdated = true;
                }
            }
            
            // CPU Load
            requestType = MruInfoRequestType.CpuLoad;
            if (!MruEnquiryUtility.ParsePsxnVarDim1(state.RequestInfo(requestType), out var cpuLoadString))
            {
                MrcPubSub.LogData.OnNext(new LogData { Type = "Warning", Message = $"{requestType} failed" });
            }
            else
            {
                CPULoad = ENFormat.StringToDouble(cpuLoadString);
                mruExternalsUpdated = true;
            }
            
            // GST Accuracy
            requestType = MruInfoRequestType.GSTAccuracy;
            // The three fields become a Cart in north, east, down order.
            if (!MruEnquiryUtility.ParsePsxnVarDim3(state.RequestInfo(requestType),
                out var gstNorth, out var gstEast, out var gstDown))
            {
                MrcPubSub.LogData.OnNext(new LogData { Type = "Warning", Message = $"{requestType} failed" });
            }
            else
            {
                GSTAccuracy = new Cart(
                    ENFormat.StringToDouble(gstNorth),
                    ENFormat.StringToDouble(gstEast),
                    ENFormat.StringToDouble(gstDown));
                mruExternalsUpdated = true;
            }
            
            // PPS
            requestType = MruInfoRequestType.PPS;
            if (!MruEnquiryUtility.ParsePsxnVarDim2(state.RequestInfo(requestType),
                    out var dutyCycle, out var status3R))
            {
                MrcPubSub.LogData.OnNext(new LogData { Type = "Warning", Message = $"{requestType} failed" });
            }
            else
            {
                PPSDutyCycle = ENFormat.StringToDouble(dutyCycle);
                mruExternalsUpdated = true;

                // A status field that fails to parse leaves ppsStatus at 0. PPSStatus then becomes
                // 0 and all PPS flags fall back to their reset values.
                if (!uint.TryParse(status3R, out var ppsStatus))
                {
                    MrcPubSub.LogData.OnNext(new LogData { Type = "Warning", Message = $"{requestType} failed - unsupported PPS status" });
                }

                PPSStatus = ppsStatus;

                // For example, status 201 has bits 1, 8, 64 and 128 set. Bit 1 sets PPSSync to 1.
                // Bit 8 makes PPSEdge depend on bit 2, which is clear, so PPSEdge is false. Bit 64
                // selects Hardware as the sync source. Bit 128 raises PPSSync to 2.
                SyncSource = PPSSyncSource.Unknown;
                PPSSync = 0;
                PPSEdge = false;
                // Bit 0 gates all the other PPS flags; when it is clear, PPSSync, PPSEdge and
                // SyncSource stay at their reset values.
                if ((PPSStatus & 1u) != 0u)
                {
                    PPSSync = 1;

                    PPSEdge = true;
                    if ((PPSStatus & 8u) != 0u)    //this bit equals E operator emDDSPPSStatus = PPSEDGERISING
                    {
                        PPSEdge = (ppsStatus & 2u) != 0u; // this bit equals T operator emDDSPPSStatus = PPSEDGE
                    }
                    // When bit 64 is clear but bit 0 is set, the source is NMEASimulated rather
                    // than Unknown.
                    SyncSource = (ppsStatus & 64u) != 0u ? PPSSyncSource.Hardware : PPSSyncSource.NMEASimulated;

                    if ((PPSStatus & 128u) != 0u)
                    {
                        PPSSync = 2;
                    }
                }
            }

            requestType = MruInfoRequestType.ExtVelocitySource;
            // The eight fields arrive as pairs of two strings each, in the order velocity,
            // heading, position and ZDA.
            if (!MruEnquiryUtility.ParsePsxnVarDim8(state.RequestInfo(requestType),
                    out var velS, out var velUa, out var headS, out var headUa,
                    out var posS, out var posUa, out var zdaS, out var zdaUa))
            {
                MrcPubSub.LogData.OnNext(new LogData { Type = "Warning", Message = $"{requestType} failed" });
            }
            else
            {
                mruExternalsUpdated = true;
                
                // The status argument is dereferenced here, so it must be non-null whenever the
                // sources reply parses.
                VelocityInfo = new Tuple<string, string, SensorStatus>(velS, velUa, status.ExternalVelocity);
                HeadingInfo =  new Tuple<string, string, SensorStatus>(headS, headUa, status.Heading);
                PositionInfo =  new Tuple<string, string, SensorStatus>(posS, posUa, status.Position);
                // Time status is derived from two flags. When TimeSync is false the result is
                // Empty. When TimeSync is true it is Operational if ExternalTime is set, and
                // NotOperational if not.
                ZDAInfo = new Tuple<string, string, SensorStatus>(zdaS, zdaUa,
                    status.TimeSync ? (status.ExternalTime ? SensorStatus.Operational : SensorStatus.NotOperational) : SensorStatus.Empty
                );
            }

            requestType = MruInfoRequestType.NavStatus;
            if (!MruEnquiryUtility.ParsePsxnVarDim1(state.RequestInfo(requestType), out var navigationStatus))
            {
                MrcPubSub.LogData.OnNext(new LogData { Type = "Warning", Message = $"{requestType} failed" });
            }
            else
            {
                // A reply that parses but holds no valid unsigned number keeps the old
                // NavigationStatus. It logs nothing and does not count as an update.
                if (uint.TryParse(navigationStatus, out var navStatus))
                {
                    mruExternalsUpdated = true;
                    NavigationStatus = navStatus;
                }
            }
            
            // Stamped before the simulation-mode enquiry, so that enquiry's outcome does not
            // affect the time.
            TimeTag = DateTime.Now;

            // Simulation Mode
            requestType = MruInfoRequestType.SimMode;
            if (!MruEnquiryUtility.ParsePsxnVarDim1(state.RequestInfo(requestType), out var simulationMode))
            {
                MrcPubSub.LogData.OnNext(new LogData { Type = "Warning", Message = $"{requestType} failed" });
            }
            else
            {
                // A non-numeric value keeps the previous counter. Success here never changes the
                // return value.
                if (int.TryParse(simulationMode, out var simCounter))
                {
                    SimulationCounter = simCounter;
                }
            }
            
            // Can be false even after some values changed, for instance when only the ZDA delay or
            // simulation mode enquiries succeeded.
            return mruExternalsUpdated;
        }
    }

    /// <summary>
    /// Extension methods for testing MRU status flags.
    /// </summary>
    public static class MruExtensions
    {
        /// <summary>
        /// Returns true only when every bit of the mask is present in flag. For example, flag 6
        /// with mask 2 gives true, and flag 6 with mask 3 gives false. A zero mask always gives
        /// true.
        /// </summary>
        internal static bool IsSet(this uint flag, MruStatusFlags status) =>
            (Convert.ToInt64(flag) & Convert.ToInt64(status)) == Convert.ToInt64(status);
    }
}
