/*
 * Draws a sensor monitoring point in both views as a square with a full-size cross through the
 * point (0,0). Both views use an anti-aliased pen in a fixed orange colour passed through
 * StxColours. The pen is created and disposed within each draw call. Only the side view adds the
 * name text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Taltezo.Apps.MRC.Configuration.View.MonitoringPoint;
using Taltezo.UI.WinForms.Drawing.Vessel;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public class SensorScreenObject : BaseConfigurationScreenObject, ISensorScreenObject
    {
        /// <summary>
        /// The fixed foreground colour is passed through StxColours.GetColour each time a pen is
        /// made.
        /// </summary>
        private static readonly Color FOREGROUND_COLOUR = Color.FromArgb(255, 153, 0);

        public SensorScreenObject(ISensorViewObject viewObject) : base(viewObject)
        {}

        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
        {
            Pen pen = new Pen(StxColours.GetColour(FOREGROUND_COLOUR));

            gTop.SmoothingMode = SmoothingMode.AntiAlias;
            gTop.TextRenderingHint = TextRenderingHint.AntiAlias;

            // The rectangle is centred on (0,0): a 20×20 size spans -10 to 10 on both axes.
            RectangleF recGps = new RectangleF(-topSize.Width/2, -topSize.Height/2, topSize.Width, topSize.Height);
            RectangleF recAware = recGps;
            float addSize = topSize.Width*0.3F;
            // Shrinks each side by 0.3 of the width, using the width for both axes. For width 20
            // the inner square spans -4 to 4 and is rounded to whole pixels before drawing.
            recAware.Inflate(-addSize, -addSize);
            gTop.DrawRectangle(pen, Rectangle.Round(recAware));
            // The cross lines pass through (0,0) and span the full outer rectangle, not the
            // smaller square.
            gTop.DrawLine(pen, recGps.Left, 0, recGps.Right, 0);
            gTop.DrawLine(pen, 0, recGps.Top, 0, recGps.Bottom);

            pen.Dispose();
        }

        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
        {
            Pen pen = new Pen(StxColours.GetColour(FOREGROUND_COLOUR));

            gSide.SmoothingMode = SmoothingMode.AntiAlias;
            gSide.TextRenderingHint = TextRenderingHint.AntiAlias;

            RectangleF recGps = new RectangleF(-sideSize.Width/2, -sideSize.Height/2, sideSize.Width, sideSize.Height);
            RectangleF recAware = recGps;
            float addSize = sideSize.Width*0.3F;
            recAware.Inflate(-addSize, -addSize);
            gSide.DrawRectangle(pen, Rectangle.Round(recAware));
            gSide.DrawLine(pen, recGps.Left, 0, recGps.Right, 0);
            gSide.DrawLine(pen, 0, recGps.Top, 0, recGps.Bottom);

            // The name starts a quarter of the size right of and below the centre, in black.
            gSide.DrawString(Name, StxFonts.SmallFont, Brushes.Black, recGps.Width/4, recGps.Height/4);

            pen.Dispose();
        }
    }
}
