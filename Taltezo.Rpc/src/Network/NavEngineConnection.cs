/*
 * Holds the process-wide network settings for the data pool and related engine ports as static
 * properties, and moves them to and from an IConfig store. Load reads each key with a fallback
 * equal to the property's initial value, so missing keys keep the defaults, and Save writes the
 * same keys back. Both run under one lock, but the property setters themselves are not locked, so
 * the lock only keeps a Load and a Save from interleaving with each other.
 */
using System;
using System.Globalization;
using Taltezo.CommonNG;
using Taltezo.Infrastructure.Config;
using Taltezo.Infrastructure.i18n;
using System.Net;
using System.Linq;
using System.Net.NetworkInformation;
using Taltezo.Infrastructure.Utils;

namespace Taltezo.Rpc.Network
{
    /// <summary>
    /// Defines the setup of the Data pool
    /// </summary>
    public static class NavEngineConnection
    {
        private static readonly object Locker = new object();

        public static ushort DataPoolPort { get; set; } = 31000;

        public static string DataPoolAddress { get; set; }
        public static string DataPoolNetworkInterface { get; set; }
        public static bool Local
        {
            get
            {
                NetworkInterface lnic;
                // Delegates to IPAddressUtil.IsLocalAddress with the configured source address and
                // discards the matching interface it reports out; it is evaluated on each read, so
                // it follows later changes to DataPoolSourceIP.
                return IPAddressUtil.IsLocalAddress(DataPoolSourceIP, out lnic, false);
            }
        }

        public static string DefaultDataPoolSource => "192.168.1.10";

        public static IPAddress DataPoolSourceIP { get; set; }
        public static string DataPoolServer { get; set; }

        ////////////// Default values for future additionas ///////////////
        public static string DefaultSensorAddress => "239.255.0.30";

        public static string DefaultPuInterfaceAddress => "192.168.1.30"; // CommandIf=31001, PortMonitor=31002, KsReport=31005

        public static ushort CommandIF { get; set; } = 31001;
        public static ushort ApplicationControl { get; set; } = 30999;
        public static ushort PortMonitor { get; set; } = 31002;
        public static ushort Alarms { get; set; } = 31004;
        public static ushort SystemStatusPort { get; set; } = 31006;
        public static ushort KsReport { get; set; } = 31005;
        public static ushort AisRawDataPort { get; set; } = 31007;
        public static ushort RovRawDataPort { get; set; } = 39999;



        /// <summary>
        /// Load settings from config
        /// </summary>
        /// <param name="cfg"></param>
        public static void Load(IConfig cfg)
        {
            lock (Locker)
            {
                // The fallback interface is a logical name from the interface mapper table: LAN1
                // on the rack form factor, LAN2 otherwise.
                string defaultLan = (HWP.BSP.FormFactor == HWP.BSP.HWPFormFactor.Rack) ? "LAN1" : "LAN2";

                DataPoolPort = cfg.GetUShort("UDP Port", 31000);
                DataPoolAddress = cfg.GetString("UDP Address", "239.255.0.3");
                DataPoolNetworkInterface = cfg.GetString("NetworkIfName", defaultLan);
                CommandIF = cfg.GetUShort("CommandIf", 31001);
                PortMonitor = cfg.GetUShort("PortMonitorIf", 31002);
                Alarms = cfg.GetUShort("AlarmIf", 31004);
                KsReport = cfg.GetUShort("KSReportIf", 31005);
                SystemStatusPort = cfg.GetUShort("SystemStatusIf", 31006);
                AisRawDataPort = cfg.GetUShort("AISForwardIf", 31007);
                ApplicationControl = cfg.GetUShort("AppControlIf", 30999);
                DataPoolSourceIP = IPAddress.Parse(DefaultDataPoolSource); //default

                string sourceIp = cfg.GetString("DapSourceIP", DefaultDataPoolSource);
                // IP address or (legacy) V20 uint
                if (sourceIp.Contains('.'))
                {
                    IPAddress ip;
                    if (IPAddress.TryParse(sourceIp, out ip))
                        DataPoolSourceIP = ip;
                }
                else
                {
                    uint legacyIp;
                    if (uint.TryParse(sourceIp, NumberStyles.Integer, ENFormat.FrameworkCulture, out legacyIp))
                    {
                        DataPoolSourceIP = IPAddressUtil.ToIPAddress(legacyIp);
                    }
                }

                DataPoolServer = cfg.GetString("DapSourceName", String.Empty);
            }
        }

        /// <summary>
        /// Save settings to config
        /// </summary>
        /// <param name="cfg"></param>
        public static void Save(IConfig cfg)
        {
            lock (Locker)
            {
                cfg.SetUShort("UDP Port", DataPoolPort);
                cfg.SetString("UDP Address", DataPoolAddress);
                cfg.SetString("NetworkIfName", DataPoolNetworkInterface);
                cfg.SetUShort("CommandIf", CommandIF);
                cfg.SetUShort("PortMonitorIf", PortMonitor);
                cfg.SetUShort("AlarmIf", Alarms);
                cfg.SetUShort("KSReportIf", KsReport);
                cfg.SetUShort("SystemStatusIf", SystemStatusPort);
                cfg.SetUShort("AISForwardIf", AisRawDataPort);
                cfg.SetUShort("AppControlIf", ApplicationControl);
                // Always written in dotted form, so a legacy integer entry is rewritten as an
                // address after a Load followed by a Save; DataPoolSourceIP must be non-null here
                // or ToString throws NullReferenceException.
                cfg.SetString("DapSourceIP", DataPoolSourceIP.ToString());
            }
        }
    }
}
