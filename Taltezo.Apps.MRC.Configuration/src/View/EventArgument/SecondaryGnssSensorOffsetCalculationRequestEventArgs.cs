namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;

    using Taltezo.Infrastructure.Geometry;

    /// <summary>
    /// Contains event arguments for transformation location calculation
    /// </summary>
    public class SecondaryGnssSensorOffsetCalculationRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SecondaryGnssSensorOffsetCalculationRequestEventArgs"/> class. 
        /// </summary>
        /// <param name="secondarySensorID">
        /// Id of the secondary sensor
        /// </param>
        /// <param name="primarySensorLocation">
        /// The primary sensor location
        /// </param>
        /// <param name="secondarySensorLocation">
        /// The secondary sensor location
        /// </param>
        public SecondaryGnssSensorOffsetCalculationRequestEventArgs(int secondarySensorID, PointF3D primarySensorLocation, PointF3D secondarySensorLocation)
        {
            // This is the inverse of the location request. Both positions are inputs, and the
            // handler answers by setting baseline length, antenna orientation and height
            // difference. Those three stay 0 until assigned.
            this.SecondarySensorID = secondarySensorID;
            this.PrimarySensorLocation = primarySensorLocation;
            this.SecondarySensorLocation = secondarySensorLocation;
        }

        /// <summary>
        /// Gets the secondary sensor id.
        /// </summary>
        public int SecondarySensorID { get; }

        /// <summary>
        /// Gets the secondary sensor location.
        /// </summary>
        public PointF3D SecondarySensorLocation { get; }

        /// <summary>
        /// Gets the primary sensor location.
        /// </summary>
        public PointF3D PrimarySensorLocation { get; }

        /// <summary>
        /// Gets or sets the base line length.
        /// </summary>
        public float BaseLineLength { get; set; }

        /// <summary>
        /// Gets or sets the antenna orientation.
        /// </summary>
        public float AntennaOrientation { get; set; }

        /// <summary>
        /// Gets or sets the height difference.
        /// </summary>
        public float HeightDifference { get; set; }
    }
}
