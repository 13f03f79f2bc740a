using System.Collections.Generic;
using Taltezo.SwlibWrapper.Geometry;

namespace Taltezo.SwlibWrapper.Shapes
{
    /// <summary>
    /// The outline of a vessel: its size and the top and side view polygons with their cut-outs.
    /// </summary>
    public interface IVesselShapeWrapper
    {
        ushort CheckSum { get; }

        double Length { get; }

        double Height { get; }

        double Breadth { get; }

        Polygon TopView { get; }

        Polygon SideView { get; }

        IEnumerable<Polygon> TopViewCutout { get; }

        IEnumerable<Polygon> SideViewCutout { get; }
    }
}
