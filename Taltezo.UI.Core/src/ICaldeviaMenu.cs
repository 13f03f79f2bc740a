using System;
using System.Collections.Generic;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Represents a menu. This is a container for a number of ICaldeviaMenuItem items. 
    /// </summary>
    public interface ICaldeviaMenu<TKeysType>
    {
        /// <summary>
        /// Occurs when the menu has been closed
        /// </summary>
        event EventHandler                  Closed;
        /// <summary>
        /// Occurs when a menu item in this menu has been clicked
        /// </summary>
        event EventHandler                  ItemClicked;
        /// <summary>
        /// Raised when the menu closes because it lost focus rather than by an explicit close.
        /// </summary>
        event EventHandler                  LostFocusAndClosed;
        /// <summary>
        /// Occurs before the menu is opened
        /// </summary>
        event EventHandler                  PreShow;

        /// <summary>
        /// Occurs after the menu is opened
        /// </summary>
        event EventHandler                  PostShow;

        /// <summary>
        /// Instant menu, i.e. the MouseBack listening is the same for the menu button as for the menu itself
        /// Instant means showed before user has finished pressing down the menu button, 
        /// when releasing the mouse button the last menu (including the visible only while pressed down) is left visible.
        /// </summary>
        bool InstantMenu { get; set; }

        /// <summary>
        /// The ICaldeviaMenuItem items contained within this ICaldeviaMenu
        /// </summary>
        List<ICaldeviaMenuItem<TKeysType>> Items{ get; }

        /// <summary>
        /// The width of the menu content area
        /// </summary>
        int MenuContentsWidth{ get; }

        /// <summary>
        /// Defines the width of the menu
        /// </summary>
        int Width { get; set; }

        /// <summary>
        /// Defines the height of the menu
        /// </summary>
        int Height { get; set; }

        /// <summary>
        /// Determines if this menu is visible
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Adds a Stax ICaldeviaMenuItem to this Stax ICaldeviaMenu
        /// </summary>
        /// <param name="item">An object of type ICaldeviaMenuItem</param>
        void AddItem(ICaldeviaMenuItem<TKeysType> item);

        /// <summary>
        /// Removes all ICaldeviaMenuItem items from this ICaldeviaMenu
        /// </summary>
        void Clear();

        /// <summary>
        /// Closes the menu. Has no effect if the menu is not visible
        /// </summary>
        void Close();

        /// <summary>
        /// Locates an object of type ICaldeviaMenuItem based on the specified name
        /// </summary>
        /// <param name="name">The name of the ICaldeviaMenuItem to locate</param>
        /// <returns>A reference to a ICaldeviaMenuItem, or null if no ICaldeviaMenuItem can be
        /// found with the specified name</returns>
        ICaldeviaMenuItem<TKeysType> FindByName(string name);

        /// <summary>
        /// Determines the index of the specified ICaldeviaMenuItem
        /// </summary>
        /// <param name="item">The ICaldeviaMenuItem to get the index for</param>
        /// <returns>The index of the item or -1 if the item was not found</returns>
        int IndexOf(ICaldeviaMenuItem<TKeysType> item);

        /// <summary>
        /// Inserts the specified ICaldeviaMenuItem item at the specified index
        /// </summary>
        /// <param name="index">Index where the item should be inserted</param>
        /// <param name="item">ICaldeviaMenuItem to insert</param>
        void InsertItem(int index, ICaldeviaMenuItem<TKeysType> item);

        /// <summary>
        /// Removes the specified ICaldeviaMenuItem from this menu
        /// </summary>
        /// <param name="item">ICaldeviaMenuItem item to remove</param>
        void RemoveItem(ICaldeviaMenuItem<TKeysType> item);

        /// <summary>
        /// Opens the menu. PreShow is raised before it opens and PostShow after.
        /// </summary>
        void ShowMenu();
    }
}
