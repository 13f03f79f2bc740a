using System;
using System.Drawing;

using Taltezo.UI.Core.Events;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// One entry in an ICaldeviaMenu: a command, a check or radio choice, a separator, or an entry
    /// that opens a submenu.
    /// </summary>
    public interface ICaldeviaMenuItem<TKeysType>
    {
        /// <summary>
        /// Occurs when the IMenuItem has been clicked
        /// </summary>
        event CaldeviaMenuEventHandler<TKeysType> Clicked;
        /// <summary>
        /// Raised when Enabled changes.
        /// </summary>
        event EventHandler                EnabledChanged;

        /// <summary>
        /// Raised when Selected changes.
        /// </summary>
        event EventHandler                SelectedChanged;

        /// <summary>
        /// Raised when Visible changes.
        /// </summary>
        event EventHandler                VisibleChanged;

        /// <summary>
        /// Defines whether this item is selected or not
        /// </summary>
        bool Checked { get; set; }

        /// <summary>
        /// Defines the checked style of this item
        /// </summary>
        /// <remarks>
        /// If CheckStyle is radio, the menu panel will automatically manage the state
        /// when an item in a radio checked menu is clicked. 
        /// </remarks>
        MenuItemCheckStyle CheckStyle { get; set; }

        /// <summary>
        /// Submenu opened by this item. HasChildItems reports whether one is present.
        /// </summary>
        ICaldeviaMenu<TKeysType> ChildMenu { get; set; }


        /// <summary>
        /// Defines the enabled state of this item
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// True when this item has a submenu.
        /// </summary>
        bool HasChildItems { get; }

        /// <summary>
        /// Highlight state, separate from Checked.
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Gets or sets whether this item is a separator or not
        /// </summary>
        bool Separator { get; set; }

        /// <summary>
        /// Gets or sets the keyboard shortcut associated with this item
        /// </summary>
        TKeysType Shortcut { get; set; }

        /// <summary>
        /// Can be used to store user defined information in this item
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// Defines the text/lable of this item
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Defines the visble state of this item
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Defines the client rectangle of this item
        /// </summary>
        Rectangle ClientRectangle { get; set; }

        /// <summary>
        /// How this item scrolls when the items do not fit the menu. Read-only, so it is set by the
        /// implementation.
        /// </summary>
        ScrollStyle Scroller { get; }

        /// <summary>
        /// Disposes this item
        /// </summary>
        void Dispose();

        /// <summary>
        /// Reports that the mouse has moved over this item, at the given point.
        /// </summary>
        void MouseMovedOver(System.Drawing.Point pt);
   }
}
