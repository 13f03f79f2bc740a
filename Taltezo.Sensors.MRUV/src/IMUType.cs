/*
 * Enumerates specific IMU models with explicit codes and display names. The codes come in groups
 * with gaps, so an integer cast that lands in a gap gives an undefined value, not a neighbouring
 * model.
 */
using System.ComponentModel;

namespace Taltezo.Sensors.MRUV
{
    public enum IMUType
    {
        [Description("Unknown")] Unknown = 0,
        [Description("MRU 2")] MRUV_2 = 11,
        [Description("MRU D")] MRUV_D = 12,
        [Description("MRU 3")] MRUV_3 = 13,
        [Description("MRU H")] MRUV_H = 14,
        [Description("MRU 5+")] MRUV_5P = 15,
        [Description("MRU 5")] MRUV_5 = 16,
        [Description("MRU E")] MRUV_E = 17,
        [Description("MRU S")] MRUV_S = 18,
        [Description("MRU M2")] MRUV_M2 = 19,
        [Description("MGC M3")] MGC_M3 = 20,
        /// <summary>
        /// MGC codes run 24 to 29, but not in model-number order.
        /// </summary>
        [Description("MGC R1-OEM")] MGC_RM1 = 24,
        [Description("MGC R3")] MGC_R3 = 25,
        [Description("MGC R4")] MGC_R4 = 26,
        [Description("MGC R2")] MGC_R2 = 27,
        [Description("MGC R5")] MGC_R5 = 28,
        [Description("MGC R1")] MGC_R1 = 29,
        [Description("miniMRU 30")] MiniMRU_30 = 33,
        [Description("miniMRU 40")] MiniMRU_40 = 34,
        [Description("miniMRU 50")] MiniMRU_50 = 35,
        [Description("miniMRU 60")] MiniMRU_60 = 36,
        /// <summary>
        /// Code 37 comes after 60, so sorting by value does not sort by model number.
        /// </summary>
        [Description("miniMRU 20")] MiniMRU_20 = 37,
        [Description("miniMRU 45")] MiniMRU_45 = 38
    }
}
