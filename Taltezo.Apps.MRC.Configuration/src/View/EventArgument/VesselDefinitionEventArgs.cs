namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;

    using Taltezo.Infrastructure.Geometry;

    /// <summary>
    /// VesselDefinition event arguments
    /// </summary>
    public class VesselDefinitionEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VesselDefinitionEventArgs"/> class.
        /// </summary>
        /// <param name="loa">
        /// The LOA.
        /// </param>
        /// <param name="beam">
        /// The Beam.
        /// </param>
        /// <param name="depth">
        /// The depth.
        /// </param>
        /// <param name="navRef">
        /// The navigation reference point.
        /// </param>
        public VesselDefinitionEventArgs(float loa, float beam, float depth, PointF3D navRef)
        {
            // Length, beam and depth are stored as given, with no range or sign check. A zero or
            // negative value reaches handlers unchanged.
            this.LOA = loa;
            this.Beam = beam;
            this.Depth = depth;
            this.NavigationReferencePoint = navRef;
        }

        /// <summary>
        /// Gets the LOA.
        /// </summary>
        public float LOA { get; }

        /// <summary>
        /// Gets the Beam.
        /// </summary>
        public float Beam { get; }

        /// <summary>
        /// Gets the depth.
        /// </summary>
        public float Depth { get; }

        /// <summary>
        /// Gets the navigation reference point.
        /// </summary>
        public PointF3D NavigationReferencePoint { get; }
    }
}
