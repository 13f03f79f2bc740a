using SolteTor.Ui.Drawing;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.CommonNG.VesselModels.Models
{
    /// <summary>
    /// Describes how a vessel is drawn and creates the implementation that draws it.
    /// </summary>
    public interface IVesselShapeSpecification
    {
        SymbolShape VesselShape { get; }

        SizeF3D VesselWorldSize { get; set; }

        bool UsesCustomVesselModel { get; }

        IVesselShapeImplementation CreateImplementation();
    }
}
