namespace Taltezo.Infrastructure.Geometry
{
    public class ReadOnlyReferencePoint : ReferencePoint
    {
        public ReadOnlyReferencePoint(PointF3D location, string name, RefPointOrientation orientation)
            : base(location, name, orientation)
        {
        }
    }
}
