// Stand-in for the native geodesy library.
using System.Collections.Generic;

namespace Taltezo.CommonNG.GeoLib
{
    /// <summary>
    /// Registry of the user-defined datums, slots 1..5. par7 holds dx, dy, dz (m), rx, ry, rz
    /// (arc-seconds) and the scale difference (ppm).
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// Slot ids accepted by SetUserDefinedDatum; the user-defined shifts map
        /// USERDEF_1..USERDEF_5 onto 1..5.
        /// </summary>
        private const int FirstSlot = 1;
        private const int LastSlot = 5;

        /// <summary>
        /// Maps a slot id to its own copy of the seven parameters plus its ellipsoid; every access
        /// locks this dictionary, so other threads see whole entries.
        /// </summary>
        private static readonly Dictionary<int, KeyValuePair<double[], EllPar>> UserDefinedDatums = new Dictionary<int, KeyValuePair<double[], EllPar>>();

        public static RetCode SetUserDefinedDatum(int id, double[] par7, ref EllPar ep)
        {
            // A rejected call leaves any earlier entry in the slot unchanged.
            if (id < FirstSlot || id > LastSlot || par7 == null || par7.Length != 7)
            {
                return RetCode.INVALID_ARGUMENT;
            }
            lock (UserDefinedDatums)
            {
                // The array is cloned so later edits to the caller's array cannot alter the stored
                // datum; setting a used slot replaces it.
                UserDefinedDatums[id] = new KeyValuePair<double[], EllPar>((double[])par7.Clone(), ep);
            }
            return RetCode.SUCCESS;
        }

        /// <summary>
        /// Copies into the caller's seven-element array rather than handing out the stored one. The
        /// id is not range-checked; ids outside 1..5 are never stored, so they give NOT_DEFINED.
        /// </summary>
        public static RetCode GetUserDefinedDatum(int id, double[] par7, ref EllPar ep)
        {
            if (par7 == null || par7.Length != 7)
            {
                return RetCode.INVALID_ARGUMENT;
            }
            lock (UserDefinedDatums)
            {
                KeyValuePair<double[], EllPar> datum;
                if (!UserDefinedDatums.TryGetValue(id, out datum))
                {
                    return RetCode.NOT_DEFINED;
                }
                datum.Key.CopyTo(par7, 0);
                ep = datum.Value;
            }
            return RetCode.SUCCESS;
        }

        /// <summary>
        /// Returns SUCCESS even when no slot was set.
        /// </summary>
        public static RetCode ClearUserDefinedDatums()
        {
            lock (UserDefinedDatums)
            {
                UserDefinedDatums.Clear();
            }
            return RetCode.SUCCESS;
        }
    }
}
