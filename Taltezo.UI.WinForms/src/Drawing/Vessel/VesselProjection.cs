using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using SolteTor.Ui.Drawing;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// What the top and side projections share. A subclass chooses the plane: the horizontal
    /// screen axis is always X, the vertical one Y (top) or Z (side).
    /// </summary>
    public abstract class VesselProjection : IVesselProjection
    {
        private const float ReferencePointRadius = 6f;

        /// <summary>
        /// Set only by UpdateBackground. Before the first call, cursor and measure lines span a
        /// default box.
        /// </summary>
        private BoxF _viewBounds;

        public abstract IComparer<PointF3D> ViewDepthComparer { get; }

        protected abstract ViewMode Mode { get; }

        /// <summary>
        /// Maps a world point to the screen plane of this projection.
        /// </summary>
        protected abstract PointF ToPlane(PointF3D point);

        protected abstract Region ToPlane(Region3D region);

        protected abstract string VerticalAxisName { get; }

        public abstract PointF3D Point2dToPoint3d(System.Drawing.Point point);

        public abstract void DrawVessel(IVesselShapeImplementation vesselShape, Graphics g);

        public abstract void DrawMeasureLines(float centerLine, float keel, Graphics g);

        public void DrawConfigurationScreenItem(IConfigurationScreenObject item, Graphics g)
        {
            PointF location = ToPlane(item.Location);
            // The container undoes the translation after painting, so each item paints around its
            // own origin, as SelectionBox.Draw expects.
            GraphicsContainer container = g.BeginContainer();
            g.TranslateTransform(location.X, location.Y);
            item.Paint(Mode, g);
            g.EndContainer(container);
        }

        public void DrawReferencePoint(PointF3D location, string name, RefPointOrientation orientation, Graphics g)
        {
            PointF centre = ToPlane(location);
            const float r = ReferencePointRadius;
            g.DrawEllipse(StxPens.DarkDarkLine, centre.X - r, centre.Y - r, 2 * r, 2 * r);
            g.DrawLine(StxPens.DarkDarkLine, centre.X - 2 * r, centre.Y, centre.X + 2 * r, centre.Y);
            g.DrawLine(StxPens.DarkDarkLine, centre.X, centre.Y - 2 * r, centre.X, centre.Y + 2 * r);
            if (!string.IsNullOrEmpty(name))
            {
                g.DrawString(name, StxFonts.SmallFont, StxBrushes.LabelText, centre.X + r, centre.Y + r);
            }
        }

        public void DrawCursor(PointF3D location, Graphics g, string label)
        {
            PointF cursor = ToPlane(location);
            RectangleF view = ToPlane(_viewBounds);
            using (var pen = new Pen(StxColours.DarkDarkLine) { DashStyle = DashStyle.Dot })
            {
                // The cursor lines span the whole view bounds, not only the vessel.
                g.DrawLine(pen, view.Left, cursor.Y, view.Right, cursor.Y);
                g.DrawLine(pen, cursor.X, view.Top, cursor.X, view.Bottom);
            }
            if (!string.IsNullOrEmpty(label))
            {
                g.DrawString(label, StxFonts.SmallFont, StxBrushes.LabelText, view.Left + 4, view.Top + 4);
            }
        }

        public void DrawCursorPositionLabel(PointF3D where, PointF3D coordinates, Graphics g)
        {
            PointF at = ToPlane(where);
            // Projected like a location, so the second value is Y in the top view and Z in the
            // side view.
            PointF values = ToPlane(coordinates);
            // For example "X: 1.50  Z: 0.25" in the side view.
            string text = string.Format("X: {0:0.00}  {1}: {2:0.00}", values.X, VerticalAxisName, values.Y);
            g.DrawString(text, StxFonts.SmallFont, StxBrushes.LabelText, at.X, at.Y);
        }

        public bool BoundsContainsPoint(Region3D bounds, PointF3D point)
        {
            // Both the region and the point are projected first, so the depth axis plays no part.
            return ToPlane(bounds).IsVisible(ToPlane(point));
        }

        public void UpdateBackground(BoxF viewBounds, BoxF clientBounds)
        {
            _viewBounds = viewBounds;
        }

        protected void DrawHorizontalMeasureLine(float y, string label, Graphics g)
        {
            RectangleF view = ToPlane(_viewBounds);
            using (var pen = new Pen(StxColours.DarkBackground) { DashStyle = DashStyle.DashDot })
            {
                g.DrawLine(pen, view.Left, y, view.Right, y);
            }
            // The label is written at the left edge, starting at the line's height.
            g.DrawString(label, StxFonts.SmallFont, StxBrushes.LabelText, view.Left + 2, y);
        }

        private RectangleF ToPlane(BoxF box)
        {
            // The box location becomes the rectangle's corner, and its size is taken from the
            // plane of the current mode.
            return new RectangleF(ToPlane(box.Location), Mode == ViewMode.Top ? box.Size.XYPlane : box.Size.XZPlane);
        }

        /// <summary>
        /// Orders by the depth axis, then by the other two, and puts equal points after each
        /// other instead of calling them equal.
        /// </summary>
        protected class DepthComparer : IComparer<PointF3D>
        {
            private readonly System.Func<PointF3D, float>[] _axes;

            /// <summary>
            /// Axes in priority order; the first gives the depth.
            /// </summary>
            public DepthComparer(params System.Func<PointF3D, float>[] axes)
            {
                _axes = axes;
            }

            public int Compare(PointF3D x, PointF3D y)
            {
                foreach (var axis in _axes)
                {
                    int result = axis(x).CompareTo(axis(y));
                    if (result != 0)
                    {
                        return result;
                    }
                }
                // Never returns 0, even for the same point. A sorted set or dictionary therefore
                // keeps equal points as separate entries, and finding or removing one by key never
                // matches.
                return 1;
            }
        }
    }
}
