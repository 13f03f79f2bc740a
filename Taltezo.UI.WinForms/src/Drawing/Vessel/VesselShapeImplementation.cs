using System;
using System.Drawing;
using SolteTor.Ui.Drawing;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// What every vessel shape implementation shares: the specification, the screen bounds it is
    /// scaled into and the colours it is drawn with.
    /// </summary>
    public abstract class VesselShapeImplementation : IVesselShapeImplementation
    {
        protected VesselShapeImplementation(IVesselShapeSpecification specification)
        {
            Specification = specification;
            VesselWorldSize = specification.VesselWorldSize;
            VesselOrigo = PointF3D.Default;
            BackgroundColour = StxColours.DarkBackground;
            ForegroundColour = StxColours.DarkDarkLine;
        }

        public event EventHandler<VesselShapeOpacityChangedEventArgs> VesselShapeOpacityChanged;

        public IVesselShapeSpecification Specification { get; }

        public BoxF VesselScreenBounds { get; set; }

        public PointF3D VesselOrigo { get; protected set; }

        public bool DefinesVesselWorldSize { get; protected set; }

        public SizeF3D VesselWorldSize { get; protected set; }

        public ushort CheckSum { get; protected set; }

        public Color BackgroundColour { protected get; set; }

        public Color ForegroundColour { protected get; set; }

        public bool IsValid => DefinesVesselWorldSize;

        public float LOA => VesselWorldSize.Length;

        public float Beam => VesselWorldSize.Width;

        public float Depth => VesselWorldSize.Height;

        public virtual void UpdateCache()
        {
        }

        public abstract void DrawTopView(Graphics g);

        public abstract void DrawSideView(Graphics g);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected void DrawOutline(Graphics g, PointF[] outline)
        {
            using (var brush = new SolidBrush(BackgroundColour))
            using (var pen = new Pen(ForegroundColour))
            {
                g.FillPolygon(brush, outline);
                g.DrawPolygon(pen, outline);
            }
        }

        protected static PointF[] Corners(RectangleF rectangle)
        {
            return new[]
            {
                new PointF(rectangle.Left, rectangle.Top), new PointF(rectangle.Right, rectangle.Top),
                new PointF(rectangle.Right, rectangle.Bottom), new PointF(rectangle.Left, rectangle.Bottom)
            };
        }
    }
}
