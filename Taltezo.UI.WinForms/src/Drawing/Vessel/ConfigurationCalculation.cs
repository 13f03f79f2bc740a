using System;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// Conversions between vessel metres and editor pixels. The scale on each axis is the screen
    /// size over the vessel size; a reference point orientation other than the default mirrors
    /// the axes on which it differs.
    /// </summary>
    public static class ConfigurationCalculation
    {
        public static PointF3D VesselToScreen(PointF3D screenReference, RefPointOrientation orientation, PointF3D location,
                                              SizeF3D vesselSize, SizeF3D screenSize)
        {
            return screenReference + Scale(Orient(location, orientation), vesselSize, screenSize);
        }

        public static SizeF3D VesselToScreen(SizeF3D size, SizeF3D vesselSize, SizeF3D screenSize)
        {
            return new SizeF3D(size.Length * screenSize.Length / vesselSize.Length,
                               size.Width * screenSize.Width / vesselSize.Width,
                               size.Height * screenSize.Height / vesselSize.Height);
        }

        public static PointF3D ScreenToVessel(PointF3D screenReference, RefPointOrientation orientation, PointF3D location,
                                              SizeF3D vesselSize, SizeF3D screenSize)
        {
            return Orient(Scale(location - screenReference, screenSize, vesselSize), orientation);
        }

        public static SizeF3D ScreenToVessel(SizeF3D size, SizeF3D vesselSize, SizeF3D screenSize)
        {
            return VesselToScreen(size, screenSize, vesselSize);
        }

        /// <summary>
        /// Fits a vessel extent of the given size into the client bounds with one scale for all
        /// axes, centred. Example: 120 x 20 x 22 m into a 600 x 200 x 200 px client gives
        /// 600 x 100 x 110 px at (0, 50, 45) from the client's corner.
        /// </summary>
        public static BoxF VesselBoundsToScreenBounds(SizeF3D vesselSize, BoxF clientBounds)
        {
            SizeF3D client = clientBounds.Size;
            float scale = Math.Min(client.Length / vesselSize.Length,
                                   Math.Min(client.Width / vesselSize.Width, client.Height / vesselSize.Height));
            var size = new SizeF3D(vesselSize.Length * scale, vesselSize.Width * scale, vesselSize.Height * scale);
            var offset = new PointF3D((client.Length - size.Length) / 2, (client.Width - size.Width) / 2, (client.Height - size.Height) / 2);
            return new BoxF(clientBounds.Location + offset, size);
        }

        private static PointF3D Scale(PointF3D point, SizeF3D from, SizeF3D to)
        {
            return new PointF3D(point.X * to.Length / from.Length, point.Y * to.Width / from.Width, point.Z * to.Height / from.Height);
        }

        private static PointF3D Orient(PointF3D point, RefPointOrientation orientation)
        {
            RefPointOrientation native = RefPointOrientation.Default;
            return new PointF3D(orientation.X == native.X ? point.X : -point.X,
                                orientation.Y == native.Y ? point.Y : -point.Y,
                                orientation.Z == native.Z ? point.Z : -point.Z);
        }
    }
}
