namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity
{
    /// <summary>
    /// An enumeration of height aiding types.
    /// </summary>
    public enum HeightAidingType
    {
        /// <summary>
        /// Height aiding is off.
        /// </summary>
        Off,

        /// <summary>
        /// Fixed height aiding.
        /// </summary>
        Fixed,

        /// <summary>
        /// Filtered height aiding.
        /// </summary>
        Filter,

        /// <summary>
        /// Automatic height aiding.
        /// </summary>
        Auto
    }
}
