using Taltezo.CommonNG.GeoLib.Enums;

namespace Taltezo.CommonNG.GeoLib
{
    /// <summary>
    /// Shift from a user-defined datum slot to WGS84, using the parameters registered for the
    /// slot when Transform runs. An empty slot gives an invalid position.
    /// </summary>
    public class UserDefinedToWGS84 : DatumShift
    {
        private readonly DatumShiftType _shiftType;

        public UserDefinedToWGS84(DatumShiftType shiftType)
        {
            _shiftType = shiftType;
        }

        public override Geog Transform(Geog g)
        {
            DatumType datum;
            bool inverse;
            Datum.GetUserDefinedInfo(_shiftType, out datum, out inverse);
            var par7 = new double[7];
            var ep = new EllPar();
            if (NativeMethods.GetUserDefinedDatum(datum - DatumType.USERDEF_1 + 1, par7, ref ep) != RetCode.SUCCESS)
            {
                return new Geog(double.NaN, double.NaN, double.NaN);
            }
            return Geocalc.Transform(g, ep, EllipsoidFactory.Wgs1984, par7, false);
        }
    }
}
