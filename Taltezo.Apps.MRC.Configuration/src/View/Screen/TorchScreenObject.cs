/*
 * Draws a torch in plan and side views and keeps its selection box and 3D bounds in step with
 * those drawings. Direction is read as radians and converted to degrees, and the top view simply
 * rotates by it. CalculateTorchRotation turns the direction into a horizontal scale, a mirror flag
 * and an edge-on flag, which DrawSideViewToBitmap and RecomputeBounds both apply, so the side
 * outline and the bounds follow one rule.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Calculations;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public class TorchScreenObject : BaseEquipmentScreenObject
    {
        public TorchScreenObject(TorchViewObject viewObject)
            : base(viewObject)
        {
        }

        /// <summary>
        /// A square twice Length on each side with the height unchanged; SelectionBox uses the same
        /// dimensions.
        /// </summary>
        protected override SizeF3D SizeOnBitmap => new SizeF3D(Size.Length*2, Size.Length*2, Size.Height);

        /// <summary>
        /// Side-view outline in a 45 by 30 unit frame, matching the divisors used when scaling it.
        /// It is cloned before transforming, so this shared static array stays unchanged.
        /// </summary>
        private static readonly PointF[] Torch = new PointF[]
        {
            new PointF(0, 30),
            new PointF(43.5f, 2),
            new PointF(43, 2),
            new PointF(43, 1.9f),
            new PointF(43.9f, 1.9f),
            new PointF(43.9f, 0),
            new PointF(44.1f, 0),
            new PointF(44.1f, 1.9f),
            new PointF(45,1.9f),

            new PointF(45,2),
            new PointF(44.5f,2),
            new PointF(5,30)
        };

        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
        {
            // The container scopes the smoothing, text and transform changes, so EndContainer
            // restores the caller's graphics state.
            GraphicsContainer state = gTop.BeginContainer();
            gTop.SmoothingMode = SmoothingMode.AntiAlias;
            gTop.TextRenderingHint = TextRenderingHint.AntiAlias;

            using (Matrix translateMatrix = new Matrix())
            {
                translateMatrix.Translate(topSize.Width / 2, topSize.Height / 2);
                float rotation = System.Convert.ToSingle(StxMath.RadToDeg(Direction));
                translateMatrix.Rotate(rotation);
                gTop.Transform = translateMatrix;

                // The trapezoid spans the full height at x 0, the bitmap centre, and narrows to
                // the middle 60% at x = topSize.Width. For a height of 100, top is -50, y1 -30, y2
                // 30 and bottom 50.
                float top = -(topSize.Height / 2);
                float y1 = top + (topSize.Height) * 0.2f;
                float y2 = top + (topSize.Height) * 0.8f;
                float bottom = top + (topSize.Height);

                
                using (GraphicsPath torchPath = new GraphicsPath())
                {
                    torchPath.AddLine(0, top, topSize.Width, y1);
                    torchPath.AddLine(topSize.Width, y1, topSize.Width, y2);
                    torchPath.AddLine(topSize.Width, y2, 0, bottom);
                    torchPath.CloseFigure();

                    gTop.FillPath(BackgroundBrush, torchPath);
                    gTop.DrawPath(ForegroundPen, torchPath);
                }
            }

            gTop.EndContainer(state);
        }

        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
        {
            GraphicsContainer state = gSide.BeginContainer();
            gSide.SmoothingMode = SmoothingMode.AntiAlias;
            gSide.TextRenderingHint = TextRenderingHint.AntiAlias;
            // Only x is centred and y stays at the top edge, so outline y 0 is the bitmap top and
            // y 30 maps to its bottom.
            gSide.TranslateTransform(sideSize.Width/2, 0);
            var rotation = CalculateTorchRotation();
            if (!rotation.ParalellView)
            {
                var torch = (PointF[])Torch.Clone();
                using (var mirrowing = new Matrix(-1, 0, 0, 1, 0, 0))
                using (Matrix resizeMatrix = new Matrix())
                {
                    // Example: a width of 90, a height of 60 and a factor of 0.5 give a scale of 1
                    // by 2, so x 45 stays at 45 and y 30 reaches 60.
                    resizeMatrix.Scale(sideSize.Width / 45 * rotation.RotationScaleFactor, sideSize.Height / 30);
                    if (rotation.PerformMirroring)
                    {
                        resizeMatrix.Multiply(mirrowing);
                    }
                    resizeMatrix.TransformPoints(torch);
                }

                gSide.FillPolygon(BackgroundBrush, torch);
                gSide.DrawPolygon(ForegroundPen, torch);
            }
            else
            {
                // The edge-on trapezoid is sized from Size.Width. For a width of 10, left is -5,
                // x2 -3, x3 3 and right 5, so it is wide at the bottom and narrow at the top.
                float left = -Size.Width / 2;
                float x2 = left + (Size.Width) * 0.2f;
                float x3 = left + (Size.Width) * 0.8f;
                float right = left + (Size.Width);

                using (GraphicsPath torchPath = new GraphicsPath())
                {
                    torchPath.AddLine(left, sideSize.Height, x2, 0);
                    torchPath.AddLine(x2, 0, x3, 0);
                    torchPath.AddLine(x3, 0, right, sideSize.Height);
                    torchPath.CloseFigure();

                    gSide.FillPath(BackgroundBrush, torchPath);
                    gSide.DrawPath(ForegroundPen, torchPath);
                }
            }

            // The label is drawn only in design mode, while the centring translation is still
            // active.
            if (DesignMode)
            {
                DrawNameLabelToSideBitmap(gSide, sideSize);
            }
            gSide.EndContainer(state);
        }

        /// <summary>
        /// Holds the horizontal scale of the side outline, whether to flip x, and whether the torch
        /// is seen edge-on, in which case the trapezoid replaces the outline.
        /// </summary>
        private struct TorchRotation
        {
            public TorchRotation(float rotationScaleFactor, bool performMirroring,bool paralellView)
            {
                RotationScaleFactor = rotationScaleFactor;
                PerformMirroring = performMirroring;
                ParalellView = paralellView;
            }

            public float RotationScaleFactor { get; }
            public bool PerformMirroring { get; }
            public bool ParalellView { get; }
        }

        /// <summary>
        /// Away from right angles, the factor is the distance to 90 or 270 divided by 90, with
        /// mirroring between 90 and 270. For example, 30° gives 60 / 90 ≈ 0.67 unmirrored and 120°
        /// gives 30 / 90 ≈ 0.33 mirrored. Exactly 90 or 270 is edge-on, 0 gives factor 1
        /// unmirrored, and 180 gives factor 1 mirrored.
        /// </summary>
        private TorchRotation CalculateTorchRotation()
        {
            // If no branch matches, as at 400°, this default is returned, with factor 0 and both
            // flags off.
            TorchRotation rotation = new TorchRotation();
            float currDirection = System.Convert.ToSingle(StxMath.RadToDeg(Direction));
            if (System.Math.Abs(currDirection % 90) > float.Epsilon)
            {
                if (currDirection < 90)
                {
                    rotation = new TorchRotation((90 - currDirection) / 90, false,false);
                }
                else if (currDirection < 180)
                {
                    rotation = new TorchRotation((currDirection - 90) / 90, true,false);
                }
                else if (currDirection < 270)
                {
                    rotation = new TorchRotation((270 - currDirection) / 90, true,false);
                }
                else if (currDirection < 360)
                {
                    rotation = new TorchRotation((currDirection - 270) / 90, false,false);
                }
            }
            else
            {
                if (System.Math.Abs(currDirection - 90) < float.Epsilon || System.Math.Abs(currDirection - 270) < float.Epsilon )
                {
                    rotation = new TorchRotation(0, true, true);
                }
                else
                {
                    rotation = System.Math.Abs(currDirection) < float.Epsilon ? new TorchRotation(1, false,false) : new TorchRotation(1, true, false);
                }
                
            }
            return rotation;
        }

        private ISelectionBox _selection;

        /// <summary>
        /// The box is created on first read, and later reads only update its location and size. The
        /// move, size and rotate flags therefore keep the values they had on that first read.
        /// </summary>
        protected override ISelectionBox SelectionBox
        {
            get
            {
                var sizeBitmap = new SizeF3D(Size.Length*2, Size.Length*2, Size.Height);
                if (_selection == null)
                {
                    _selection = new SelectionBox(this, Location, sizeBitmap)
                    {
                        SupportsMove = ViewObject.CanRelocate,
                        SupportsSizing = ViewObject.CanResize,
                        SupportsRotation = ViewObject.CanRotate
                    };
                }
                else
                {
                    _selection.Location = Location;
                    _selection.Size = sizeBitmap;
                }
                return _selection;
            }
        }

        public override bool Selectable => true;

        /// <summary>
        /// Offsets the bounds by half the width in y and half the height in z but not at all in x,
        /// then rotates them by Direction about the location. Finally it rescales x about
        /// location.X with the side view's factor and mirroring.
        /// </summary>
        protected override void RecomputeBounds(Region3D currentBounds)
        {
            PointF3D location = Location;
            SizeF3D size = Size;

            var location1 = new PointF3D(location.X, location.Y - size.Width / 2.0f, location.Z - size.Height / 2.0f);
            var location2 = new PointF3D(location.X, location.Y, location.Z);

            currentBounds.Redefine(location1, size);
            currentBounds.RotateAt(0.0f, Direction, location2);

            var rotation = CalculateTorchRotation();
            using (var mirrowing = new Matrix(-1, 0, 0, 1, 0, 0))
            using (var resizeMatrix = new Matrix())
            {
                resizeMatrix.Translate(location.X, location.Z);
                if (rotation.ParalellView)
                {
                    // Edge-on, the side view draws a trapezoid Size.Width wide, centred on the
                    // location.
                    resizeMatrix.Translate(-size.Width / 2, 0);
                    resizeMatrix.Scale(size.Width / size.Length, 1);
                }
                else
                {
                    // Example: at 30° the factor is about 0.67, so an x extent of 12 about the
                    // location shrinks to 8.
                    resizeMatrix.Scale(rotation.RotationScaleFactor, 1);
                }
                // Mirroring is skipped when the torch is edge-on, as the side drawing ignores it
                // there too.
                if (rotation.PerformMirroring && !rotation.ParalellView)
                {
                    resizeMatrix.Multiply(mirrowing);
                }
                // Matrix calls prepend by default, so this translation acts first on each point,
                // and the scale works about location.X rather than the origin.
                resizeMatrix.Translate(-location.X, -location.Z);
                currentBounds.Transform(resizeMatrix, null);
            }
        }
    }
}
