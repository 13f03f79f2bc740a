/*
 * Pairs a symbol shape with the outline source a custom vessel drawing is built from;
 * CreateImplementation hands both to TextBasedVesselShapeImplementation, which reads and parses
 * that source.
 */
using SolteTor.Ui.Drawing;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.Vessel;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// A vessel drawn from a text file of outline points (.svm, .svi or .txt); see
    /// TextBasedVesselShapeImplementation for the format.
    /// </summary>
    public class TextBasedVesselShapeSpecification : IVesselShapeSpecification
    {
        public TextBasedVesselShapeSpecification(SymbolShape shape, IExternalSource externalSource)
        {
            VesselShape = shape;
            ExternalSource = externalSource;
        }

        /// <summary>
        /// Reaches the drawing at the given path through a FileExternalSource.
        /// </summary>
        public TextBasedVesselShapeSpecification(SymbolShape shape, string filePath)
            : this(shape, new FileExternalSource(filePath))
        {
        }

        public IExternalSource ExternalSource { get; }

        public SymbolShape VesselShape { get; }

        public SizeF3D VesselWorldSize { get; set; }

        public bool UsesCustomVesselModel => true;

        /// <summary>
        /// Each call builds a new implementation that reads the source again, and throws
        /// VesselSpecificationException when the source is null or its text breaks the format.
        /// </summary>
        public IVesselShapeImplementation CreateImplementation()
        {
            return new TextBasedVesselShapeImplementation(this);
        }
    }
}
