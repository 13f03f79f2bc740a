namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    /// <summary>
    /// An enumeration of item change types.
    /// </summary>
    public enum ItemChangeType
    {
        /// <summary>
        /// The position has changed.
        /// </summary>
        Position,

        /// <summary>
        /// The size has changed.
        /// </summary>
        Size,

        /// <summary>
        /// The orientation has changed.
        /// </summary>
        Orientation,

        /// <summary>
        /// No applicable change type.
        /// </summary>
        NotApplicable
    }
}
