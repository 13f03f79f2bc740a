/*
 * Enumerates output data sets, stored as a byte. The obsolete members name their VMS replacements
 * in their Obsolete messages, so code that uses them is flagged as deprecated.
 */
using System;
using System.ComponentModel;

namespace Taltezo.Sensors.MRUV
{
    public enum MRUVDataSet : byte
    {
        [Description("Unknown")] Unknown = 0,
        [Description("MRU Normal")] MRUNormal = 1,
        [Description("Simrad EM3000")] EM3000 = 2,
        [Description("HMS"), Obsolete("HMS is deprecated, please use Vms2D instead.")] HMS = 3,
        [Description("HMS UK Sector")] UKSector = 4,
        [Description("HMS LPD")] LPD = 5,
        [Description("VMM data set"), Obsolete("VMM is deprecated, please use Vms4D instead.")] VMM = 6,
        [Description("Seapath binary 3")] SPBin3 = 7,
        /// <summary>
        /// Seapath codes do not follow their numbers: 11 is 11, but 22 is 8 and 27 is 9. Take codes
        /// from the members, never from the names.
        /// </summary>
        [Description("Seapath binary 11")] SPBin11 = 11,
        [Description("Seapath binary 22")] SPBin22 = 8,
        [Description("Seapath binary 23")] SPBin23 = 12,
        [Description("Seapath binary 26")] SPBin26 = 13,
        [Description("Seapath binary 27")] SPBin27 = 9,
        [Description("VMM and status"), Obsolete("VMMStatus is deprecated, please use Vms4D+ instead.")] VMMStatus = 10,
        /// <summary>
        /// The VMS values 14 to 17 follow the highest Seapath code, 13.
        /// </summary>
        [Description("VMS 2D")] Vms2D = 14,
        [Description("VMS 4D")] Vms4D = 15,
        [Description("VMS 4D+")] Vms4Dplus = 16,
        [Description("VMS 6D")] Vms6D = 17
    }
}
