namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;

    using Taltezo.CommonNG.VesselModels.Models;

    /// <summary>
    /// The vessel shape changed event args.
    /// </summary>
    public class VesselShapeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VesselShapeChangedEventArgs"/> class.
        /// </summary>
        /// <param name="vesselShapeSpecification">
        /// The vessel shape specification.
        /// </param>
        /// <param name="loa">
        /// The LOA.
        /// </param>
        /// <param name="beam">
        /// The beam.
        /// </param>
        /// <param name="height">
        /// The height.
        /// </param>
        /// <param name="modelChecksum">
        /// The model checksum.
        /// </param>
        public VesselShapeChangedEventArgs(IVesselShapeSpecification vesselShapeSpecification, float loa, float beam, float height, ushort modelChecksum)
        {
            // The specification and the three dimensions are stored as passed. This class does not
            // check that they agree with each other.
            this.VesselShapeSpecification = vesselShapeSpecification;
            this.LOA = loa;
            this.Beam = beam;
            this.Height = height;
            // The checksum is a ushort, so it ranges from 0 to 65535. It is handed to handlers
            // unchanged.
            this.ModelChecksum = modelChecksum;
        }

        /// <summary>
        /// Gets the vessel shape specification.
        /// </summary>
        public IVesselShapeSpecification VesselShapeSpecification { get; }

        /// <summary>
        /// Gets the LOA.
        /// </summary>
        public float LOA { get; }

        /// <summary>
        /// Gets the beam.
        /// </summary>
        public float Beam { get; }

        /// <summary>
        /// Gets the height.
        /// </summary>
        public float Height { get; }

        /// <summary>
        /// Gets the model checksum.
        /// </summary>
        public ushort ModelChecksum { get; }
    }
}
