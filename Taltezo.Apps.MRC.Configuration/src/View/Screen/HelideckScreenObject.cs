/*
 * Draws a helideck. The side view is a deck slab over a zigzag support. The top view is an
 * eight-sided pad, rotated by Direction about its centre, with a circle and an H inside; design
 * mode adds yellow pens, an inset outline and a red arrow. Sizing adds the drag delta to the view
 * object's size. The bitmap is 10% larger than Size in length and width.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Calculations;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    /// <summary>
    /// Represents an Helideck.
    /// </summary>
    public class HelideckScreenObject : BaseEquipmentScreenObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HelideckScreenObject"/> class.
        /// </summary>
        /// <param name="viewObject">The associated <see cref="Helideck"/> value.</param>
        public HelideckScreenObject(Helideck viewObject)
            : base(viewObject)
        {
        }

        /// <summary>
        /// The deck fills the top third of the bitmap. The zigzag below it runs from that third
        /// down to the bottom edge.
        /// </summary>
        protected override void DrawSideViewToBitmap(Graphics g, SizeF size)
        {
            g.FillRectangle(BackgroundBrush, 0, 0, size.Width, size.Height / 3);
            g.DrawRectangle(ForegroundPen, 0, 0, size.Width, size.Height / 3);

            // The supports are inset 10% from each end, and each V is one fifth of the width. For
            // width 100: left 10, right 90, step 20, so the loop draws four Vs starting at 10, 30,
            // 50 and 70.
            float left = size.Width * 0.1f;
            float right = size.Width - (size.Width * 0.1f);
            float topMid = size.Height / 3;
            // Equals size.Height, so the V points touch the bottom edge.
            float bottomMid = topMid + ((size.Height / 3) * 2);
            float halfStepWidth = size.Width / 5;

            float begin;
            for (begin = left; begin < right; begin += halfStepWidth)
            {
                g.DrawLine(BackgroundPen, begin, topMid, begin + (halfStepWidth / 2), bottomMid);
                g.DrawLine(BackgroundPen, begin + (halfStepWidth / 2), bottomMid, begin + halfStepWidth, topMid);
            }

            // Joins the V points, which sit at begin plus half a step; for width 100 the line runs
            // from 20 to 80.
            g.DrawLine(BackgroundPen, left + (halfStepWidth / 2), bottomMid, right - (halfStepWidth / 2), bottomMid);

            if (DesignMode)
            {
                DrawNameLabelToSideBitmap(g, size);
            }
        }

        protected override void DrawTopViewToBitmap(Graphics g, SizeF size)
        {
            // Both pens start as copies of the foreground pen and are disposed at the end; design
            // mode replaces them with yellow pens, the second 2 units wide.
            Pen foregroundPen = (Pen)ForegroundPen.Clone();
            Pen backgroundPen = (Pen)ForegroundPen.Clone();
            if (DesignMode)
            {
                foregroundPen = new Pen(StxColours.GetColour(System.Drawing.Color.Yellow));
                backgroundPen = new Pen(StxColours.GetColour(System.Drawing.Color.Yellow), 2);
            }

            var state = g.BeginContainer();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // Direction is in radians. Rotating about the bitmap centre needs a translate, rotate,
            // translate back.
            var angle = Convert.ToSingle(StxMath.RadToDeg(Direction));

            g.TranslateTransform(size.Width / 2, size.Height / 2);
            g.RotateTransform(angle);
            g.TranslateTransform(-(size.Width / 2), -(size.Height / 2));

            // The pad outline uses the shared ForegroundPen, not the local copies.
            var realValues = CreateHexagonal(size);
            g.FillPolygon(BackgroundBrush, realValues);
            g.DrawPolygon(ForegroundPen, realValues);

            if (DesignMode)
            {
                // The design-mode outline is built 10 units smaller and shifted by 5, so it sits 5
                // units inside the real outline.
                var diagnosticValues = CreateHexagonal(new SizeF(size.Width - 10, size.Height - 10));

                var matrix = new Matrix();
                matrix.Translate(5, 5);
                matrix.TransformPoints(diagnosticValues);
                g.DrawPolygon(foregroundPen, diagnosticValues);
                matrix.Dispose();
            }

            // Centred circle with diameter size / 1.7 on each axis.
            SizeF circleSize = new SizeF(size.Width / 1.7f, size.Height / 1.7f);
            g.DrawEllipse(backgroundPen, (size.Width / 2) - (circleSize.Width / 2), (size.Height / 2) - (circleSize.Height / 2), circleSize.Width, circleSize.Height);

            // The H fits a centred box one fifth wide and one quarter high: two uprights and a
            // crossbar at half height.
            var rectSize = new SizeF(size.Width / 5, size.Height / 4);
            var rect = new RectangleF((size.Width / 2) - (rectSize.Width / 2), (size.Height / 2) - (rectSize.Height / 2), rectSize.Width, rectSize.Height);

            g.DrawLine(foregroundPen, rect.Left, rect.Top, rect.Left, rect.Bottom);
            g.DrawLine(foregroundPen, rect.Right, rect.Top, rect.Right, rect.Bottom);
            g.DrawLine(foregroundPen, rect.Left, rect.Top + (rect.Height / 2), rect.Right, rect.Top + (rect.Height / 2));

            if (DesignMode)
            {
                // Red arrow starting 10 units right of the H and reaching half the width further,
                // along the rotated +X axis.
                var arrowPen = new Pen(Color.Red);
                arrowPen.EndCap = LineCap.ArrowAnchor;
                g.DrawLine(arrowPen, rect.Right + 10, rect.Top + (rect.Height / 2), rect.Right + (size.Width / 2), rect.Top + (rect.Height / 2));
                arrowPen.Dispose();
            }

            g.EndContainer(state);

            backgroundPen.Dispose();
            foregroundPen.Dispose();
        }

        /// <summary>
        /// Delta X, Y and Z are added to the view object's length, width and height.
        /// </summary>
        public override void PerformSizing(PointF3D delta)
        {
            Size = ViewObject.Size + new SizeF3D(delta.X, delta.Y, delta.Z);
        }

        public override bool Selectable => true;

        /// <summary>
        /// Length and width grow by 10% so the rotated pad has room on the bitmap; height is
        /// unchanged.
        /// </summary>
        protected override SizeF3D SizeOnBitmap => new SizeF3D(Size.Length * 1.1f, Size.Width * 1.1f, Size.Height);

        /// <summary>
        /// Cuts 45° corners off the box: h = width / (2·sin45° + 1), so two corner legs plus h
        /// equal the width. For width 100, h ≈ 41.42 and each leg ≈ 29.29. The first point is
        /// repeated at the end to close the outline.
        /// </summary>
        private static PointF[] CreateHexagonal(SizeF size)
        {
            double quarter = Math.PI / 4;
            var h = (float)(size.Width / ((2 * Math.Sin(quarter)) + 1));
            var adjacent = (float)(h * Math.Cos(quarter));
            var opposite = (float)(h * Math.Sin(quarter));
            return new[] { new PointF(0, opposite), new PointF(adjacent, 0), new PointF(adjacent + h, 0), new PointF(size.Width, opposite), new PointF(size.Width, opposite + h), new PointF(adjacent + h, size.Height), new PointF(adjacent, size.Height), new PointF(0, opposite + h), new PointF(0, opposite) };
        }
    }
}
