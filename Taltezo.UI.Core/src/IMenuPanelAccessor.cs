namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Responsible for managing a list of ICaldeviaMenu's
    /// </summary>
    public interface IMenuPanelAccessor<TKeysType>
    {
        /// <summary>
        /// Enables/disables the menu panel
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Creates a new menu with specified id
        /// </summary>
        /// <param name="id">id of new menu</param>
        /// <returns>new menu</returns>
        ICaldeviaMenu<TKeysType> AddMenu(string id);

        /// <summary>
        /// Locates a menu button based on the specified id
        /// </summary>
        /// <param name="id">the staxis id of the button</param>
        /// <returns>button if found, null otherwise</returns>
        ICaldeviaMenuButton<TKeysType> GetMenuButton(string id);

        /// <summary>
        /// Locates a menu based on the specified id
        /// </summary>
        /// <param name="id">the staxis id of the menu</param>
        /// <returns>menu if found, null otherwise</returns>
        ICaldeviaMenu<TKeysType> GetMenu(string id);

        /// <summary>
        /// Removes a menu based on the specified id
        /// </summary>
        /// <param name="id">the staxis id of the menu</param>
        void RemoveMenu(string id);

        /// <summary>
        /// Shows or hides a menu button based on the specified arguments
        /// </summary>
        /// <param name="id">the staxis id of the button</param>
        /// <param name="show">true to show the button, false to hide it</param>
        void ShowOrHideButton(string id, bool show);
    }
}
