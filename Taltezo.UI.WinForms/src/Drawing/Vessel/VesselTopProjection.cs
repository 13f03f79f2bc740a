using System.Collections.Generic;
using System.Drawing;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// The vessel seen from above: X across, Y down the screen. Items lower in the vessel (larger
    /// Z) are drawn first.
    /// </summary>
    public class VesselTopProjection : VesselProjection
    {
        private static readonly IComparer<PointF3D> Comparer = new DepthComparer(p => -p.Z, p => p.Y, p => p.X);

        public override IComparer<PointF3D> ViewDepthComparer => Comparer;

        protected override ViewMode Mode => ViewMode.Top;

        protected override string VerticalAxisName => "Y";

        protected override PointF ToPlane(PointF3D point)
        {
            return point.XYPlane;
        }

        protected override Region ToPlane(Region3D region)
        {
            return region.XYPlane;
        }

        public override PointF3D Point2dToPoint3d(System.Drawing.Point point)
        {
            return new PointF3D(point.X, point.Y, float.NaN);
        }

        public override void DrawVessel(IVesselShapeImplementation vesselShape, Graphics g)
        {
            vesselShape.DrawTopView(g);
        }

        public override void DrawMeasureLines(float centerLine, float keel, Graphics g)
        {
            DrawHorizontalMeasureLine(centerLine, "CL", g);
        }
    }
}
