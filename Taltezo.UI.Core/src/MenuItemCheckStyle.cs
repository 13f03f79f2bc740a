namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Used to decide on the checking behavior of a specific CaldeviaMenuItem.
    /// </summary>
    public enum MenuItemCheckStyle
    {
        /// <summary>
        /// The MenuItem is not checkable.
        /// </summary>
        None,
        /// <summary>
        /// The MenuItem is checkable. The check mark will be represented as a checkmark (like ordinary check box) and
        /// the behavior is similar to an checbox.
        /// </summary>
        Check,
        /// <summary>
        /// The MenuItem is checkable. The check mark will be represented as a dot (like ordinary radio button) and
        /// the behavior is similar to a radio button. No more that one item can be picked in the same menu.
        /// </summary>
        Radio
    }
}
