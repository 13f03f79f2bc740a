using Taltezo.Infrastructure.Geometry;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// The metre and pixel conversions handed from the controller through the view to the items.
    /// </summary>
    public static class ConfigurationDelegates
    {
        public delegate BoxF PixelConversion(PointF3D location, SizeF3D size);

        public delegate BoxF ItemPixelConversion(PointF3D location, SizeF3D size, SizeF3D screenVesselSize, ReferencePoint screenReferencePoint);
    }
}
