/*
 * Translates between logical port names (LAN1 to LAN4 for networks, GNSS, IALA, MRU and COM names
 * for serial ports) and physical device names, using a fixed table whose column is chosen by the
 * integer value of the static OS property. Each lookup scans the table row by row with a
 * case-insensitive comparison and returns the first match or null. OS must be set to something
 * other than Unknown before GetPhysicalName or GetLogicalName give results; until then both return
 * null. The name-list properties filter only the logical column by substring, so they do not
 * depend on OS.
 */
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Rpc.ICD
{
    public static class EngineNetworkInterfaceMapper
    {
        /// <summary>
        /// Shared process-wide and read on every lookup, so setting it changes the results of all
        /// later GetPhysicalName and GetLogicalName calls.
        /// </summary>
        public static CaldeviaOperatingSystem OS { get; set; }

        /// <summary>
        /// Column 0 holds the logical name and columns 1 and 2 hold physical names; an OS value
        /// cast to int is used as the column index, so any value above 2 would throw
        /// IndexOutOfRangeException. There are 18 rows: 4 LAN and 14 serial.
        /// </summary>
        private static readonly string[,] MappingTable =
        {
            //HMI networks
            {"LAN1",  "eth3",   "eth3"},
            {"LAN2",  "eth0",   "eth0"},
            {"LAN3",  "eth1",   "eth1"},
            {"LAN4",  "eth2",   "eth2"},
            //HMI serial ports that are available
            {"GNSSA1","ttyhx0", "COM3"},
            {"GNSSA2","ttyhx1", "COM4"},
            {"GNSSB1","ttyhx2", "COM5"},
            {"GNSSB2","ttyhx3", "COM6"},
            {"IALA",  "ttyhx4", "COM7"},
            {"MRU",   "ttyhx5", "COM8"},
            {"COM9",  "ttyhx6", "COM9"},
            {"COM10", "ttyhx7", "COM10"},
            {"COM11", "ttyhx8", "COM11"},
            {"COM12", "ttyhx9", "COM12"},
            {"COM13", "ttyhx10","COM13"},
            {"COM14", "ttyhx11","COM14"},
            {"COM1", "ttyS0", "COM1"},
            {"COM2", "ttyS1", "COM2"}
        };

        /// <summary>
        /// Returns the physical name from the first row whose logical name matches ignoring case,
        /// e.g. "lan2" matches LAN2 and yields that row's entry in column (int)os; returns null
        /// when no row matches.
        /// </summary>
        private static string FindPhysicalName(string logicalName, CaldeviaOperatingSystem os)
        {
            for (int i = 0; i < MappingTable.GetLength(0); i++)
            {
                if (string.Equals(MappingTable[i, 0], logicalName, System.StringComparison.OrdinalIgnoreCase))
                {
                    return MappingTable[i, (int) os];
                }
            }
            return null;
        }

        /// <summary>
        /// Reverse scan over column (int)os, checked top to bottom so the first matching row wins,
        /// returning its logical name or null.
        /// </summary>
        private static string FindLogicalName(string physicalName, CaldeviaOperatingSystem os)
        {
            for (int i = 0; i < MappingTable.GetLength(0); i++)
            {
                if (string.Equals(MappingTable[i, (int) os], physicalName, System.StringComparison.OrdinalIgnoreCase))
                {
                    return MappingTable[i, 0];
                }
            }
            return null;
        }

        [System.Obsolete("This method is obsolete, it has been replaced by Taltezo.HmiLib.Utils!Taltezo.HmiLib.Utils.NavEngineNetworkInterfaceMapper.GetPhysicalName")]
        public static string GetPhysicalName(string logicalName)
        {
            // Unknown short-circuits to null before the table is indexed.
            if (OS != CaldeviaOperatingSystem.Unknown)
            {
                return FindPhysicalName(logicalName, OS);
            }
            else
            {
                return null;
            }
        }

        [System.Obsolete("This method is obsolete, it has been replaced by Taltezo.HmiLib.Utils!Taltezo.HmiLib.Utils.NavEngineNetworkInterfaceMapper.GetLogicalName")]
        public static string GetLogicalName(string physicalName)
        {
            if (OS != CaldeviaOperatingSystem.Unknown)
            {
                return FindLogicalName(physicalName, OS);
            }
            else
            {
                return null;
            }
        }

        [System.Obsolete("This property is obsolete, it has been replaced by Taltezo.HmiLib.Utils!Taltezo.HmiLib.Utils.NavEngineNetworkInterfaceMapper.LogicalNames")]
        public static string[] LogicalNames
        {
            get
            {
                // A fresh array is built on each read, so callers may change it without touching
                // the table; it lists all 18 logical names in table order.
                var names = new string[MappingTable.GetLength(0)];
                for (int i = 0; i < MappingTable.GetLength(0); i++)
                {
                    names[i] = MappingTable[i, 0];
                }
                return names;
            }
        }

        [System.Obsolete("This property is obsolete, it has been replaced by Taltezo.HmiLib.Utils!Taltezo.HmiLib.Utils.NavEngineNetworkInterfaceMapper.IpLogicalNames")]
        public static string[] IpLogicalNames
        {
            get
            {
                var names = new System.Collections.Generic.List<string>();
                for (int i = 0; i < MappingTable.GetLength(0); i++)
                {
                    // Contains is case-sensitive; only the four LAN rows contain "LAN", giving
                    // LAN1 to LAN4.
                    if (MappingTable[i, 0].Contains("LAN"))
                    {
                        names.Add(MappingTable[i, 0]);
                    }
                }
                return names.ToArray();
            }
        }

        [System.Obsolete("This property is obsolete, it has been replaced by Taltezo.HmiLib.Utils!Taltezo.HmiLib.Utils.NavEngineNetworkInterfaceMapper.SerialLogicalNames")]
        public static string[] SerialLogicalNames
        {
            get
            {
                var names = new System.Collections.Generic.List<string>();
                for (int i = 0; i < MappingTable.GetLength(0); i++)
                {
                    // The complement of IpLogicalNames: the 14 serial rows, GNSSA1 through COM2.
                    if (!MappingTable[i, 0].Contains("LAN"))
                    {
                        names.Add(MappingTable[i, 0]);
                    }
                }
                return names.ToArray();
            }
        }

        [System.Obsolete("This property is obsolete, it has been replaced by Taltezo.HmiLib.Utils!Taltezo.HmiLib.Utils.NavEngineNetworkInterfaceMapper.ExternalSerialLogicalNames")]
        public static string[] ExternalSerialLogicalNames
        {
            get
            {
                var names = new System.Collections.Generic.List<string>();
                for (int i = 0; i < MappingTable.GetLength(0); i++)
                {
                    // Drops LAN, GNSS and MRU rows, leaving 9 names: IALA, COM9 to COM14, COM1 and
                    // COM2.
                    if (!MappingTable[i, 0].Contains("MRU") &&
                        !MappingTable[i, 0].Contains("GNSS") &&
                        !MappingTable[i, 0].Contains("LAN"))
                    {
                        names.Add(MappingTable[i, 0]);
                    }
                }
                return names.ToArray();
            }
        }
    }
}
