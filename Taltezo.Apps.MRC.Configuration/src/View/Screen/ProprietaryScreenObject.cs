/*
 * Draws proprietary equipment as a box with a cross hair in both views. The screen size is 6 times
 * the view object's size and the bitmap size is twice that. In design mode the background is a
 * magenta brush created for each draw call, and the side view adds the name label. Each draw
 * method disposes the background brush it used at the end.
 */
using System.Drawing;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Geometry;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public class ProprietaryScreenObject : BaseEquipmentScreenObject
    {
        /// <summary>
        /// A view size of 5 in each axis gives a Size of 30 and a bitmap size of 60.
        /// </summary>
        private const int SIZE_MULTIPLIER = 6;

        public override SizeF3D Size
        {
            get { return MultiplySize(ViewObject.Size, SIZE_MULTIPLIER); }
            protected set
            {
            }
        }

        protected override SizeF3D SizeOnBitmap
        {
            get
            {
                // Built from Size, so the factors compound: 6 × 2 = 12 bitmap units per view unit.
                return MultiplySize(Size, 2);
            }
        }

        public override bool Selectable
        {
            get { return true; }
        }

        public Brush MagentaBrush
        {
            get
            {
                // Every read creates a new SolidBrush that the caller owns; the draw methods here
                // dispose it after use.
                return new SolidBrush(StxColours.GetColour(Color.Magenta));
            }
        }

        public ProprietaryScreenObject(ProprietaryViewObject viewObj) : base(viewObj)
        {}

        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF size)
        {
            Brush backgroundBrush = DesignMode ? MagentaBrush : BackgroundBrush;

            gSide.FillRectangle(backgroundBrush, 0, 0, size.Width, size.Width);

            //draw the main part
            gSide.DrawRectangle(ForegroundPen, 0, 0, size.Width, size.Width);

            //draw the position representation
            //vertical part
            gSide.DrawLine(ForegroundPen, size.Width / 2, -size.Height / 4, size.Width / 2, size.Height * 1.25F);
            //horizontal part
            gSide.DrawLine(ForegroundPen, -size.Width / 4, size.Height / 2, size.Width * 1.25F, size.Height / 2);

            if (DesignMode)
            {
                DrawNameLabelToSideBitmap(gSide, size);
            }

            backgroundBrush.Dispose();
        }

        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF size)
        {
            Brush backgroundBrush = DesignMode ? MagentaBrush : BackgroundBrush;

            // The fill and outline are followed by cross hair lines that extend a quarter of the
            // size past each edge. On a 60×60 bitmap the horizontal line at y = 30 spans x = -15
            // to 75.
            gTop.FillRectangle(backgroundBrush, 0, 0, size.Width, size.Height);

            //draw the main part
            gTop.DrawRectangle(ForegroundPen, 0, 0, size.Width, size.Height);

            //draw the position representation
            //vertical part
            gTop.DrawLine(ForegroundPen, size.Width / 2, -size.Height / 4, size.Width / 2, size.Height * 1.25F);
            //horizontal part
            gTop.DrawLine(ForegroundPen, -size.Width / 4, size.Height / 2, size.Width * 1.25F, size.Height / 2);

            // Disposed after all the drawing that uses it.
            backgroundBrush.Dispose();
        }

        private static SizeF3D MultiplySize(SizeF3D currentSize, int factor)
        {
            // Scales all three axes by the same integer factor.
            return new SizeF3D(currentSize.Length * factor, currentSize.Width * factor, currentSize.Height * factor);
        }
    }
}
