/*
 * Draws Seapath equipment as a hexagon. The top view is a plain hexagon; the side view is a
 * narrower, shifted hexagon with extra internal lines. The screen size is 110 times the view
 * object's size. The bitmap size is 210 times the view size, computed directly rather than by
 * doubling Size. In design mode the fill uses a dark grey brush created on each read, and the side
 * view adds the name label.
 */
using System.Drawing;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Geometry;
using SolteTor.Ui.Drawing;
using Brush = System.Drawing.Brush;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public class SeapathScreenObject : BaseEquipmentScreenObject
    {
        private const int SizeMultiplier = 110;
        /// <summary>
        /// Applied to the view size directly, so a view size of 1 gives a 210-unit bitmap against a
        /// 110-unit screen size, slightly less than double.
        /// </summary>
        private const int BitmapSizeMultiplier = 210;

        public SeapathScreenObject(SeapathViewObject viewObject)
            : base(viewObject)
        {
        }

        public override SizeF3D Size
        {
            get { return MultiplySize(ViewObject.Size, SizeMultiplier); }
            protected set { }
        }

        protected override SizeF3D SizeOnBitmap
        {
            get { return MultiplySize(ViewObject.Size, BitmapSizeMultiplier); }
        }

        public override bool Selectable
        {
            get { return true; }
        }

        protected Brush GrayBrush
        {
            get
            {
                // A new SolidBrush is created on every read.
                return new SolidBrush(StxColours.GetColour(Color.DarkGray));
            }
        }

        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
        {
            PointF origin = new PointF(0, 0);
            Brush backgroundBrush = DesignMode ? GrayBrush : BackgroundBrush;

            // The corners are offset by 0.2 of the width and extend half a width past each side.
            // For a 100×60 bitmap they are (20,0), (80,0), (130,30), (80,60), (20,60) and
            // (-30,30).
            var hexagonCorners = new[]
                                     {
                                        new PointF(origin.X + sideSize.Width*0.2F, origin.Y), 
                                        new PointF(sideSize.Width - sideSize.Width * .2F, origin.Y),
                                        new PointF(sideSize.Width + sideSize.Width/2 - sideSize.Width*0.2F, sideSize.Height/2),
                                        new PointF(sideSize.Width - sideSize.Width*0.2F, sideSize.Height),
                                        new PointF(origin.X + sideSize.Width*0.2F, sideSize.Height),
                                        new PointF(origin.X - sideSize.Width/2 + sideSize.Width*0.2F, sideSize.Height/2)
                                     };

            gSide.FillPolygon(backgroundBrush, hexagonCorners);

            //draw the main part
            gSide.DrawPolygon(ForegroundPen, hexagonCorners);
            // Continuing the 100×60 example, this line runs along the middle from (70,30) to the
            // right-hand tip at (130,30).
            gSide.DrawLine(ForegroundPen, new PointF(origin.X + sideSize.Width/2 + sideSize.Width*0.2F, sideSize.Height/2), new PointF(sideSize.Width + sideSize.Width/2 - sideSize.Width*0.2F, sideSize.Height/2));
            // This line and the next form a chevron from the top-left and bottom-left corners,
            // meeting at (70,30) in the 100×60 example.
            gSide.DrawLine(ForegroundPen, new PointF(origin.X + sideSize.Width*0.2F, origin.Y), new PointF(origin.X + sideSize.Width/2 + sideSize.Width*0.2F, sideSize.Height/2));
            gSide.DrawLine(ForegroundPen, new PointF(origin.X + sideSize.Width/2 + sideSize.Width*0.2F, sideSize.Height/2), new PointF(origin.X + sideSize.Width*0.2F, sideSize.Height));
         

            if (DesignMode)
            {
                DrawNameLabelToSideBitmap(gSide, sideSize);
            }
        }

        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
        {
            PointF origin = new PointF(0, 0);
            Brush backgroundBrush = DesignMode ? GrayBrush : BackgroundBrush;

            // The hexagon spans the full bitmap height, and its left and right tips sit half a
            // width outside the bitmap. For 100×60 the corners are (0,0), (100,0), (150,30),
            // (100,60), (0,60) and (-50,30).
            var hexagonCorners = new[]
                                     {
                                        new PointF(origin.X, origin.Y), 
                                        new PointF(topSize.Width, origin.Y),
                                        new PointF(topSize.Width + topSize.Width/2, topSize.Height/2),
                                        new PointF(topSize.Width, topSize.Height),
                                        new PointF(origin.X, topSize.Height),
                                        new PointF(origin.X - topSize.Width/2, topSize.Height/2)
                                     };

            // Filled first and then outlined, so the outline is drawn over the fill.
            gTop.FillPolygon(backgroundBrush, hexagonCorners);

            gTop.DrawPolygon(ForegroundPen, hexagonCorners);
        }

        public override void PerformSizing(PointF3D delta)
        {
            Size = ViewObject.Size + new SizeF3D(delta.X, delta.Y, delta.Z);
        }

        private static SizeF3D MultiplySize(SizeF3D currentSize, int factor)
        {
            return new SizeF3D(currentSize.Length * factor, currentSize.Width * factor, currentSize.Height * factor);
        }
    }
}
