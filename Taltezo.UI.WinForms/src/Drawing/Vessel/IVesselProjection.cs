using System.Collections.Generic;
using System.Drawing;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// Maps the 3-D pixel space of the editor onto one plane and draws in it.
    /// </summary>
    public interface IVesselProjection
    {
        /// <summary>
        /// Orders item locations from back to front. Never returns 0, so equal locations can be
        /// keys of one sorted list.
        /// </summary>
        IComparer<PointF3D> ViewDepthComparer { get; }

        void DrawConfigurationScreenItem(IConfigurationScreenObject item, Graphics g);

        void DrawVessel(IVesselShapeImplementation vesselShape, Graphics g);

        void DrawMeasureLines(float centerLine, float keel, Graphics g);

        void DrawReferencePoint(PointF3D location, string name, RefPointOrientation orientation, Graphics g);

        void DrawCursor(PointF3D location, Graphics g, string label);

        void DrawCursorPositionLabel(PointF3D where, PointF3D coordinates, Graphics g);

        /// <summary>
        /// The axis the projection does not show is NaN.
        /// </summary>
        PointF3D Point2dToPoint3d(System.Drawing.Point point);

        bool BoundsContainsPoint(Region3D bounds, PointF3D point);

        void UpdateBackground(BoxF viewBounds, BoxF clientBounds);
    }
}
