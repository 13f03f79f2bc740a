/*
 * Maps datum identifiers to reference ellipsoids and to text, and holds one process-wide current
 * datum together with the two shifts between WGS84 and that datum. SetCurrentDatum changes the
 * datum and asks DatumShiftFactory for both directions. Transform then moves WGS84 positions into
 * the current datum, and InverseTransform moves them back. Parse accepts either spelling that
 * ToString produces, and it matches user-defined datums by the names stored in DatumShiftFactory.
 * GetUserDefinedInfo and IsInverse sort DatumShiftType values by direction: either towards WGS84,
 * or from WGS84 into a local datum.
 */
using System;
using Taltezo.CommonNG.GeoLib.Enums;

namespace Taltezo.CommonNG.GeoLib
{
    public class Datum
    {
        /// <summary>
        /// Every member is static, and the private constructor blocks instances.
        /// </summary>
        private Datum() { }

        /// <summary>
        /// Only WGS84, Default, ED50 and NAD27 have an ellipsoid here. Every other datum, including
        /// ED87, the Aratu variants and the user-defined ones, gets null, so callers must check the
        /// result.
        /// </summary>
        public static Ellipsoid GetEllipsoid(DatumType datum)
        {
            switch (datum)
            {
                case DatumType.WGS84:
                case DatumType.Default:
                    return EllipsoidFactory.GetEllipsoid(EllipsoidType.WGS_1984);
                case DatumType.ED50:
                    return EllipsoidFactory.GetEllipsoid(EllipsoidType.INTERNATIONAL_1924);
                case DatumType.NAD27:
                    return EllipsoidFactory.GetEllipsoid(EllipsoidType.CLARKE_1866);
            }
            return null;
        }

        /// <summary>
        /// Starts as WGS84, which matches the initial NoShift pair below, so Transform and
        /// InverseTransform leave positions unchanged until SetCurrentDatum is called.
        /// </summary>
        public static DatumType CurrentDatum { get; private set; } = DatumType.WGS84;

        /// <summary>
        /// Returns the previous datum so a caller can restore it later. Both directions are rebuilt
        /// here; where the factory has no shift, for example for Unknown or CONSISTENCY_CHECK,
        /// NoShift stands in.
        /// </summary>
        public static DatumType SetCurrentDatum(DatumType newdatum)
        {
            var oldDatum = CurrentDatum;
            CurrentDatum = newdatum;

            // GetDatumShift throws ArgumentException for shift types it does not list, and that
            // exception is not caught here. By then CurrentDatum already holds the new value.
            CurrentShift = DatumShiftFactory.GetDatumShift(DatumType.WGS84, newdatum) ?? new NoShift();
            CurrentInverseShift = DatumShiftFactory.GetDatumShift(newdatum, DatumType.WGS84) ?? new NoShift();

            return oldDatum;
        }

        /// <summary>
        /// Built as the WGS84-to-current shift, so Transform reads WGS84 input and returns
        /// coordinates in CurrentDatum.
        /// </summary>
        public static DatumShift CurrentShift { get; private set; } = new NoShift();

        /// <summary>
        /// Built as the current-to-WGS84 shift that InverseTransform applies.
        /// </summary>
        public static DatumShift CurrentInverseShift { get; private set; } = new NoShift();

        public static Geog Transform(Geog g)
        {
            return CurrentShift.Transform(g);
        }

        public static Geog InverseTransform(Geog g)
        {
            // Positions that fail Geog.IsValid are returned as given and never reach the shift.
            // Transform makes no such check.
            return Geog.IsValid(g) ? CurrentInverseShift.Transform(g) : g;
        }

        public static DatumType Parse(string s)
        {
            return Parse(s, false);
        }

        /// <summary>
        /// Matching ignores case and tries both the readable and the plain form of each name, so
        /// "aratu bahia" and "ARATU_BAHIA" both give ARATU_BAHIA whatever readable is. Null or
        /// empty input gives Unknown.
        /// </summary>
        public static DatumType Parse(string s, bool readable)
        {
            if (!string.IsNullOrEmpty(s))
            {
                if (s.Equals("Default", StringComparison.OrdinalIgnoreCase))
                {
                    return DatumType.WGS84;
                }
                // The first match in Enum.GetValues order wins. This matters because WGS84 and
                // Default both render as "WGS84".
                foreach (var datumType in (DatumType[])Enum.GetValues(typeof(DatumType)))
                {
                    if (datumType == DatumType.Unknown) continue;

                    if (ToString(datumType, readable).Equals(s, StringComparison.OrdinalIgnoreCase) ||
                        ToString(datumType, !readable).Equals(s, StringComparison.OrdinalIgnoreCase))
                    {
                        return datumType;
                    }
                    
                    // For USERDEF_1 to USERDEF_5, text of the form "* " plus the stored name,
                    // followed by anything, also matches. For example, "* Site A (edited)" matches
                    // a datum stored as "Site A".
                    if ((int)datumType >= (int)DatumType.USERDEF_1 &&(int) datumType <= (int) DatumType.USERDEF_5 && s.StartsWith("* "))
                    {
                        var n = DatumShiftFactory.GetDatumName(datumType);
                        if(s.Substring(2).StartsWith(n))
                        {
                            return datumType;
                        }
                    }
                }
                
            }

            return DatumType.Unknown;
        }

