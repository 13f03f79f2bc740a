/*
 * Enumerates output protocols with display names. The values are implicit, so each member's number
 * is its position counted from OFF = 0. Inserting or reordering members renumbers every member
 * after that point.
 */
using System.ComponentModel;

namespace Taltezo.Sensors.MRUV
{
    public enum MRUVOutputProtocol
    {
        [Description("Off")] OFF,
        [Description("Listen")] LISTEN,
        /// <summary>
        /// MRUBIN is 2 and is shown as MRU normal.
        /// </summary>
        [Description("MRU normal")] MRUBIN,
        [Description("NMEA proprietary")] NMEAP,
        [Description("NMEA normal")] NMEAN,
        [Description("Sounder")] SOUND,
        [Description("TSS1")] TSS1,
        [Description("Simrad EM 3000")] EM3000,
        [Description("ATLAS format")] ATLAS,
        [Description("Seapath Binary 23")] BIN23,
        [Description("PFreeHeave")] PFREE,
        [Description("Seapath Binary 25")] BIN25,
        [Description("Seapath Binary 26")] BIN26,
        [Description("RDI ADCP")] RDID,
        [Description("SMCC")] SMCC,
        [Description("Tokimek PTVG")] PTVG,
        [Description("MDL Trim Cube")] MDL,
        [Description("HMS/VMM")] HMS,
        [Description("KM binary")] KMBIN,
        [Description("IXBlue NAV binary")] NAVBIN,
        [Description("OCTANS TAH")] TAH,
        /// <summary>
        /// ANALOG is last, at 21.
        /// </summary>
        [Description("Analog")] ANALOG
    }
}
