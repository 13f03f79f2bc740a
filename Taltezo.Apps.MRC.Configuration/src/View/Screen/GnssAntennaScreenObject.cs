using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Geometry;
using SolteTor.Ui.Drawing;
using System;
using System.Drawing;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public class GnssAntennaScreenObject : BaseEquipmentScreenObject
    {
        private Brush _fillBrush;
        private const float SIZE_SCALING = 3f;

        public GnssAntennaScreenObject(GnssAntennaViewObject viewObject)
            : base(viewObject)
        {
        }

        public override bool Selectable => true;

        protected virtual Pen OutlinePen => ForegroundPen;

        protected virtual Brush OutlineBrush => ForegroundBrush;

        /// <summary>
        /// Returns white window colour in normal mode, which allows the crosshair to draw inside the circle. In design
        /// mode this is overridden to the windows colour as the screen object is placed on a background with similar colour.
        /// </summary>
        protected virtual Brush FillBrush
        {
            get
            {
                if (!DesignMode)
                {
                    return StxBrushes.WindowBackground;
                }
                else
                {
                    // Created once on first design-mode use and owned by this object, and Dispose
                    // releases it. The normal-mode brush is shared and never disposed here.
                    if (_fillBrush == null)
                    {
                        _fillBrush = new SolidBrush(StxColours.GetColour(Color.White));
                    }

                    return _fillBrush;
                }
            }
        }

        protected virtual Pen CrossPen
        {
            get
            {
                if (!DesignMode)
                {
                    return ForegroundPen;
                }
                else
                {
                    return StxPens.WindColour;
                }
            }
        }

        public override SizeF3D Size
        {
            get
            {
                // Size is scaled for visibility
                var size = ViewObject.Size;
                // Each axis is tripled, e.g. a view object length of 0.5 gives 1.5.
                return new SizeF3D(size.Length * SIZE_SCALING, size.Width * SIZE_SCALING, size.Height * SIZE_SCALING);
            }

            protected set
            {
                // Ignore sets coming from the super class it bases on the size of the view object
                // and applies additional scaling
            }
        }

        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
        {
            var outline = new RectangleF(0f, 0f, sideSize.Width, sideSize.Height);
            gSide.FillEllipse(FillBrush, outline);
            gSide.DrawEllipse(ForegroundPen, outline);

            var maxSize = Math.Max(outline.Width, outline.Height);
            // Square of side max(width, height), vertically centred on the outline but anchored at
            // its left edge. E.g. an outline of 30x10 gives a 30x30 square from y -10 to 20.
            var circleRectangle = new RectangleF(0f, -((maxSize - outline.Height) / 2), maxSize, maxSize);
            gSide.DrawEllipse(CrossPen, circleRectangle);

            float delta = circleRectangle.Width * 0.30f; // Crosshair shows that its slightly wider
            // Inflate grows each side by delta, so a 30-wide circle gets a cross 48 wide, reaching
            // 9 beyond each edge.
            circleRectangle.Inflate(delta, delta);
            DrawCross(gSide, CrossPen, circleRectangle);
        }

        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
        {
            var outline = new RectangleF(0f, 0f, topSize.Width, topSize.Height);
            gTop.FillEllipse(FillBrush, outline);
            gTop.DrawEllipse(ForegroundPen, outline);

            // Same bounds as the outline, so this ellipse is drawn over the one just drawn, using
            // the cross pen.
            var circleRectangle = new RectangleF(0f, 0f, outline.Width, outline.Height);
           
            gTop.DrawEllipse(CrossPen, circleRectangle);

            float delta = circleRectangle.Width * 0.30f; // Crosshair shows that its slightly wider
            circleRectangle.Inflate(delta, delta);
            DrawCross(gTop, CrossPen, circleRectangle);
        }

        public override void PerformSizing(PointF3D delta)
        {
            // Do not allow for sizing
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing && _fillBrush != null)
            {
                _fillBrush.Dispose();
            }
        }

        /// <summary>
        /// Draws a horizontal and a vertical line through the rectangle's centre, each spanning its
        /// full width or height.
        /// </summary>
        protected static void DrawCross(Graphics g, Pen pen, RectangleF outline)
        {
            g.DrawLine(pen, outline.Left, outline.Top + (outline.Height / 2f), outline.Right,
                outline.Top + (outline.Height / 2f));
            g.DrawLine(pen, outline.Left + (outline.Width / 2f), outline.Top,
                outline.Left + (outline.Width / 2f), outline.Bottom);
        }
    }
}
