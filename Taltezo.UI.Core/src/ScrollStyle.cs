namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Used by the menu to specify how the menu items if they are to big to fit within the specified menu area should be
    /// displayed.
    /// </summary>
    public enum ScrollStyle
    {
        /// <summary>
        /// No scroll buttons will be shown if the itemlist is to big with this selection.
        /// </summary>
        None = 0,
        /// <summary>
        /// Only the up direction scroll buttons will be displayed, if the item list is to big.
        /// </summary>
        ScrollUp,
        /// <summary>
        /// Only the down direction scroll buttons will be displayed, if the item list is to big.
        /// </summary>
        ScrollDown
    }
}
