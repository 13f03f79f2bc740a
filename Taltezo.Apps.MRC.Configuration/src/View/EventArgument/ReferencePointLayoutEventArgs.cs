namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;

    using Taltezo.Infrastructure.Geometry;

    /// <summary>
    /// Refence Point Layout event arguments.
    /// </summary>
    public class ReferencePointLayoutEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReferencePointLayoutEventArgs"/> class.
        /// </summary>
        /// <param name="vesselBounds">
        /// The vessel bounds.
        /// </param>
        /// <param name="vesselDrawingOrigo">
        /// The drawing origo.
        /// </param>
        public ReferencePointLayoutEventArgs(BoxF vesselBounds, PointF3D vesselDrawingOrigo)
        {
            // Bounds and origin are inputs for the handler and cannot be changed.
            this.VesselBounds = vesselBounds;
            this.VesselModelOrigo = vesselDrawingOrigo;
            // ReferencePoint starts empty and is the only settable member, so a handler returns
            // its result by assigning it.
            this.ReferencePoint = PointF3D.Empty;
        }

        /// <summary>
        /// Gets the vessel bounds.
        /// </summary>
        public BoxF VesselBounds { get; }

        /// <summary>
        /// Gets the drawing origo.
        /// </summary>
        public PointF3D VesselModelOrigo { get; }

        /// <summary>
        /// Gets or sets the reference point.
        /// </summary>
        public PointF3D ReferencePoint { get; set; }
    }
}
