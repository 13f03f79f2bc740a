using Taltezo.UI.Core.Events;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Used by ICaldeviaController to create menus in the menu structure
    /// </summary>
    public interface IMenuBuilder<TKeysType>
    {
        /// <summary>
        /// Add a new ICaldeviaMenu to the ICaldeviaMenuPanel
        /// </summary>
        /// <param name="menuId">The id of the menu to be created. Use dots to seperate the ids
        /// of the parent menus a new top level menu would just be myMenu, and so on</param>
        /// <returns>The new menu</returns>
        ICaldeviaMenu<TKeysType> AddMenu(string menuId);

        /// <summary>
        /// Add a button to the ICaldeviaMenuPanel
        /// </summary>
        /// <param name="id">The id of the button to be added</param>
        /// <param name="eventhandler">The button clicked eventhandler that will
        /// be called when the button is clicked</param>
        void AddButton(string id, MenuButtonEventHandler<TKeysType> eventhandler);
        
        /// <summary>
        /// Get a menu in the menu hierarcy
        /// </summary>
        /// <param name="menuId">The staxis id of the requested menu</param>
        /// <returns>The requested menu or null of the id doesn't exist</returns>
        ICaldeviaMenu<TKeysType> GetMenu(string menuId);

        /// <summary>
        /// Get a button in the button list
        /// </summary>
        /// <param name="id">The id of the button requested</param>
        /// <returns>The requested button or null of the id doesn't exist</returns>
        ICaldeviaMenuButton<TKeysType> GetMenuButton(string id);
        
        /// <summary>
        /// Get a submenu of a menu
        /// </summary>
        /// <param name="menuId">The menu id of the parent menu</param>
        /// <param name="subMenuPath">The path to the submenu, if subMenuPath is empty the method will
        /// return the menu starting at menuId</param>
        /// <returns>The requested submenu, or null if either the menuId or the subMenuPath id doesn't exist</returns>
        ICaldeviaMenu<TKeysType> GetSubMenu(string menuId, string subMenuPath);

        /// <summary>
        /// Get a submenu item of a menu
        /// </summary>
        ///  <param name="menuId">The menu id of the parent menu</param>
        ///  <param name="subMenuItemPath">The path to the submenu, if subMenuPath is empty the method will
        /// return the menu starting at menuId</param>
        /// <returns>The requested submenuitem, or null if either the menuId or the subMenuPath id doesn't exist</returns>
        ICaldeviaMenuItem<TKeysType> GetSubMenuItem(string menuId, string subMenuItemPath);
    }
}
