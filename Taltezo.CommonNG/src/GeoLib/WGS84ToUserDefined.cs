using Taltezo.CommonNG.GeoLib.Enums;

namespace Taltezo.CommonNG.GeoLib
{
    /// <summary>
    /// Shift from WGS84 to a user-defined datum slot, using the parameters registered for the
    /// slot when Transform runs. An empty slot gives an invalid position.
    /// </summary>
    public class WGS84ToUserDefined : DatumShift
    {
        private readonly DatumShiftType _shiftType;

        public WGS84ToUserDefined(DatumShiftType shiftType)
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
            return Geocalc.Transform(g, EllipsoidFactory.Wgs1984, ep, par7, true);
        }
    }
}