        public static string ToString(DatumType datum)
        {
            return ToString(datum, false);
        }

        /// <summary>
        /// The readable flag changes only the Minna and Aratu spellings and the user-defined names.
        /// CONSISTENCY_CHECK and any value not listed give an empty string, which Parse maps to
        /// Unknown.
        /// </summary>
        public static string ToString(DatumType datum, bool readable)
        {
            switch (datum)
            {
                case DatumType.WGS84:
                case DatumType.Default:
                    return "WGS84";
                case DatumType.ED50:
                    return "ED50";
                case DatumType.ED87:
                    return "ED87";
                case DatumType.NAD27:
                    return "NAD27";
                case DatumType.MINNA:
                    return readable ? "Minna" : "MINNA";
                case DatumType.ARATU_BAHIA:
                    return readable ? "Aratu Bahia" : "ARATU_BAHIA";
                case DatumType.ARATU_CAMPOS:
                    return readable ? "Aratu Campos" : "ARATU_CAMPOS";
                case DatumType.ARATU_ES:
                    return readable ? "Aratu ES" : "ARATU_ES";
                case DatumType.ARATU_SANTOS:
                    return readable ? "Aratu Santos" : "ARATU_SANTOS";
                case DatumType.SIRGAS2000:
                    return "SIRGAS2000";
                case DatumType.CAMACUPA:
                    return "CAMACUPA";
                case DatumType.USERDEF_1:
                case DatumType.USERDEF_2:
                case DatumType.USERDEF_3:
                case DatumType.USERDEF_4:
                case DatumType.USERDEF_5:
                    // Gives the stored name when readable, otherwise the enum name. When that slot
                    // holds nothing, it gives the enum name either way.
                    return DatumShiftFactory.GetDatumName(datum, readable);
                case DatumType.Unknown:
                    return "Unknown";
                case DatumType.CONSISTENCY_CHECK:
                default:
            			return "";
            }
        }

        /// <summary>
        /// Tells whether a shift involves one of the five user-defined datums and which one.
        /// inverse is true for the WGS84-to-user direction. For any other shift type it returns
        /// false, with dt Unknown and inverse false.
        /// </summary>
        public static bool GetUserDefinedInfo(DatumShiftType dst, out DatumType dt, out bool inverse)
        {
            dt = DatumType.Unknown;
            inverse = false;
            switch(dst)
            {
                case DatumShiftType.USERDEF1_TO_WGS84:
                    dt = DatumType.USERDEF_1;
                    inverse = false;
                    return true;
                case DatumShiftType.USERDEF2_TO_WGS84:
                    dt = DatumType.USERDEF_2;
                    inverse = false;
                    return true;
                case DatumShiftType.USERDEF3_TO_WGS84:
                    dt = DatumType.USERDEF_3;
                    inverse = false;
                    return true;
                case DatumShiftType.USERDEF4_TO_WGS84:
                    dt = DatumType.USERDEF_4;
                    inverse = false;
                    return true;
                case DatumShiftType.USERDEF5_TO_WGS84:
                    dt = DatumType.USERDEF_5;
                    inverse = false;
                    return true;
                case DatumShiftType.WGS84_TO_USERDEF1:
                    dt = DatumType.USERDEF_1;
                    inverse = true;
                    return true;
                case DatumShiftType.WGS84_TO_USERDEF2:
                    dt = DatumType.USERDEF_2;
                    inverse = true;
                    return true;
                case DatumShiftType.WGS84_TO_USERDEF3:
                    dt = DatumType.USERDEF_3;
                    inverse = true;
                    return true;
                case DatumShiftType.WGS84_TO_USERDEF4:
                    dt = DatumType.USERDEF_4;
                    inverse = true;
                    return true;
                case DatumShiftType.WGS84_TO_USERDEF5:
                    dt = DatumType.USERDEF_5;
                    inverse = true;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True for every WGS84-to-local shift, including the user-defined ones. All other values
        /// give false, such as the reverse directions, ED50/ED87 and NoShift.
        /// </summary>
        public static bool IsInverse(DatumShiftType dst)
        {
            switch (dst)
            {
                case DatumShiftType.WGS84_TO_NAD27:
                case DatumShiftType.WGS84_TO_ED50:
                case DatumShiftType.WGS84_TO_ED87:
                case DatumShiftType.WGS84_TO_MINNA:
                case DatumShiftType.WGS84_TO_ARATU_BAHIA:
                case DatumShiftType.WGS84_TO_ARATU_CAMPOS:
                case DatumShiftType.WGS84_TO_ARATU_ES:
                case DatumShiftType.WGS84_TO_ARATU_SANTOS:
                case DatumShiftType.WGS84_TO_SIRGAS2000:
                case DatumShiftType.WGS84_TO_CAMACUPA:
                case DatumShiftType.WGS84_TO_USERDEF1:
                case DatumShiftType.WGS84_TO_USERDEF2:
                case DatumShiftType.WGS84_TO_USERDEF3:
                case DatumShiftType.WGS84_TO_USERDEF4:
                case DatumShiftType.WGS84_TO_USERDEF5:
                    return true;
            }
            return false;
        }
    }

}
