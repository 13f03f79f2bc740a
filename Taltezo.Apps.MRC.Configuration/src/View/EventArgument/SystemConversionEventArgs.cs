namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;

    using Taltezo.Infrastructure.Geometry;

    /// <summary>
    /// The system conversion event args.
    /// </summary>
    public class SystemConversionEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemConversionEventArgs"/> class.
        /// </summary>
        /// <param name="location">
        /// The location.
        /// </param>
        /// <param name="size">
        /// The size.
        /// </param>
        public SystemConversionEventArgs(PointF3D location, SizeF3D size)
        {
            // Both properties stay settable, so a handler may replace the location and size in
            // place. After the event is raised, the values are whatever was assigned last.
            this.Location = location;
            this.Size = size;
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        public PointF3D Location { get; set; }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        public SizeF3D Size { get; set; }
    }
}
