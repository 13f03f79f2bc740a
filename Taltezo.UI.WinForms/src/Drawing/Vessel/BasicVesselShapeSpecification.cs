using SolteTor.Ui.Drawing;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// A vessel drawn from one of the symbol shapes, stretched to the vessel size.
    /// </summary>
    public class BasicVesselShapeSpecification : IVesselShapeSpecification
    {
        public BasicVesselShapeSpecification(SymbolShape shape)
        {
            VesselShape = shape;
        }

        public SymbolShape VesselShape { get; }

        public SizeF3D VesselWorldSize { get; set; }

        public bool UsesCustomVesselModel => false;

        public IVesselShapeImplementation CreateImplementation()
        {
            return new BasicVesselShapeImplementation(this);
        }
    }
}
