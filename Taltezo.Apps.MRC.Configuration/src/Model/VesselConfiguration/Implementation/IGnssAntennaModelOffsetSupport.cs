using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation
{
    /// <summary>
    /// An interface for antenna offset support for GNSS antennas.
    /// </summary>
    /// <seealso cref="IEquipmentModelObject" />
    public interface IGnssAntennaModelOffsetSupport : IEquipmentModelObject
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
    }
}
