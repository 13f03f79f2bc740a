using Taltezo.Infrastructure.Geometry.Enums;

namespace Taltezo.Infrastructure.Geometry
{
    public struct RefPointOrientation
    {
        public static readonly RefPointOrientation Default = new RefPointOrientation(AxisOrientation.Forward, AxisOrientation.Portside, AxisOrientation.Upwards);

        private RefPointOrientation(AxisOrientation x, AxisOrientation y, AxisOrientation z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public AxisOrientation X { get; }

        public AxisOrientation Y { get; }

        public AxisOrientation Z { get; }
    }
}
