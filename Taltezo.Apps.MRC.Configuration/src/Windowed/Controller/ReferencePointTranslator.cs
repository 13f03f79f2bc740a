/*
 * Converts points between a native frame and a frame whose origin sits at a given point, with an
 * identity variant for when no offset applies.
 */
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller
{
  /// <summary>
  /// Identity translator: points are passed through unchanged in both directions.
  /// </summary>
  public sealed class DefaultReferencePointTranslator : IReferencePointTranslator
  {
    public PointF3D NativeToSystem(PointF3D nativePoint)
    {
      return nativePoint;
    }

    public PointF3D SystemToNative(PointF3D systemPoint)
    {
      return systemPoint;
    }
  }

  public class ReferencePointTranslator : IReferencePointTranslator {
    private PointF3D _system;

    public ReferencePointTranslator(PointF3D system) {
      _system = system;
    }
    /// <summary>
    /// Shifts the point so that the stored origin becomes zero. With origin (2, 0, 1), the native
    /// point (5, 3, 1) becomes (3, 3, 0).
    /// </summary>
    public PointF3D NativeToSystem(PointF3D nativePoint) {
      return new PointF3D(nativePoint.X - _system.X, nativePoint.Y - _system.Y, nativePoint.Z - _system.Z);
    }

    /// <summary>
    /// Exact inverse of NativeToSystem, adding the origin back, so (3, 3, 0) returns to (5, 3, 1).
    /// </summary>
    public PointF3D SystemToNative(PointF3D systemPoint) {
      return new PointF3D(systemPoint.X + _system.X, systemPoint.Y + _system.Y, systemPoint.Z + _system.Z);
    }

    public override string ToString() {
      return string.Format("[{0}: {1}]", this.GetType().FullName, _system);

    }
  }
}
