/*
 * Draws an interrogator at 50 times the view object's size, on a bitmap twice that size again. The
 * top view is a D shape, flat at the back and curved at the front, rotated by Direction. The side
 * view is a rectangle whose width follows the sine of Direction. One selection box is created on
 * first use and then moved and resized to match.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Calculations;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    /// <summary>
    /// Represents an Interrogator.
    /// </summary>
    public class InterrogatorScreenObject : BaseEquipmentScreenObject
    {
        /// <summary>
        /// Created lazily by SelectionBox and reused afterwards.
        /// </summary>
        private ISelectionBox _selection;
        /// <summary>
        /// For example, a view length of 0.2 becomes 10 on screen.
        /// </summary>
        private const int SizeMultiplier = 50;

        public InterrogatorScreenObject(InterrogatorViewObject viewObject)
            : base(viewObject)
        {
        }

        /// <summary>
        /// Recomputed from the view object on each read; assignments are ignored.
        /// </summary>
        public override SizeF3D Size
        {
            get { return MultiplySize(ViewObject.Size, SizeMultiplier); }
            protected set { }
        }

        /// <summary>
        /// Double Size on every axis, so 100 times the view object's size.
        /// </summary>
        protected override SizeF3D SizeOnBitmap => MultiplySize(Size, 2);

        public override bool Selectable => true;

        /// <summary>
        /// The box footprint is square, Length × Length. The move, size and rotate flags are read
        /// from the view object only when the box is created; later reads update only location and
        /// size.
        /// </summary>
        protected override ISelectionBox SelectionBox
        {
            get
            {
                SizeF3D size = new SizeF3D(Size.Length, Size.Length, Size.Height);

                if (_selection == null)
                {
                    _selection = new SelectionBox(
                        this,
                        Location,
                        size)
                    {
                        SupportsMove = ViewObject.CanRelocate,
                        SupportsSizing = ViewObject.CanResize,
                        SupportsRotation = ViewObject.CanRotate
                    };
                }
                else
                {
                    _selection.Location = Location;
                    _selection.Size = size;
                }

                return _selection;
            }
        }

        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
        {
            // The container restores the transform and render settings after drawing.
            var state = gTop.BeginContainer();
            gTop.SmoothingMode = SmoothingMode.AntiAlias;
            gTop.TextRenderingHint = TextRenderingHint.AntiAlias;

            using (var matrix = new Matrix())
            {
                float halfWidth = topSize.Width / 2;
                float halfHeight = topSize.Height / 2;
                float angle = Convert.ToSingle(StxMath.RadToDeg(Direction));

                // Translating to the centre and then rotating turns the shape about the bitmap
                // centre. Assigning Transform replaces any transform already on gTop.
                matrix.Translate(halfWidth, halfHeight);
                matrix.Rotate(angle);
                gTop.Transform = matrix;

                using (var path = new GraphicsPath())
                {
                    // The path runs along the flat back at x = -halfHeight, across the top to x =
                    // 0, around the curve and back along the bottom. For a 100 × 60 bitmap it
                    // spans x -30 to 30 and y -50 to 50.
                    path.AddLine(-halfHeight, halfWidth, -halfHeight, -halfWidth);
                    path.AddLine(-halfHeight, -halfWidth, 0, -halfWidth);

                    PointF[] points =
                    {
                        new PointF(0, -halfWidth),
                        new PointF(halfHeight, 0),
                        new PointF(0, halfWidth)
                    };
                    // A cardinal spline with tension 0.5 through the top, front tip and bottom
                    // points forms the rounded nose.
                    path.AddCurve(points, 0.5f);

                    path.AddLine(0, halfWidth, -halfHeight, halfWidth);
                    gTop.FillPath(BackgroundBrush, path);
                    gTop.DrawPath(ForegroundPen, path);
                }
            }

            gTop.EndContainer(state);
        }

        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
        {
            var state = gSide.BeginContainer();
            gSide.SmoothingMode = SmoothingMode.AntiAlias;
            gSide.TextRenderingHint = TextRenderingHint.AntiAlias;

            using (var matrix = new Matrix())
            {
                float halfWidth = sideSize.Width / 2;
                float halfHeight = sideSize.Height / 2;

                matrix.Translate(halfWidth, halfHeight);
                gSide.Transform = matrix;

                gSide.SmoothingMode = SmoothingMode.AntiAlias;
                gSide.TextRenderingHint = TextRenderingHint.AntiAlias;

                float width;

                // Facing 0 or π the side view sees the shape edge-on, so a 2-unit width keeps it
                // visible.
                if (Math.Abs(Direction) < float.Epsilon || Math.Abs(Direction - Math.PI) < float.Epsilon)
                {
                    width = 2;
                }
                else
                {
                    // Projected width is |sin(Direction)| × bitmap width; for example, π/2 gives
                    // the full width and π/6 gives half.
                    width = Convert.ToSingle(Math.Abs(Math.Sin(Direction) * sideSize.Width));
                }

                gSide.FillRectangle(BackgroundBrush, -width / 2, -halfHeight, width, sideSize.Height);
                gSide.DrawRectangle(ForegroundPen, -width / 2, -halfHeight, width, sideSize.Height);

                if (DesignMode)
                {
                    DrawNameLabelToSideBitmap(gSide, sideSize);
                }
            }

            gSide.EndContainer(state);
        }

        /// <summary>
        /// Scales all three axes by the same integer factor.
        /// </summary>
        private static SizeF3D MultiplySize(SizeF3D currentSize, int factor)
        {
            return new SizeF3D(
                currentSize.Length * factor,
                currentSize.Width * factor,
                currentSize.Height * factor);
        }
    }
}
