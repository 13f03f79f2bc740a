using System;

namespace Taltezo.Infrastructure.Geometry
{
    public interface IReferencePoint
    {
        event EventHandler NameChanged;

        event EventHandler LocationChanged;

        event EventHandler OrientationChanged;

        string Name { get; set; }

        PointF3D Location { get; set; }

        RefPointOrientation Orientation { get; set; }
    }
}
