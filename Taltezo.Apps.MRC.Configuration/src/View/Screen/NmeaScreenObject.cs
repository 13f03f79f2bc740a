/*
 * Draws NMEA equipment as a box with a cross hair in both views. The screen size is 14 times the
 * view object's size and the bitmap size is twice that. In design mode the background is a light
 * cyan brush created for each draw call, and the side view adds the name label. Each draw method
 * disposes the background brush it used once drawing is done.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Geometry;
using SolteTor.Ui.Drawing;
using Brush = System.Drawing.Brush;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public class NmeaScreenObject : BaseEquipmentScreenObject
    {
        /// <summary>
        /// A view size of 2 in each axis gives a Size of 28 and a bitmap size of 56.
        /// </summary>
        private const int SizeMultiplier = 14;

        public override SizeF3D Size
        {
            get { return MultiplySize(ViewObject.Size, SizeMultiplier); }
            protected set
            {
            }
        }

        protected override SizeF3D SizeOnBitmap
        {
            get
            {
                return MultiplySize(Size, 2);
            }
        }

        public override bool Selectable
        {
            get { return true; }
        }

        protected Brush CyanBrush
        {
            get
            {
                // Every read creates a new SolidBrush that the caller owns; the draw methods
                // dispose it when they finish.
                return new SolidBrush(StxColours.GetColour(Color.LightCyan));
            }
        }

        public NmeaScreenObject(NmeaViewObject obj) : base(obj)
        {}

        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF size)
        {
            Brush backgroundBrush = DesignMode ? CyanBrush : BackgroundBrush;

            gSide.FillRectangle(backgroundBrush, 0, 0, size.Width, size.Width);

            //draw the main part
            gSide.DrawRectangle(ForegroundPen, 0, 0, size.Width, size.Width);

            //draw the position representation
            //vertical part
            gSide.DrawLine(ForegroundPen, size.Width/2, -size.Height/4, size.Width/2, size.Height*1.25F);
            //horizontal part
            gSide.DrawLine(ForegroundPen, -size.Width/4, size.Height/2, size.Width*1.25F, size.Height/2);

            if (DesignMode)
            {
                DrawNameLabelToSideBitmap(gSide, size);
            }

            // Disposed last, after the label, because nothing later in the method uses the brush.
            backgroundBrush.Dispose();
        }

        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF size)
        {
            Brush backgroundBrush = DesignMode ? CyanBrush : BackgroundBrush;

            // The cross hair lines drawn after the outline run a quarter of the size past each
            // edge. On a 28×28 bitmap the vertical line at x = 14 spans y = -7 to 35.
            gTop.FillRectangle(backgroundBrush, 0, 0, size.Width, size.Height);

            //draw the main part
            gTop.DrawRectangle(ForegroundPen, 0, 0, size.Width, size.Height);

            //draw the position representation
            //vertical part
            gTop.DrawLine(ForegroundPen, size.Width / 2, -size.Height / 4, size.Width / 2, size.Height * 1.25F);
            //horizontal part
            gTop.DrawLine(ForegroundPen, -size.Width / 4, size.Height / 2, size.Width * 1.25F, size.Height / 2);

            backgroundBrush.Dispose();
        }

        public override void PerformSizing(PointF3D delta)
        {
            Size = ViewObject.Size + new SizeF3D(delta.X, delta.Y, delta.Z);
        }

        private static SizeF3D MultiplySize(SizeF3D currentSize, int factor)
        {
            // Scales all three axes by the same integer factor, so 2×2×2 with factor 14 becomes
            // 28×28×28.
            return new SizeF3D(currentSize.Length * factor, currentSize.Width * factor, currentSize.Height * factor);
        }
    }
}
