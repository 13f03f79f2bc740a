using System;
using Taltezo.UI.Core.Events;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Responsible for managing a list of ICaldeviaMenu's
    /// </summary>
    public interface ICaldeviaMenuPanel<TKeysType> : IMenuPanelAccessor<TKeysType>
    {
        /// <summary>
        /// Occurs when a menu item is added
        /// </summary>
        event EventHandler MenuAdded;

        /// <summary>
        /// Adds a new menu button
        /// </summary>
        /// <param name="id">id of button</param>
        /// <param name="eventhandler">the eventhandler to call on button click</param>
        void AddButton(string id,MenuButtonEventHandler<TKeysType> eventhandler);

        /// <summary>
        /// Called by the figaro context when a mnemonic key is pressed
        /// </summary>
        /// <param name="key">the key that was pressed</param>
        void HandleMnemonicKeyPress(TKeysType key, MnemonicKeyPress args);

        /// <summary>
        /// Handles a plain key press, such as navigating within open menus.
        /// </summary>
        void HandleKeyPress(TKeysType key);
        
        /// <summary>
        /// Closes every menu in the panel that is open.
        /// </summary>
        void CloseMenus();
    }
}
