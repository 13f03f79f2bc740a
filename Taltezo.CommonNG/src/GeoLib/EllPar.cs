using System.Runtime.InteropServices;

namespace Taltezo.CommonNG.GeoLib
{
    /// <summary>
    /// Ellipsoid parameters: semi-major axis a, semi-minor axis b and flattening f.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EllPar
    {
        public double a;
        public double b;
        public double f;

        /// <summary>
        /// The third argument is the inverse flattening; f holds its reciprocal.
        /// </summary>
        public EllPar(double a, double b, double inverseFlattening)
        {
            this.a = a;
            this.b = b;
            f = 1.0 / inverseFlattening;
        }
    }
}
