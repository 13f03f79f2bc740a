/*
 * Enumerates the binary formats a variable value can take, with sizes in the descriptions; Fnone
 * is the zero default.
 */
using System.ComponentModel;

namespace Taltezo.Sensors.MRUV
{
    public enum MRUVDataType
    {
        [Description("No format")] Fnone = 0,
        [Description("Signed 8 bit format (char)")] Fi8 = 1,
        [Description("Signed 16 bit format (short)")] Fi16 = 2,
        [Description("Signed 32 bit format (int)")] Fi32 = 3,
        [Description("IEEE 32 float format")] Ffloat = 4,
        [Description("Unsigned 8 bit format (byte)")] Fbyte = 5,
        [Description("Unsigned 16 bit format (ushort)")] Fword = 6,
        /// <summary>
        /// Its description marks this format as client software only.
        /// </summary>
        [Description("IEEE 64 double format (client software only)")] Fdouble = 7
    }
}
