using SolteTor.Ui.Drawing;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// A basic shape that stands for a custom drawing in the named format ("TEXT" or "IMAGE").
    /// </summary>
    public class BasicCustomShapeSpecification : BasicVesselShapeSpecification
    {
        public BasicCustomShapeSpecification(SymbolShape shape, string drawingFormat)
            : base(shape)
        {
            DrawingFormat = drawingFormat;
        }

        public string DrawingFormat { get; }
    }
}
