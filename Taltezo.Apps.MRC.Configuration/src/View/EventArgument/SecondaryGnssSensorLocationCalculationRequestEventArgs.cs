namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;

    using Taltezo.Infrastructure.Geometry;

    /// <summary>
    /// Contains event arguments for transformation location calculation
    /// </summary>
    public class SecondaryGnssSensorLocationCalculationRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SecondaryGnssSensorLocationCalculationRequestEventArgs"/> class. 
        /// </summary>
        /// <param name="secondarySensorID">
        /// Id of the secondary sensor
        /// </param>
        /// <param name="primarySensorLocation">
        /// The primary sensor location
        /// </param>
        /// <param name="baseLineLength">
        /// The base line length
        /// </param>
        /// <param name="antennaOrientation">
        /// The antenna orientation
        /// </param>
        /// <param name="heightDifference">
        /// The height difference
        /// </param>
        public SecondaryGnssSensorLocationCalculationRequestEventArgs(int secondarySensorID, PointF3D primarySensorLocation, float baseLineLength, float antennaOrientation, float heightDifference)
        {
            // All inputs are read-only. Location is the handler's answer: it is not set here and
            // holds its type's default until a handler assigns the calculated secondary position.
            this.SecondarySensorID = secondarySensorID;
            this.PrimarySensorLocation = primarySensorLocation;
            this.BaseLineLength = baseLineLength;
            // Baseline length, orientation and height difference are stored as given, with no unit
            // conversion or range check.
            this.AntennaOrientation = antennaOrientation;
            this.HeightDifference = heightDifference;
        }

        /// <summary>
        /// Gets or sets the location
        /// </summary>
        public PointF3D Location { get; set; }

        /// <summary>
        /// Gets the secondary sensor id.
        /// </summary>
        public int SecondarySensorID { get; }

        /// <summary>
        /// Gets the primary sensor location.
        /// </summary>
        public PointF3D PrimarySensorLocation { get; }

        /// <summary>
        /// Gets the base line length.
        /// </summary>
        public float BaseLineLength { get; }

        /// <summary>
        /// Gets the antenna orientation.
        /// </summary>
        public float AntennaOrientation { get; }

        /// <summary>
        /// Gets the height difference.
        /// </summary>
        public float HeightDifference { get; }
    }
}
