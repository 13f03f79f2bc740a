namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;

    using Taltezo.Infrastructure.Geometry;

    /// <summary>
    /// The Vessel Layout event arguments.
    /// </summary>
    public class VesselLayoutEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VesselLayoutEventArgs"/> class.
        /// </summary>
        /// <param name="clientBounds">
        /// The bounding box.
        /// </param>
        /// <param name="vesselDrawingOrigo">
        /// The drawing origo.
        /// </param>
        public VesselLayoutEventArgs(BoxF clientBounds, PointF3D vesselDrawingOrigo)
        {
            this.ClientBounds = clientBounds;
            this.VesselModelOrigo = vesselDrawingOrigo;
            // VesselBounds starts as an empty-origin box of default size, so readers get a defined
            // box even when no handler assigns the real vessel bounds.
            this.VesselBounds = new BoxF(PointF3D.Empty, SizeF3D.Default);
        }

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        public BoxF ClientBounds { get; }

        /// <summary>
        /// Gets the drawing origo.
        /// </summary>
        public PointF3D VesselModelOrigo { get; }

        /// <summary>
        /// Gets or sets the vessel bounds.
        /// </summary>
        public BoxF VesselBounds { get; set; }
    }
}
