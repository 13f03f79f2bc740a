using System.Collections.Generic;
using System.Drawing;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// The vessel seen from the side: X across, Z down the screen. Items further to starboard
    /// (larger Y) are drawn first.
    /// </summary>
    public class VesselSideProjection : VesselProjection
    {
        private static readonly IComparer<PointF3D> Comparer = new DepthComparer(p => -p.Y, p => p.Z, p => p.X);

        public override IComparer<PointF3D> ViewDepthComparer => Comparer;

        protected override ViewMode Mode => ViewMode.Side;

        protected override string VerticalAxisName => "Z";

        protected override PointF ToPlane(PointF3D point)
        {
            return point.XZPlane;
        }

        protected override Region ToPlane(Region3D region)
        {
            return region.XZPlane;
        }

        public override PointF3D Point2dToPoint3d(System.Drawing.Point point)
        {
            return new PointF3D(point.X, float.NaN, point.Y);
        }

        public override void DrawVessel(IVesselShapeImplementation vesselShape, Graphics g)
        {
            vesselShape.DrawSideView(g);
        }

        public override void DrawMeasureLines(float centerLine, float keel, Graphics g)
        {
            DrawHorizontalMeasureLine(keel, "Keel", g);
        }
    }
}
