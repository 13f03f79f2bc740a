using System;
using System.Drawing;
using System.Windows.Forms;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// The on-screen side of a configuration item. Location and Size are in pixels, Location
    /// being the centre of the item.
    /// </summary>
    public interface IConfigurationScreenObject : IDisposable
    {
        int Id { get; }

        string Name { get; set; }

        PointF3D Location { get; }

        float Direction { get; }

        bool Selected { get; set; }

        bool Selectable { get; }

        ISelectionBoxEvents Selection { get; }

        IConfigurationViewObject ViewObject { get; }

        Region3D Bounds { get; }

        ConfigurationDelegates.PixelConversion ConvertMetersToPixels { get; set; }

        ConfigurationDelegates.PixelConversion ConvertPixelsToMeters { get; set; }

        bool DesignMode { get; set; }

        void UpdateCache();

        /// <summary>
        /// Paints the item centred on the origin of the graphics.
        /// </summary>
        void Paint(ViewMode viewMode, Graphics g);

        void Update(PointF3D location, SizeF3D size, float direction, string name);

        void PerformMove(PointF3D delta);

        void PerformSizing(PointF3D delta);

        void PerformRotation(PointF3D delta);

        bool MouseHitTest(PointF3D mousePoint);

        void CheckMouseOver(PointF3D mousePoint, MouseButtons button);

        void PerformToolBarAction(PointF3D mousePoint, MouseButtons button);
    }
}
