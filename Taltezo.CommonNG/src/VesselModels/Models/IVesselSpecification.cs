/*
 * Read-only vessel description: shape implementation, center line, keel, reference point and
 * overall bounds.
 */
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.CommonNG.VesselModels.Models
{
    public interface IVesselSpecification
    {
        IVesselShapeImplementation VesselShape { get; }

        float CenterLine { get; }

        float Keel { get; }

        ReferencePoint ReferencePoint { get; }

        BoxF VesselBounds { get; }
    }
}
