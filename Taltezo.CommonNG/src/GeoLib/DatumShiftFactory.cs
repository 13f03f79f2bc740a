/*
 * Keeps a static registry of up to five user-defined datums, keyed by id 1 to 5, and builds
 * DatumShift objects for a shift type or a pair of datums. The registry is filled either from NMEA
 * GENDATUM replies or from a binary file in a temp folder. In both paths each parameter set is
 * first handed to native code, and the entry enters the dictionary only when native code accepts
 * it. SaveToTemp works the other way round and reads each entry's parameters back from native
 * code, so the file mirrors what the native side holds. Code here locks the dictionary itself
 * while filling or reading it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Taltezo.CommonNG.GeoLib.Enums;
using Taltezo.CommonNG.NMEA0183;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.CommonNG.GeoLib
{
    public class DatumShiftFactory
    {
        /// <summary>
        /// Loads any saved datums from the default temp folder. Only code inside this class can run
        /// it.
        /// </summary>
        private DatumShiftFactory()
        {
            ReadFromTemp();
        }

        /// <summary>
        /// The file holds an Int32 count, then for each datum an Int32 id, a length-prefixed name,
        /// seven doubles of shift parameters and the ellipsoid values a, b and inverse flattening.
        /// </summary>
        const string UserDefinedDatumTempFileName = "UserDefinedDatums.tmp";
        /// <summary>
        /// Deletes the file and empties the dictionary. Native code is not called here, so
        /// parameters already registered there stay registered.
        /// </summary>
        public static void ClearTemp(string path = null)
        {
            if (path == null) path = System.IO.Path.GetTempPath();
            var fn = System.IO.Path.Combine(path, UserDefinedDatumTempFileName);
            if (System.IO.File.Exists(fn)) System.IO.File.Delete(fn);
            UserDefinedDatums.Clear();
        }

        /// <summary>
        /// Returns false without reading when the dictionary already has entries or the file is
        /// missing, so a loaded registry is never overwritten. Any exception, such as a truncated
        /// file or an id outside 1 to 5, is printed and gives false. Entries added before the
        /// exception stay in the dictionary.
        /// </summary>
        public static bool ReadFromTemp(string path = null)
        {
            try
            {
                if (path == null) path = System.IO.Path.GetTempPath();
                var fn = System.IO.Path.Combine(path, UserDefinedDatumTempFileName);
                if (UserDefinedDatums.Count > 0) return false;
                if (!System.IO.File.Exists(fn)) return false;
                using (var fs = System.IO.File.OpenRead(fn))
                {
                    using (var br = new System.IO.BinaryReader(fs))
                    {
                        var cnt = br.ReadInt32();
                        lock (UserDefinedDatums)
                        {
                            // Native datums are cleared before loading, so after a read the native
                            // side holds only the entries from the file.
                            Geocalc.ClearUserDefinedDatums();
                            for (var i = 0; i < cnt; i++)
                            {
                                var key = br.ReadInt32();
                                string s = br.ReadString();
                                var par = new double[7];
                                for (int j = 0; j < 7; j++)
                                    par[j] = br.ReadDouble();
                                var a = br.ReadDouble();
                                var b = br.ReadDouble();
                                //factory expects the target of the datum shift, which is inverse flattening.
                                var f = br.ReadDouble();
                                var ep = new EllPar(a, b, f);
                                // A record that native code rejects is left out of the dictionary,
                                // and the loop still goes on reading the following records.
                                if (RetCode.SUCCESS == NativeMethods.SetUserDefinedDatum(key, par, ref ep))
                                {
                                    UserDefinedDatums.Add(key, new GenDatumShiftId(s, key));
                                }

                            }
                        }
                        // True only if every record in the file was accepted. For example, a count
                        // of 3 with one rejected record gives false.
                        return UserDefinedDatums.Count == cnt;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }


        /// <summary>
        /// Writes the count and then one record per datum that native code still returns. A datum
        /// the native layer rejects is skipped and not counted.
        /// </summary>
        public static bool SaveToTemp(string path = null)
        {
            // A null path means the system temp folder, the same default that ReadFromTemp and
            // ClearTemp use.
            using (var fs = System.IO.File.OpenWrite(System.IO.Path.Combine(path ?? System.IO.Path.GetTempPath(), UserDefinedDatumTempFileName)))
            {
                using (var bw = new System.IO.BinaryWriter(fs))
                    lock (UserDefinedDatums)
                    {
                        var written = 0;
                        // Holds the count's place. The real number is written here once the loop
                        // finishes, through the Seek below.
                        bw.Write(written);
                        foreach (var item in UserDefinedDatums.Values)
                        {
                            var par = new double[7];
                            var ep = new EllPar();
                            if (RetCode.SUCCESS == NativeMethods.GetUserDefinedDatum(item.Id, par, ref ep))
                            {
                                bw.Write(item.Id);
                                bw.Write(item.Name);
                                for (var j = 0; j < 7; j++) bw.Write(par[j]);
                                bw.Write(ep.a);
                                bw.Write(ep.b);
                                //factory expects the target of the datum shift, which is inverse flattening.
                                bw.Write(1.0 / ep.f);
                                written++;
                            }
                        }
                        // A zero Int32 follows the last record. ReadFromTemp stops after cnt
                        // records and does not read it.
                        bw.Write(0);
                        bw.Seek(0, System.IO.SeekOrigin.Begin);
                        bw.Write(written);
                    }
            }
            return true;
        }

        /// <summary>
        /// Pairs a user-defined datum's name with its slot id 1 to 5 and the DatumType for that
        /// slot.
        /// </summary>
        public struct GenDatumShiftId
        {
            public GenDatumShiftId(string name, int gendatumId)
            {
                Name = name;
                if (gendatumId < 1 || gendatumId > 5)
                    throw new ArgumentOutOfRangeException("gendatumId", @"Valid range is [1,5]");
                var i = gendatumId - 1;
                // Id 1 maps to USERDEF_1 and id 3 to the value two above it. If that number is not
                // a defined DatumType, Type becomes -1.
                var type = (int)DatumType.USERDEF_1 + i;
                Type = Enum.IsDefined(typeof(DatumType), type) ? (DatumType)type : (DatumType)(-1);
                Id = gendatumId;
            }
            public string Name { get; private set; }
            public int Id { get; }
            public DatumType Type { get; private set; }
            /// <summary>
            /// Sentinel with Id 0, an empty name and Type Unknown. The constructor never produces
            /// Id 0, so a field-by-field Equals against this value matches only entries built this
            /// way.
            /// </summary>
            public static GenDatumShiftId Invalid = new GenDatumShiftId() { Name = string.Empty, Type = DatumType.Unknown };
        }

        /// <summary>
        /// Keys are slot ids 1 to 5, since every entry is built by the GenDatumShiftId constructor,
        /// which rejects other ids.
        /// </summary>
        public static Dictionary<int, GenDatumShiftId> UserDefinedDatums { get; } = new Dictionary<int, GenDatumShiftId>();

        /// <summary>
        /// The slot id is the offset from USERDEF_1 plus one, so USERDEF_2 gives id 2. Datums below
        /// USERDEF_1, or slots with nothing stored, give the enum name. For a stored slot, readable
        /// gives the stored name and otherwise the Type's enum name.
        /// </summary>
        public static string GetDatumName(DatumType dt, bool readable = true)
        {
            var repoId = (int)dt - (int)DatumType.USERDEF_1 + 1;
            if ((int)dt < (int)DatumType.USERDEF_1 || !UserDefinedDatums.ContainsKey(repoId))
                return dt.ToString();
            if (repoId < 1 || repoId > 5)
                throw new ArgumentOutOfRangeException("dt", @"User defined datum range is [USERDEFINED_1,USERDEFINED_5]");
            return (readable ? UserDefinedDatums[repoId].Name : UserDefinedDatums[repoId].Type.ToString()) ?? "";
        }

        /// <summary>
        /// Expects a GENDATUM LIST reply with at least 8 fields, taking the slot id from field 6
        /// and the name from field 7. Replies that are malformed, have a non-numeric id or have an
        /// empty name give Invalid. An id outside 1 to 5 makes the constructor throw instead.
        /// </summary>
        public static GenDatumShiftId ParseGenDatumId(NmeaSentence nmea)
        {
            if (nmea == null)
                throw new ArgumentNullException("nmea");

            if (nmea.FieldCount < 8 ||
                !Equals(nmea[2], @"GENDATUM") ||
                !Equals(nmea[3], @"LIST"))
                return GenDatumShiftId.Invalid;
            if (string.Equals(nmea[2], @"FAIL"))
                return GenDatumShiftId.Invalid;
            int userDefinedDatum;
            if (!int.TryParse(nmea[6], out userDefinedDatum))
                return GenDatumShiftId.Invalid;
            return !string.IsNullOrEmpty(nmea[7]) ? new GenDatumShiftId(nmea[7], userDefinedDatum) : GenDatumShiftId.Invalid;
        }

        /// <summary>
        /// Null or empty text throws. Otherwise the text is parsed with automatic fixing before the
        /// field checks.
        /// </summary>
        public static GenDatumShiftId ParseGenDatumId(string sentence)
        {
            if (string.IsNullOrEmpty(sentence))
                throw new ArgumentNullException("sentence");
            return ParseGenDatumId(new NmeaSentence(sentence, NmeaSentence.NMEATreatment.FixAutomatically));
        }

        /// <summary>
        /// availableList supplies the names for each slot, and datumList supplies the GET replies
        /// with the parameters. Native datums and the dictionary are both cleared first, so only
        /// slots that are named and registered in this call remain.
        /// </summary>
        public static bool PopulateFromNmea(List<NmeaSentence> availableList, List<NmeaSentence> datumList)
        {
            Geocalc.ClearUserDefinedDatums();
            var dict = new Dictionary<int, GenDatumShiftId>();
            foreach (var sentence in availableList)
            {
                var item = ParseGenDatumId(sentence);
                if (Equals(item, GenDatumShiftId.Invalid)) continue;
                // For a duplicated slot id, the first LIST sentence wins.
                if (!dict.ContainsKey(item.Id)) dict.Add(item.Id, item);
            }
            lock (UserDefinedDatums)
            {
                UserDefinedDatums.Clear();
                foreach (var sentence in datumList)
                {
                    int userDefinedDatumId;
                    EllPar ellPar;
                    Cart shift, rotation;
                    double scaleFactor;
                    ParseGenericDatum(sentence.Sentence, out userDefinedDatumId, out ellPar, out shift, out rotation, out scaleFactor);
                    // The boolean result of the parse is ignored. A sentence that fails to parse
                    // leaves the id at 0, which is never a key in dict, so the sentence is skipped
                    // here.
                    if (!dict.ContainsKey(userDefinedDatumId)) continue;

                    if (Geocalc.SetUserDefinedDatum(userDefinedDatumId, shift, rotation, scaleFactor, ellPar))
                    {
                        lock (UserDefinedDatums)
                        {
                            // If datumList holds two accepted sentences for the same id,
                            // Dictionary.Add throws on the second.
                            UserDefinedDatums.Add(userDefinedDatumId, dict[userDefinedDatumId]);
                        }
                    }
                }
            }
            // Compares against every sentence in availableList. Invalid or duplicate LIST
            // sentences, or unregistered slots, make it false even when some datums were loaded.
            // For example, 3 sentences with 2 registered give false.
            return UserDefinedDatums.Count == availableList.Count;
        }

        /// <summary>
        /// Reads a KSX GENDATUM GET reply with at least 15 fields. Field 4 is the slot id, fields 5
        /// to 7 the translation, 8 to 10 the rotation, 11 the scale, and 12 to 14 the three
        /// ellipsoid values, all parsed with ENFormat's number format.
        /// </summary>
        public static bool ParseGenericDatum(string sentence, out int userDefinedDatumId, out EllPar ellPar, out Cart shift, out Cart rotation, out double scale)
        {
            userDefinedDatumId = 0;
            ellPar = new EllPar();
            shift = null;
            rotation = null;
            scale = double.NaN;

            var nmea = new NmeaSentence(sentence, NmeaSentence.NMEATreatment.FixAutomatically);
            if (!(nmea.IsKsxMessage && nmea.FieldCount >= 15 && Equals(nmea[2], @"GENDATUM") && Equals(nmea[3], @"GET"))) return false;

            int userDefinedDatum;
            if (!int.TryParse(nmea[4], out userDefinedDatum))
                return false;

            double deltax;
            if (!double.TryParse(nmea[5], NumberStyles.Float, ENFormat.NumberFormat, out deltax))
                return false;
            double deltay;
            if (!double.TryParse(nmea[6], NumberStyles.Float, ENFormat.NumberFormat, out deltay))
                return false;
            double deltaz;
            if (!double.TryParse(nmea[7], NumberStyles.Float, ENFormat.NumberFormat, out deltaz))
                return false;

            double rotx;
            if (!double.TryParse(nmea[8], NumberStyles.Float, ENFormat.NumberFormat, out rotx))
                return false;
            double roty;
            if (!double.TryParse(nmea[9], NumberStyles.Float, ENFormat.NumberFormat, out roty))
                return false;
            double rotz;
            if (!double.TryParse(nmea[10], NumberStyles.Float, ENFormat.NumberFormat, out rotz))
                return false;

            double sf;
            if (!double.TryParse(nmea[11], NumberStyles.Float, ENFormat.NumberFormat, out sf))
                return false;

            double aF, bF, fF;

            if (!double.TryParse(nmea[12], NumberStyles.Float, ENFormat.NumberFormat, out aF))
                return false;
            if (!double.TryParse(nmea[13], NumberStyles.Float, ENFormat.NumberFormat, out bF))
                return false;
            if (!double.TryParse(nmea[14], NumberStyles.Float, ENFormat.NumberFormat, out fF))
                return false;

            // The outputs are set only after every field has parsed, so any failure leaves them at
            // id 0, null vectors, NaN scale and a default EllPar.
            userDefinedDatumId = userDefinedDatum;
            shift = new Cart(deltax, deltay, deltaz);
            rotation = new Cart(rotx, roty, rotz);
            scale = sf;

            ellPar = new EllPar(aF, bF, fF);

            return true;
        }

        /// <summary>
        /// Unknown and CONSISTENCY_CHECK on either side give null, which SetCurrentDatum replaces
        /// with NoShift. Every other pair goes through DatumShiftParameters.ShiftTypeFromDatumType
        /// and the switch below.
        /// </summary>
        public static DatumShift GetDatumShift(DatumType from, DatumType to)
        {
            if (from == DatumType.Unknown ||
                to == DatumType.Unknown ||
                from == DatumType.CONSISTENCY_CHECK ||
                to == DatumType.CONSISTENCY_CHECK
                )
                return null;

            return GetDatumShift(DatumShiftParameters.ShiftTypeFromDatumType(from, to));
        }

        /// <summary>
        /// Each call returns a new instance. The user-defined variants receive the shift type so
        /// they can tell which slot and which direction they serve.
        /// </summary>
        public static DatumShift GetDatumShift(DatumShiftType shiftType)
        {
            switch (shiftType)
            {
                case DatumShiftType.WGS84_TO_NAD27:
                    return new WGS84ToNad27();
                case DatumShiftType.NAD27_TO_WGS84:
                    return new Nad27ToWGS84();
                case DatumShiftType.WGS84_TO_ED50:
                    return new WGS84ToED50();
                case DatumShiftType.WGS84_TO_ED87:
                    return new WGS84ToED87();
                case DatumShiftType.ED50_TO_WGS84:
                    return new ED50ToWGS84();
                case DatumShiftType.ED87_TO_WGS84:
                    return new ED87ToWGS84();
                case DatumShiftType.WGS84_TO_MINNA:
                    return new WGS84ToMinna();
                case DatumShiftType.MINNA_TO_WGS84:
                    return new MinnaToWGS84();
                case DatumShiftType.WGS84_TO_ARATU_BAHIA:
                    return new WGS84ToAratuBahia();
                case DatumShiftType.ARATU_BAHIA_TO_WGS84:
                    return new AratuBahiaToWGS84();
                case DatumShiftType.WGS84_TO_ARATU_CAMPOS:
                    return new WGS84ToAratuCampos();
                case DatumShiftType.ARATU_CAMPOS_TO_WGS84:
                    return new AratuCamposToWGS84();
                case DatumShiftType.WGS84_TO_ARATU_ES:
                    return new WGS84ToAratuES();
                case DatumShiftType.ARATU_ES_TO_WGS84:
                    return new AratuESToWGS84();
                case DatumShiftType.WGS84_TO_ARATU_SANTOS:
                    return new WGS84ToAratuSantos();
                case DatumShiftType.ARATU_SANTOS_TO_WGS84:
                    return new AratuSantosToWGS84();
                case DatumShiftType.WGS84_TO_SIRGAS2000:
                    return new WGS84ToSirgas2000();
                case DatumShiftType.SIRGAS2000_TO_WGS84:
                    return new Sirgas2000ToWGS84();
                case DatumShiftType.WGS84_TO_CAMACUPA:
                    return new WGS84ToCamacupa();
                case DatumShiftType.CAMACUPA_TO_WGS84:
                    return new CamacupaToWGS84();
                case DatumShiftType.USERDEF1_TO_WGS84:
                case DatumShiftType.USERDEF2_TO_WGS84:
                case DatumShiftType.USERDEF3_TO_WGS84:
                case DatumShiftType.USERDEF4_TO_WGS84:
                case DatumShiftType.USERDEF5_TO_WGS84:
                    return new UserDefinedToWGS84(shiftType);
                case DatumShiftType.WGS84_TO_USERDEF1:
                case DatumShiftType.WGS84_TO_USERDEF2:
                case DatumShiftType.WGS84_TO_USERDEF3:
                case DatumShiftType.WGS84_TO_USERDEF4:
                case DatumShiftType.WGS84_TO_USERDEF5:
                    return new WGS84ToUserDefined(shiftType);

                // No shift exists between ED50 and ED87, so null is returned and callers must
                // handle it.
                case DatumShiftType.ED50_TO_ED87:
                case DatumShiftType.ED87_TO_ED50:
                    return null;
                case DatumShiftType.NoShift:
                    return new NoShift();
                default:
                    // Any type not listed throws. SetCurrentDatum replaces only a null result, so
                    // this exception reaches its caller.
                    throw new ArgumentException(string.Format("{0} is not a supported datum shift", shiftType));
            }
        }

        /// <summary>
        /// Copies the registry keyed by DatumType, with the names as values. Returns true only when
        /// at least one datum is registered, and an empty list gives false.
        /// </summary>
        public static bool GetUserDefinedDatums(out Dictionary<DatumType, string> list)
        {
            list = new Dictionary<DatumType, string>();
            var ret = false;
            lock (UserDefinedDatums)
            {
                foreach (var a in UserDefinedDatums.Values)
                {
                    list.Add(a.Type, a.Name);
                    ret = true;
                }
            }

            return ret;
        }
    }

}
