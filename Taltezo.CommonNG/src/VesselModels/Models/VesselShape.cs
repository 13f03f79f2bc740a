using System;
using System.Collections.Generic;
using System.Linq;
using Taltezo.CommonNG.VesselModels.Interfaces;
using Taltezo.Infrastructure.Geometry;
using Taltezo.SwlibWrapper.Geometry;
using Taltezo.SwlibWrapper.Shapes;

namespace Taltezo.CommonNG.VesselModels.Models
{
    /// <summary>
    /// The class represents the shape (air-draft) of a vessel.
    /// Theoretically a shape consists of upto four polygons, one for each of the following views:
    /// Topview - outhull
    /// Sideview - outhull
    /// Topview - cutout
    /// Sideview - cutout
    /// </summary>
    public class VesselShape : IVesselShape
    {

        public ITargetId TargetId { get; private set; }

        /// <summary>
        /// Unique identifier for the shape. Used by Light Chart/SMS to identify which shape is an update for
        /// self, and by 3D to identify whether or not to request a new shape since the previouse request failed.
        /// </summary>
        public ushort CheckSum { get; set; }

        /// <summary>
        /// Length of the vessel.
        /// </summary>
        public double Length { get; set; }
               
        /// <summary>
        /// Height of the vessel.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Breadth of the vessel
        /// </summary>
        public double Breadth { get; set; }

        public bool IsGenericShape { get; private set; }

        public bool IsClosed { get { return true; } }
        /// <summary>
        /// (send in light chart on default) Is empty (not null) if it is a cutout from SideView.
        /// </summary>
        public ICollection<Cart> TopPolygon { get; private set; }

        /// <summary>
        /// (has to be requested separately)
        /// </summary>
        public ICollection<ICollection<Cart>> TopPolygonCutout { get; private set; }

        /// <summary>
        /// (send in light chart on default) Is empty (not null) if it is a cutout from TopView.
        /// </summary>
        public ICollection<Cart> SidePolygon { get; private set; }

        /// <summary>
        /// (has to be requested separately)
        /// </summary>
        public ICollection<ICollection<Cart>> SidePolygonCutout { get; private set; }

        public VesselShape(IVesselConfig config)
        {
            TargetId = config.TargetId;
            // Only the BasicShape format marks the shape as generic; every other format counts as
            // a specific shape.
            IsGenericShape = config.ShapeFormat == Enums.ShapeFormat.BasicShape;
        }

        public VesselShape(IVesselConfig config, IVesselShapeWrapper shapeWrapper)
            : this(config)
        {
            CopyFromShape(shapeWrapper);
        }
       
        public void CopyFromShape(IVesselShapeWrapper shape)
        {
            CheckSum = shape.CheckSum;

            Length = shape.Length;
            Height = shape.Height;
            Breadth = shape.Breadth;

            // With neither view present the polygons are left unchanged, which is null after
            // construction alone.
            if (shape.TopView == null && shape.SideView == null)
                return;

            // Once either view is present, all four collections are set to empty arrays first, so
            // a view that is missing or has no points reads as empty rather than null.
            TopPolygon = new Cart[0];
            SidePolygon = new Cart[0];
            SidePolygonCutout = new List<Cart>[0];
            TopPolygonCutout = new List<Cart>[0];

            if (shape.TopView != null && shape.TopView.Points.Count() > 0)
            {

                float minX = shape.TopView.Points.Min(p => p.X);
                float minY = shape.TopView.Points.Min(p => p.Y);
                float maxY = shape.TopView.Points.Max(p => p.Y);
                // The offset moves the outline so its leftmost point sits at X = 0 and its
                // vertical midpoint at Y = 0. For Y from 2 to 10 and min X 3, the offset is (3, 6,
                // 0), so point (3, 2) becomes (0, -4).
                var topOffset = new Cart { X = minX, Y = ((maxY - minY) / 2d) + minY, Z = 0 };

                TopPolygon = shape.TopView.Points.Select(p => new Cart(p.X, p.Y, 0) - topOffset).ToArray();
                // Cutouts are shifted by the same offset as the outline so they keep their
                // position relative to it; TopViewCutout must be non-null whenever TopView has
                // points.
                TopPolygonCutout = shape.TopViewCutout.Select(array => array.Points.Select(p => new Cart(p.X, p.Y, 0) - topOffset).ToList()).ToArray();
            }
           
            if (shape.SideView != null && shape.SideView.Points.Count() > 0)
            {
                float minX = shape.SideView.Points.Min(p => p.X);
                float minY = shape.SideView.Points.Min(p => p.Y);
                float maxY = shape.SideView.Points.Max(p => p.Y);
                // Same centring as the top view, computed from the side view's own points, so the
                // two views are aligned independently of each other.
                var sideOffset = new Cart { X = minX, Y = ((maxY - minY) / 2d) + minY, Z = 0 };

                SidePolygon = shape.SideView.Points.Select(p => new Cart(p.X, p.Y, 0) - sideOffset).ToList();
                SidePolygonCutout = shape.SideViewCutout.Select(array => array.Points.Select(p => new Cart(p.X, p.Y, 0) - sideOffset).ToList()).ToArray();
            }
        }
    }
}
