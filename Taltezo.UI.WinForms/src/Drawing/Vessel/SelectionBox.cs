/*
 * Holds its owner's pixel centre and size and works out, for a mouse point from either view, which
 * handle lies under it. Draw works around the graphics origin, whereas hit tests measure from
 * Location. MouseOver remembers the last handle found and raises leave then enter, with the owner
 * as sender, only when it changes. Handles exist only for Supports flags set to true, and all
 * three start false.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using SolteTor.Ui.Drawing;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// The frame around a selected item with four sizing corners, a rotate handle above the top
    /// edge and the body for moving. Works in pixels; Location is the centre of the owner.
    /// </summary>
    public class SelectionBox : ISelectionBox
    {
        /// <summary>
        /// Side of a square handle in pixels; a point counts as on a handle within half of this,
        /// 3.5 px, on each axis.
        /// </summary>
        private const float HandleSize = 7f;
        /// <summary>
        /// Pixels from the frame's top edge to the centre of the rotate knob.
        /// </summary>
        private const float RotateHandleDistance = 14f;

        private readonly IConfigurationScreenObject _owner;
        private PointF3D _location;
        private SizeF3D _size;
        /// <summary>
        /// Null while the mouse is over no handle.
        /// </summary>
        private SelectionBoxActions? _currentHandle;

        public SelectionBox(IConfigurationScreenObject owner, PointF3D location, SizeF3D size)
        {
            _owner = owner;
            _location = location;
            _size = size;
        }

        public event EventHandler<SelectionBoxEventArgs> SelectionHandleEnter;

        public event EventHandler<SelectionBoxEventArgs> SelectionHandleLeave;

        public PointF3D Location
        {
            set { _location = value; }
        }

        public SizeF3D Size
        {
            set { _size = value; }
        }

        /// <summary>
        /// Write-only from outside; left at false, the matching handle is neither drawn nor hit.
        /// </summary>
        public bool SupportsMove { private get; set; }

        public bool SupportsSizing { private get; set; }

        public bool SupportsRotation { private get; set; }

        public void Draw(Graphics g, ViewMode viewMode)
        {
            // Any view mode other than Top draws the side plane.
            SizeF plane = viewMode == ViewMode.Top ? _size.XYPlane : _size.XZPlane;
            var frame = new RectangleF(-plane.Width / 2, -plane.Height / 2, plane.Width, plane.Height);

            using (var pen = new Pen(StxColours.DarkDarkLine) { DashStyle = DashStyle.Dash })
            {
                g.DrawRectangle(pen, frame.X, frame.Y, frame.Width, frame.Height);
                if (SupportsRotation)
                {
                    g.DrawLine(pen, 0, frame.Top, 0, frame.Top - RotateHandleDistance);
                }
            }

            if (SupportsSizing)
            {
                foreach (var corner in new[] { new PointF(frame.Left, frame.Top), new PointF(frame.Right, frame.Top),
                                               new PointF(frame.Left, frame.Bottom), new PointF(frame.Right, frame.Bottom) })
                {
                    // Each corner square is centred on its corner, so half of it lies outside the
                    // frame.
                    g.FillRectangle(StxBrushes.DarkDarkLine, corner.X - HandleSize / 2, corner.Y - HandleSize / 2, HandleSize, HandleSize);
                }
            }

            if (SupportsRotation)
            {
                g.FillEllipse(StxBrushes.DarkDarkLine, -HandleSize / 2, frame.Top - RotateHandleDistance - HandleSize / 2, HandleSize, HandleSize);
            }
        }

        public bool ContainsMouse(PointF3D mousePoint)
        {
            return HandleAt(mousePoint) != null;
        }

        public void MouseOver(PointF3D mousePoint)
        {
            var handle = HandleAt(mousePoint);
            // Nullable equality: two nulls, or the same handle twice, raise nothing.
            if (handle == _currentHandle)
            {
                return;
            }

            var previous = _currentHandle;
            _currentHandle = handle;
            // Leave fires before enter, so a listener never sees two handles active at once.
            if (previous != null)
            {
                SelectionHandleLeave?.Invoke(_owner, new SelectionBoxEventArgs(previous.Value));
            }
            if (handle != null)
            {
                SelectionHandleEnter?.Invoke(_owner, new SelectionBoxEventArgs(handle.Value));
            }
        }

        /// <summary>
        /// The handle under the point, corners first, then the rotate handle, then the body.
        /// </summary>
        private SelectionBoxActions? HandleAt(PointF3D mousePoint)
        {
            // A NaN Z marks a point from the top view; any other point is read as from the side
            // view.
            bool top = float.IsNaN(mousePoint.Z);
            PointF point = top ? mousePoint.XYPlane : mousePoint.XZPlane;
            PointF centre = top ? _location.XYPlane : _location.XZPlane;
            SizeF plane = top ? _size.XYPlane : _size.XZPlane;

            float dx = point.X - centre.X;
            float dy = point.Y - centre.Y;
            float halfWidth = plane.Width / 2;
            float halfHeight = plane.Height / 2;

            // Corner zones overlap the body, so testing them first keeps them from reading as
            // Move. Example: in a 100 x 40 frame, a point at (-48, -21) from the centre is within
            // 3.5 of (-50, -20) and gives TopLeft.
            if (SupportsSizing)
            {
                if (Near(dx, -halfWidth) && Near(dy, -halfHeight)) return SelectionBoxActions.TopLeft;
                if (Near(dx, halfWidth) && Near(dy, -halfHeight)) return SelectionBoxActions.TopRight;
                if (Near(dx, -halfWidth) && Near(dy, halfHeight)) return SelectionBoxActions.BottomLeft;
                if (Near(dx, halfWidth) && Near(dy, halfHeight)) return SelectionBoxActions.BottomRight;
            }
            // The knob lies outside the frame, halfHeight plus 14 px above the centre, so 34 px
            // for a 40 px tall frame.
            if (SupportsRotation && Near(dx, 0) && Near(dy, -halfHeight - RotateHandleDistance))
            {
                return SelectionBoxActions.Rotate;
            }
            // The body test includes the edges themselves.
            if (SupportsMove && Math.Abs(dx) <= halfWidth && Math.Abs(dy) <= halfHeight)
            {
                return SelectionBoxActions.Move;
            }
            // Also the result whenever every Supports flag is false.
            return null;
        }

        private static bool Near(float value, float target)
        {
            return Math.Abs(value - target) <= HandleSize / 2;
        }
    }
}
