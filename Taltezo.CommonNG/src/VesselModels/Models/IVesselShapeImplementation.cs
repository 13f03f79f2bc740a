using System;
using System.Drawing;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.CommonNG.VesselModels.Models
{
    /// <summary>
    /// Draws a vessel scaled into VesselScreenBounds, in pixels. The top view draws the XY plane
    /// and the side view the XZ plane of the bounds.
    /// </summary>
    public interface IVesselShapeImplementation : IVesselSizeOverride, IDisposable
    {
        event EventHandler<VesselShapeOpacityChangedEventArgs> VesselShapeOpacityChanged;

        IVesselShapeSpecification Specification { get; }

        BoxF VesselScreenBounds { get; set; }

        PointF3D VesselOrigo { get; }

        bool DefinesVesselWorldSize { get; }

        SizeF3D VesselWorldSize { get; }

        ushort CheckSum { get; }

        Color BackgroundColour { set; }

        Color ForegroundColour { set; }

        void UpdateCache();

        void DrawTopView(Graphics g);

        void DrawSideView(Graphics g);
    }
}
