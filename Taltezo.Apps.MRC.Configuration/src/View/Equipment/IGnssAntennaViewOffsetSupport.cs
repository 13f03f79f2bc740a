namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    /// <summary>
    /// An interface for antenna offset support for GNSS antenna view objects.
    /// </summary>
    /// <seealso cref="IEquipmentViewObject" />
    public interface IGnssAntennaViewOffsetSupport : IEquipmentViewObject
    {
        /// <summary>
        /// Gets or sets the Baseline length.
        /// </summary>
        float BaselineLength { get; set; }

        /// <summary>
        /// Gets or sets the Heading offset.
        /// </summary>
        float HeadingOffset { get; set; }

        /// <summary>
        /// Gets or sets the Height difference.
        /// </summary>
        float HeightDifference { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the antennas are beam mounted.
        /// </summary>
        bool BeamMounted { get; set; }
    }
}
