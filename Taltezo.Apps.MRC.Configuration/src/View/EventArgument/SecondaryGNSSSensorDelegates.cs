using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    /// <summary>
    ///     A delegate that gets the offset of a secondary GNSS sensor. The new offsets will be used as an argument.
    /// </summary>
    /// <param name="secondarySensorID">The unique ID of a sensor.</param>
    /// /// <param name="primarySensorLocation">The location of the primary sensor.</param>
    /// <param name="secondarySensorLocation">The the location of the secondary sensor.</param>
    /// <param name="baseLineLength">The calculated secondary sensor's base line from the NRP.</param>
    /// <param name="antennaOrientation">The calculated secondary sensor's orientation from the NRP.</param>
    /// <param name="heightDifference">The calculated height difference between the two sensors.</param>
    public delegate bool SecondaryGnssSensorOffsetCalculationDelegate(int secondarySensorID,
        PointF3D primarySensorLocation, PointF3D secondarySensorLocation, out float baseLineLength,
        out float antennaOrientation, out float heightDifference);

    /// <summary>
    ///     A delegate that gets the location of a secondary GNSS sensor. The new location will be used as an argument.
    /// </summary>
    /// <param name="secondarySensorID">The unique ID of a sensor.</param>
    /// <param name="primarySensorLocation">The location of the primary sensor.</param>
    /// <param name="baseLineLength">The base line of the secondary sensor from the NRP.</param>
    /// <param name="antennaOrientation">The orientation of the secondary sensor from the NRP.</param>
    /// <param name="heightDifference">The height difference between the two sensors.</param>
    /// <param name="location">The calculated location of the sensor.</param>
    public delegate bool SecondaryGnssSensorLocationCalculationDelegate(int secondarySensorID,
        PointF3D primarySensorLocation, float baseLineLength, float antennaOrientation, float heightDifference,
        out PointF3D location);
}
