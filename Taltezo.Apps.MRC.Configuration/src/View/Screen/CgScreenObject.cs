/*
 * Draws a fixed-size, selectable marker as a circle split into four quarter-pie segments, with
 * opposite quarters in the same colour. Both the top and side views render the same marker into
 * whatever bitmap size the base class supplies.
 */
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Geometry;
using SolteTor.Ui.Drawing;
using System.Drawing;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public class CgScreenObject : BaseEquipmentScreenObject
    {
        private SizeF3D _size;

        public CgScreenObject(CgViewObject viewObject)
            : base(viewObject)
        {
            // Fixed 20-unit cube, which stays fixed because PerformSizing ignores every resize
            // delta.
            _size = new SizeF3D(20f, 20f, 20f);
        }

        public override SizeF3D Size
        {
            get => _size;

            protected set => _size = value;
        }

        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize) =>
            DrawCenterOfGravity(gTop, topSize);

        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize) =>
            DrawCenterOfGravity(gSide, sideSize);

        public override void PerformSizing(PointF3D delta)
        {
            // Do not allow for sizing
        }

        public override bool Selectable => true;

        private void DrawCenterOfGravity(Graphics g, SizeF size)
        {
            // An empty size draws nothing.
            if (size.IsEmpty)
            {
                return;
            }

            RectangleF outline = new RectangleF(0f, 0f, size.Width, size.Height);

            // Fills use these rounded integer bounds while outlines use the float rectangle, so a
            // width of 20.4 fills 20 pixels wide.
            Rectangle cgBounds = Rectangle.Round(outline);

            using (SolidBrush brBlue = new SolidBrush(StxColours.GetColour(Color.Yellow)))
            {
                // GDI+ angles run clockwise from the x-axis, so 90–180 is the lower-left quarter
                // and 270–360 the upper-right.
                g.FillPie(TextBrush, cgBounds, 90f, 90f);
                g.FillPie(TextBrush, cgBounds, 270f, 90f);
                g.DrawPie(BackgroundPen, outline, 90f, 90f);
                g.DrawPie(BackgroundPen, outline, 270f, 90f);

                // The remaining lower-right and upper-left quarters get the yellow-derived brush.
                g.FillPie(brBlue, cgBounds, 0f, 90f);
                g.FillPie(brBlue, cgBounds, 180f, 90f);
                g.DrawPie(BackgroundPen, outline, 0f, 90f);
                g.DrawPie(BackgroundPen, outline, 180f, 90f);
            }
        }
    }
}
