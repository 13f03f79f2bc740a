using Taltezo.Infrastructure.i18n;

namespace Taltezo.Infrastructure.Geometry
{
    public class Cart
    {
        public Cart()
        {
        }

        public Cart(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public static Cart operator -(Cart left, Cart right)
        {
            return new Cart(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
        }

        public string ToString(string numberFormat, string separator, bool brackets)
        {
            var text = ENFormat.DoubleToString(X, numberFormat) + separator + ENFormat.DoubleToString(Y, numberFormat) + separator
                       + ENFormat.DoubleToString(Z, numberFormat);
            return brackets ? "(" + text + ")" : text;
        }
    }
}
