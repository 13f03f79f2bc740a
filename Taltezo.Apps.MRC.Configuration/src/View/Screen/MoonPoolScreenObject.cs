/*
 * Draws a moon pool as a filled and outlined rectangle covering its whole bitmap in both the top
 * and side views. Size is not overridden here, so it comes from the base class. The side view adds
 * the name label in design mode.
 */
using System.Drawing;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public class MoonPoolScreenObject : BaseEquipmentScreenObject
    {
        public MoonPoolScreenObject(Equipment.MoonPool viewObject) : base(viewObject)
        {
        }

        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
        {
            gTop.FillRectangle(this.BackgroundBrush, 0, 0, topSize.Width, topSize.Height);
            gTop.DrawRectangle(this.ForegroundPen, 0, 0, topSize.Width, topSize.Height);
        }

        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
        {
            RectangleF recSide = new RectangleF(0, 0, sideSize.Width, sideSize.Height);
            gSide.FillRectangle(this.BackgroundBrush, recSide);
            gSide.DrawRectangle(this.ForegroundPen, recSide.Left, recSide.Top, recSide.Width, recSide.Height);
            // The name label is drawn only in the side view, and only while in design mode.
            if (this.DesignMode)
            {
                DrawNameLabelToSideBitmap(gSide, sideSize);
            }
        }

        public override bool Selectable
        {
            get
            {
                return true;
            }
        }
    }
}
