namespace Taltezo.Infrastructure.Geometry
{
    public interface IReferencePoint
    {
        string Name { get; set; }

        PointF3D Location { get; set; }

        RefPointOrientation Orientation { get; set; }
    }
}
