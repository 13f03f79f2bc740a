using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Taltezo.UI.Core.Events;
using Taltezo.UI.Core.Interfaces;

namespace Taltezo.UI.WinForms.Controls.MenuPanel
{
    /// <summary>
    /// The menu bar of a windowed application: one entry per menu or button, in the order added.
    /// Menu ids are paths with dots: "File" is a top-level menu, "File.Recent" a submenu of it.
    /// </summary>
    public class WindowedAppMenuPanel : Control, ICaldeviaMenuPanel<Keys>, IMenuBuilder<Keys>
    {
        private readonly MenuStrip _strip;
        private readonly List<CaldeviaMenuButton> _buttons = new List<CaldeviaMenuButton>();

        public event EventHandler MenuAdded;

        public WindowedAppMenuPanel()
        {
            _strip = new MenuStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
            Controls.Add(_strip);
        }

        public bool IsEmpty => _buttons.Count == 0;

        public bool DrawEdge { get; set; }

        public int MenuButtonWidth { get; set; }

        public int MinimumMenuWidth { get; set; }

        public bool SizeMenuToContents { get; set; }

        public ICaldeviaMenu<Keys> AddMenu(string id)
        {
            // Split on dots: "File.Recent" gives "File", which names the strip entry, then
            // "Recent", which is one submenu level. Each further part is one level deeper.
            string[] path = id.Split('.');
            CaldeviaMenuButton button = FindButton(path[0]);
            // Remembered so that MenuAdded fires only when a new strip entry is created, not when
            // submenus are added under an existing entry.
            bool added = button == null;
            if (added)
            {
                button = AddEntry(path[0]);
            }
            // An entry made by AddButton has no menu. Calling AddMenu with the same id gives it
            // one, and from then on the button's click handler no longer runs.
            if (button.Menu == null)
            {
                button.Menu = new StxMenu();
            }
            ICaldeviaMenu<Keys> menu = button.Menu;
            foreach (string name in path.Skip(1))
            {
                ICaldeviaMenuItem<Keys> item = menu.FindByName(name);
                if (item == null)
                {
                    // A missing level is created with an empty child menu, so the next level
                    // always has a menu to search.
                    item = new StxMenuItem(name, new StxMenu());
                    menu.AddItem(item);
                }
                else if (item.ChildMenu == null)
                {
                    // An existing item without a child menu gains one and becomes a submenu.
                    item.ChildMenu = new StxMenu();
                }
                menu = item.ChildMenu;
            }
            if (added)
            {
                // Raised after the whole path is built, so handlers see the finished menu.
                MenuAdded?.Invoke(this, EventArgs.Empty);
            }
            return menu;
        }

        public void AddButton(string id, MenuButtonEventHandler<Keys> eventhandler)
        {
            // There is no duplicate check. A second entry with the same id is added to the strip,
            // but FindButton only ever returns the first.
            CaldeviaMenuButton button = AddEntry(id);
            button.Item.Click += (sender, e) =>
            {
                // Checked on each click, so the handler stops running once AddMenu gives this
                // entry a menu.
                if (button.Menu == null)
                {
                    eventhandler?.Invoke(this, EventArgs.Empty);
                }
            };
            MenuAdded?.Invoke(this, EventArgs.Empty);
        }

        public ICaldeviaMenu<Keys> GetMenu(string id)
        {
            string[] path = id.Split('.');
            ICaldeviaMenu<Keys> menu = FindButton(path[0])?.Menu;
            foreach (string name in path.Skip(1))
            {
                // A missing level makes the result null instead of throwing.
                menu = menu?.FindByName(name)?.ChildMenu;
            }
            return menu;
        }

        public ICaldeviaMenuButton<Keys> GetMenuButton(string id)
        {
            return FindButton(id);
        }

        public ICaldeviaMenu<Keys> GetSubMenu(string menuId, string subMenuPath)
        {
            // A null or empty path means the top-level menu itself.
            return string.IsNullOrEmpty(subMenuPath) ? GetMenu(menuId) : GetMenu(menuId + "." + subMenuPath);
        }

        public ICaldeviaMenuItem<Keys> GetSubMenuItem(string menuId, string subMenuItemPath)
        {
            if (string.IsNullOrEmpty(subMenuItemPath))
            {
                return null;
            }
            int last = subMenuItemPath.LastIndexOf('.');
            // "Recent.Last" looks up "Last" in the menu "menuId.Recent". Without a dot, the item
            // is searched in the top-level menu.
            ICaldeviaMenu<Keys> menu = last < 0 ? GetMenu(menuId) : GetSubMenu(menuId, subMenuItemPath.Substring(0, last));
            return menu?.FindByName(subMenuItemPath.Substring(last + 1));
        }

        public void RemoveMenu(string id)
        {
            int last = id.LastIndexOf('.');
            // An id without a dot removes the whole strip entry. A dotted id removes one item from
            // its parent menu and leaves the strip unchanged.
            if (last < 0)
            {
                CaldeviaMenuButton button = FindButton(id);
                if (button != null)
                {
                    _buttons.Remove(button);
                    _strip.Items.Remove(button.Item);
                }
                return;
            }
            ICaldeviaMenu<Keys> parent = GetMenu(id.Substring(0, last));
            ICaldeviaMenuItem<Keys> item = parent?.FindByName(id.Substring(last + 1));
            if (item != null)
            {
                parent.RemoveItem(item);
            }
        }

        public void ShowOrHideButton(string id, bool show)
        {
            CaldeviaMenuButton button = FindButton(id);
            if (button != null)
            {
                button.Visible = show;
            }
        }

        /// <summary>
        /// Opens the first shown menu whose id starts with the key's letter.
        /// </summary>
        public void HandleMnemonicKeyPress(Keys key, MnemonicKeyPress args)
        {
            // Masking with KeyCode drops the modifier bits. For a letter key the key code equals
            // the upper-case character code, so Keys.F becomes "F".
            string letter = ((char)(key & Keys.KeyCode)).ToString();
            // Only visible entries with a menu count. When several ids share the letter, the one
            // added first wins.
            CaldeviaMenuButton button = _buttons.FirstOrDefault(b => b.Visible && b.Menu != null && b.Id.StartsWith(letter, StringComparison.OrdinalIgnoreCase));
            button?.Menu.ShowMenu();
        }

        /// <summary>
        /// Clicks the enabled menu item whose shortcut is the key.
        /// </summary>
        public void HandleKeyPress(Keys key)
        {
            // Menus are searched in the order added, and the first match wins. Entries without an
            // StxMenu, such as plain buttons, are never searched.
            foreach (StxMenu menu in _buttons.Select(b => b.Menu).OfType<StxMenu>())
            {
                StxMenuItem item = menu.FindShortcut(key);
                if (item != null)
                {
                    item.RaiseClickedEvent(this, menu);
                    return;
                }
            }
        }

        public void CloseMenus()
        {
            foreach (CaldeviaMenuButton button in _buttons)
            {
                button.Item.HideDropDown();
            }
        }

        private CaldeviaMenuButton FindButton(string id)
        {
            return _buttons.FirstOrDefault(b => b.Id == id);
        }

        private CaldeviaMenuButton AddEntry(string id)
        {
            var item = new ToolStripMenuItem(id);
            var button = new CaldeviaMenuButton(id, item);
            _buttons.Add(button);
            _strip.Items.Add(item);
            return button;
        }
    }
}
