/*
 * Draws a navigation reference point at a fixed 15×15×15 size, regardless of its view object's
 * size. It draws an ellipse with a cross hair and the name below it, and both views share one
 * drawing routine. PerformSizing does nothing.
 */
using System.Drawing;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Geometry;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public class NavigationReferenceScreenObject : BaseEquipmentScreenObject
    {
        private SizeF3D _size;

        public NavigationReferenceScreenObject(NavigationReferenceViewObject viewObject)
            : base(viewObject)
        {
            // Set only here; the Size setter discards assignments, so this value is fixed after
            // construction.
            _size = new SizeF3D(15, 15, 15);
        }

        public override SizeF3D Size
        {
            get { return _size; }
            protected set {}
        }

        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
        {
            DrawNavigationReferencePoint(gTop, topSize);
        }

        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
        {
            DrawNavigationReferencePoint(gSide, sideSize);
        }

        public override void PerformSizing(PointF3D delta)
        {}

        public override bool Selectable
        {
            get { return true; }
        }


        private void DrawNavigationReferencePoint(Graphics g, SizeF size)
        {
            // An empty size draws nothing, not even the name.
            if (!size.IsEmpty)
            {
                RectangleF rect = new RectangleF(0, 0, size.Width, size.Height);
                RectangleF rectAware = rect;
                SizeF inflate = new SizeF(size.Width * 0.5F, size.Height * 0.5F);
                // Inflating by half the size on each side keeps the centre and doubles the extent.
                // For a 30×30 bitmap the rectangle spans -15 to 45, so the cross hair overshoots
                // the 0 to 30 ellipse by 15 on every side.
                rectAware.Inflate(inflate);
                PointF center = new PointF(rectAware.Left + rectAware.Width / 2F,
                                           rectAware.Top + rectAware.Height / 2F);

                g.DrawEllipse(ForegroundPen, rect);
                g.DrawLine(ForegroundPen, rectAware.Left, center.Y, rectAware.Right, center.Y);
                g.DrawLine(ForegroundPen, center.X, rectAware.Top, center.X, rectAware.Bottom);
                // The text starts at the horizontal middle, on the bottom edge of the ellipse.
                g.DrawString(this.Name, StxFonts.SmallFont, TextBrush, size.Width / 2, size.Height);
            }
        }
    }
}
