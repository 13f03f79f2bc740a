namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Animation States
    /// </summary>
    public enum TopBarAnimationState
    {
        /// <summary>
        /// The bar is hidden; this is the default value 0.
        /// </summary>
        Hidden = 0,

        /// <summary>
        /// The bar is fully shown.
        /// </summary>
        Shown
    }
}
