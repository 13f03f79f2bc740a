/*
 * Draws an equipment item as a rectangle in the side view and an ellipse in the top view, scaled
 * up from its view object's size. Size multiplies the view object's size by 110, and SizeOnBitmap
 * doubles that result, so both follow the view object whenever they are read. In design mode both
 * views are filled with the StxBrushes.WindColour brush instead of the base background brush, and
 * the side view also gets the name label.
 */
using System.Drawing;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Geometry;
using SolteTor.Ui.Drawing;
using Brush = System.Drawing.Brush;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public class MRUScreenObject : BaseEquipmentScreenObject
    {
        /// <summary>
        /// Scale from view-object units to screen units: a view size of 1×1×1 gives a Size of
        /// 110×110×110 and a bitmap size of 220×220×220.
        /// </summary>
        private const int SizeMultiplier = 110;

        public MRUScreenObject(MRUViewObject viewObject)
            : base(viewObject)
        {
        }

        public override SizeF3D Size
        {
            // Computed on every read rather than stored, so a change to the view object's size
            // shows up on the next read.
            get { return MultiplySize(ViewObject.Size, SizeMultiplier); }
            protected set {}
        }

        protected override SizeF3D SizeOnBitmap
        {
            get
            {
                // Built from Size, so the two factors compound: 110 × 2 = 220 bitmap units per
                // view unit.
                return MultiplySize(Size, 2);
            }
        }

        public override bool Selectable
        {
            get { return true; }
        }

        /// <summary>
        /// Returns an existing StxBrushes brush rather than creating one, and the draw methods here
        /// do not dispose it.
        /// </summary>
        protected Brush BlueBrush
        {
            get
            {
                return StxBrushes.WindColour;
            }
        }

        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
        {
            PointF origin = new PointF(0, 0);
            Brush backgroundBrush = DesignMode ? BlueBrush : BackgroundBrush;

            gSide.FillRectangle(backgroundBrush, origin.X, origin.Y, sideSize.Width, sideSize.Height);

            //draw the main part
            gSide.DrawRectangle(ForegroundPen, origin.X, origin.Y, sideSize.Width, sideSize.Height);
            
            if (DesignMode)
            {
                DrawNameLabelToSideBitmap(gSide, sideSize);
            }
        }

        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
        {
            PointF origin = new PointF(0, 0);
            Brush backgroundBrush = DesignMode ? BlueBrush : BackgroundBrush;

            // The ellipse is inscribed in the whole bitmap rectangle; it is filled first and then
            // outlined, so the outline is drawn over the fill.
            gTop.FillEllipse(backgroundBrush, origin.X, origin.Y, topSize.Width, topSize.Height);

            gTop.DrawEllipse(ForegroundPen, origin.X, origin.Y, topSize.Width, topSize.Height);
        }

        public override void PerformSizing(PointF3D delta)
        {
            Size = ViewObject.Size + new SizeF3D(delta.X, delta.Y, delta.Z);
        }

        /// <summary>
        /// Scales all three axes by the same integer factor.
        /// </summary>
        private static SizeF3D MultiplySize(SizeF3D currentSize, int factor)
        {
            return new SizeF3D(currentSize.Length * factor, currentSize.Width * factor, currentSize.Height * factor);
        }
    }
}
