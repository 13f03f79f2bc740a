using System.Drawing;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// The handles drawn around a selected item, in pixels. Location is the centre of the item.
    /// </summary>
    public interface ISelectionBox : ISelectionBoxEvents
    {
        PointF3D Location { set; }

        SizeF3D Size { set; }

        bool SupportsMove { set; }

        bool SupportsSizing { set; }

        bool SupportsRotation { set; }

        /// <summary>
        /// Draws the box centred on the origin of the graphics.
        /// </summary>
        void Draw(Graphics g, ViewMode viewMode);

        /// <summary>
        /// A point with a NaN Z is taken from the top view, one with a NaN Y from the side view.
        /// </summary>
        bool ContainsMouse(PointF3D mousePoint);

        /// <summary>
        /// Raises SelectionHandleLeave and SelectionHandleEnter as the point crosses the handles.
        /// </summary>
        void MouseOver(PointF3D mousePoint);
    }
}
