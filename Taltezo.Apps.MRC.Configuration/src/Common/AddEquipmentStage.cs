namespace Taltezo.Apps.MRC.Configuration.Common
{
    /// <summary>
    /// An enumeration of the stages of adding new equipment.
    /// </summary>
    public enum AddEquipmentStage
    {
        /// <summary>
        /// After selecting equipment and clicking on the vector screen.
        /// </summary>
        StartAddition,

        /// <summary>
        /// After moving the mouse on the vector screen.
        /// </summary>
        MidAddition,

        /// <summary>
        /// After releasing the mouse button on the vector screen.
        /// </summary>
        EndAddition
    }
}
