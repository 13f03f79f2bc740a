/*
 * Pairs a symbol shape with the source of a vessel picture. CreateImplementation hands the source
 * to a new ImageBasedVesselShapeImplementation, which decodes it at once, so a missing or
 * unreadable picture fails during that call rather than when drawing.
 */
using SolteTor.Ui.Drawing;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.Vessel;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// A vessel drawn from a picture (vessel.img); see ImageBasedVesselShapeImplementation.
    /// </summary>
    public class ImageBasedVesselShapeSpecification : IVesselShapeSpecification
    {
        public ImageBasedVesselShapeSpecification(SymbolShape shape, IExternalSource externalSource)
        {
            VesselShape = shape;
            ExternalSource = externalSource;
        }

        public IExternalSource ExternalSource { get; }

        public SymbolShape VesselShape { get; }

        public SizeF3D VesselWorldSize { get; set; }

        public bool UsesCustomVesselModel => true;

        public IVesselShapeImplementation CreateImplementation()
        {
            return new ImageBasedVesselShapeImplementation(this, ExternalSource);
        }
    }
}
