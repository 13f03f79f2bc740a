/*
 * Draws an A-frame as two bitmaps: a top view shaped as a thin band and a side view showing a
 * slanted leg with a dotted arc for its swing. Each view builds a point list scaled to the bitmap
 * size, fills it with the background brush and outlines it with the foreground pen. The side view
 * then adds the arc and, in design mode, a name label.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Calculations;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public class AframeScreenObject : BaseEquipmentScreenObject
	{
		public AframeScreenObject(Aframe viewObject)
			: base(viewObject)
		{
		}

        /// <summary>
        /// The outer contour runs from the top-left corner, around a nose at (width, height/2), to
        /// the bottom-left corner. The inner contour then returns 1–2 px inside it, so the closed
        /// polygon is a band about 2 px thick that is open on the left. For a 100×50 bitmap the two
        /// nose tips are at (100,25) and (98,25).
        /// </summary>
        private static PointF[] CreateTopLayout(float width, float height)
        {
            return new[]
            {
                new PointF(0.0f, 0.0f),
                new PointF(width * 0.4f, 0.0f),
                new PointF(width * 0.8f, height * 0.1f),
                new PointF(width * 1f, height * 0.5f),
                new PointF(width * 0.8f, height * 0.9f),
                new PointF(width * 0.4f, height),
                new PointF(0.0f, height),
                new PointF(0.0f, height-2f),
                new PointF(width * 0.4f-1f, height-2f),
                new PointF(width * 0.8f-2f, height * 0.9f),
                new PointF(width * 1f-2f, height * 0.5f),
                new PointF(width * 0.8f-2f, height * 0.1f),
                new PointF(width * 0.4f-1f, 2f),
                new PointF(0.0f, 2f),
            };
        }

        /// <summary>
        /// A leg 3 px wide, leaning from the bottom-left corner to the top-right corner.
        /// </summary>
        private static PointF[] CreateSideLayout(float width, float height)
        {
            return new[]
            {
                new PointF(0.0f,    height     ),
                new PointF(width-3.0f,    0.0f       ),
                new PointF(width,    0.0f       ),
                new PointF(3.0f,    height     )
            };
        }


        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
		{
            var layout = CreateTopLayout(topSize.Width, topSize.Height);
			gTop.FillPolygon(BackgroundBrush, layout);
			gTop.DrawPolygon(ForegroundPen, layout);
		}

		protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
		{
		    var layout = CreateSideLayout(sideSize.Width, sideSize.Height);
		    gSide.FillPolygon(BackgroundBrush, layout);
		    gSide.DrawPolygon(ForegroundPen, layout);

            //draw rotation
		    using (Pen rotPen = (Pen) ForegroundPen.Clone())
		    {
		        rotPen.DashStyle = DashStyle.Dot;
		        rotPen.DashPattern = new[] {5.0f, 6.5f};
		        rotPen.Width = 1f;

                RectangleF bounds = CalculateRotationBounds(sideSize, out float sweepOffset);

                // The arc starts at 200°, just above the left horizontal, and ends at 270° +
                // sweepOffset, which points at the top-right corner, so it traces the path of the
                // leg's tip.
                gSide.DrawArc(rotPen, bounds, 200f, 70.0f + sweepOffset);
            }

            if (DesignMode)
                DrawNameLabelToSideBitmap(gSide, sideSize);
		}


		public override bool Selectable
		{
			get { return true; }
		}

        /// <summary>
        /// The circle is centered on the bottom-left corner and its radius is the bitmap diagonal.
        /// sweepOffset is the angle between straight up and that diagonal: for a 3×4 bitmap the
        /// radius is 5 and asin(0.6) gives about 36.87°.
        /// </summary>
        private static RectangleF CalculateRotationBounds(SizeF size, out float sweepOffset)
        {
            float radius = Convert.ToSingle(Math.Sqrt(Math.Pow(size.Width, 2) + Math.Pow(size.Height, 2)));
            double offsetRad = Convert.ToSingle(Math.Asin(size.Width / radius));
            sweepOffset = Convert.ToSingle(StxMath.RadToDeg(offsetRad));

            PointF upperLeft = new PointF(0.0f, size.Height);
            return new RectangleF(upperLeft.X - radius, upperLeft.Y - radius, 2 * radius, 2 * radius);
        }
    }
}
