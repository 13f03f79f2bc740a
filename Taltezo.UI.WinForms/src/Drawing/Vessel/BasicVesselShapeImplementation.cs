using System.Drawing;
using SolteTor.Ui.Drawing;
using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// Draws the symbol shape from above with the stern at the left (vessel X grows forward), and
    /// from the side as a hull with a raked bow. A shape without an outline is drawn as a box, and so
    /// is a rectangle from the side.
    /// </summary>
    public class BasicVesselShapeImplementation : VesselShapeImplementation
    {
        private const float BowRake = 0.1f;

        public BasicVesselShapeImplementation(IVesselShapeSpecification specification)
            : base(specification)
        {
        }

        public override void DrawTopView(Graphics g)
        {
            RectangleF bounds = VesselScreenBounds.XYPlane;
            var size = SizeF.Empty;
            PointF[] outline = Shapes.GetShape(Specification.VesselShape, bounds.Height, bounds.Width, ref size);
            if (outline.Length == 0)
            {
                DrawOutline(g, Corners(bounds));
                return;
            }

            for (int i = 0; i < outline.Length; i++)
            {
                outline[i] = new PointF(bounds.Right - outline[i].Y, bounds.Top + bounds.Height / 2 + outline[i].X);
            }
            DrawOutline(g, outline);
        }

        public override void DrawSideView(Graphics g)
        {
            RectangleF bounds = VesselScreenBounds.XZPlane;
            var size = SizeF.Empty;
            if (Specification.VesselShape == SymbolShape.Rectangle || Shapes.GetShape(Specification.VesselShape, 1, 1, ref size).Length == 0)
            {
                DrawOutline(g, Corners(bounds));
                return;
            }

            DrawOutline(g, new[]
            {
                new PointF(bounds.Left, bounds.Top), new PointF(bounds.Right, bounds.Top),
                new PointF(bounds.Right - bounds.Width * BowRake, bounds.Bottom), new PointF(bounds.Left, bounds.Bottom)
            });
        }
    }
}
