namespace Taltezo.Apps.MRC.Configuration.Common
{
    /// <summary>
    /// An enumeration of all possible screen actions from MRC.
    /// </summary>
    public enum ConfigurationEditorItemAction
    {
        /// <summary>
        /// Displays the vector diagram in 'Add new equip' mode.
        /// </summary>
        AddNewItem = 0,

        /// <summary>
        /// Changes the size of an equipment in 'Top left' mode.
        /// </summary>
        SizeTopLeft = 1,

        /// <summary>
        /// Changes the size of an equipment in 'Top rigth' mode.
        /// </summary>
        SizeTopRight = 2,

        /// <summary>
        /// Changes the size of an equipment in 'Lower left' mode.
        /// </summary>
        SizeLowerLeft = 3,

        /// <summary>
        /// Changes the size of an equipment in 'Lower rigth' mode.
        /// </summary>
        SizeLowerRight = 4,

        /// <summary>
        /// Changes the position of an equipment.
        /// </summary>
        Move = 5,

        /// <summary>
        /// Changes the rotation of an equipment around the center.
        /// </summary>
        RotateCenter = 6,

        /// <summary>
        /// Displays the context menu for choosing a new size for an equipment.
        /// </summary>
        PopupOpen = 7,

        /// <summary>
        /// The action is handled by using more than one ConfigurationEditorItemAction
        /// </summary>
        Custom = 8,

        /// <summary>
        /// No action is being performed
        /// </summary>
        None = 9
    }
}
