using Taltezo.Infrastructure.Geometry;

namespace Taltezo.CommonNG.VesselModels.Models
{
    /// <summary>
    /// Converts positions between the stored (system) reference and the model's (native) one.
    /// </summary>
    public interface IReferencePointTranslator
    {
        PointF3D NativeToSystem(PointF3D location);

        PointF3D SystemToNative(PointF3D location);
    }
}
