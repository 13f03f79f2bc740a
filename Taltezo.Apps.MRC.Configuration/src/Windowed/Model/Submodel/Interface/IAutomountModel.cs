namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface
{
    /// <summary>
    /// An interface representing an automount model.
    /// </summary>
    public interface IAutomountModel
    {
        /// <summary>
        /// Gets the primary sensors MRU identifier.
        /// </summary>
        /// <value></value>
        int MRUId { get; }

        /// <summary>
        /// Gets or sets the roll value of the main rotation.
        /// </summary>
        double MainRotRoll { get; set; }

        /// <summary>
        /// Gets or sets the pitch value of the main rotation.
        /// </summary>
        double MainRotPitch { get; set; }

        /// <summary>
        /// Gets or sets the yaw value of the main rotation.
        /// </summary>
        double MainRotYaw { get; set; }

        /// <summary>
        /// Gets or sets the image string of the main rotation.
        /// </summary>
        string ImageString { get; set; }

        /// <summary>
        /// Gets or sets the roll value of the mount angle.
        /// </summary>
        double MountAngRoll { get; set; }

        /// <summary>
        /// Gets or sets the pitch value of the mount angle.
        /// </summary>
        double MountAngPitch { get; set; }

        /// <summary>
        /// Gets or sets the yaw value of the mount angle.
        /// </summary>
        double MountAngYaw { get; set; }

        /// <summary>
        /// Saves the main rotation.
        /// </summary>
        /// <param name="roll">The roll value.</param>
        /// <param name="pitch">The pitch value.</param>
        /// <param name="yaw">The yaw value.</param>
        /// <param name="imageString">The image string.</param>
        void SaveMainRotation(double roll, double pitch, double yaw, string imageString);

        /// <summary>
        /// Saves the mount angles.
        /// </summary>
        /// <param name="roll">The roll value.</param>
        /// <param name="pitch">The pitch value.</param>
        /// <param name="yaw">The yaw value.</param>
        void SaveMountAngles(double roll, double pitch, double yaw);
    }
}
