/*
 * Keeps an ordered list of menu items and, once Attach links it to a drop-down item, mirrors the
 * visible ones into that drop-down as new entries. Fill rebuilds after every change made through
 * the methods here, at Attach and on each DropDownOpening. StxMenu child menus attach to their own
 * entry during Fill, forming a tree that FindShortcut searches depth first. Entry clicks return
 * through Click, which raises the item's event and then ItemClicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Taltezo.UI.Core.Interfaces;

namespace Taltezo.UI.WinForms.Controls
{
    /// <summary>
    /// A menu of ICaldeviaMenuItems. Once attached to a menu strip entry it shows its items as the
    /// entry's drop-down, rebuilt whenever the items change and each time it opens.
    /// </summary>
    public class StxMenu : ICaldeviaMenu<Keys>
    {
        /// <summary>
        /// Null until Attach; while null, Fill, Close and ShowMenu do nothing and Visible reads
        /// false.
        /// </summary>
        private ToolStripDropDownItem _host;

        public event EventHandler Closed;

        public event EventHandler ItemClicked;

        public event EventHandler LostFocusAndClosed;

        public event EventHandler PreShow;

        public event EventHandler PostShow;

        public bool InstantMenu { get; set; }

        /// <summary>
        /// Editing this list directly is not mirrored until the next Fill, for instance when the
        /// drop-down next opens.
        /// </summary>
        public List<ICaldeviaMenuItem<Keys>> Items { get; } = new List<ICaldeviaMenuItem<Keys>>();

        public int MenuContentsWidth => _host?.DropDown.DisplayRectangle.Width ?? 0;

        public int Width { get; set; }

        public int Height { get; set; }

        public bool Visible
        {
            get { return _host != null && _host.DropDown.Visible; }
            set
            {
                if (value)
                {
                    ShowMenu();
                }
                else
                {
                    Close();
                }
            }
        }

        public void AddItem(ICaldeviaMenuItem<Keys> item)
        {
            Items.Add(item);
            Fill();
        }

        public void Clear()
        {
            Items.Clear();
            Fill();
        }

        public void Close()
        {
            _host?.HideDropDown();
        }

        public ICaldeviaMenuItem<Keys> FindByName(string name)
        {
            return Items.FirstOrDefault(item => item.Text == name);
        }

        public int IndexOf(ICaldeviaMenuItem<Keys> item)
        {
            return Items.IndexOf(item);
        }

        public void InsertItem(int index, ICaldeviaMenuItem<Keys> item)
        {
            Items.Insert(index, item);
            Fill();
        }

        public void RemoveItem(ICaldeviaMenuItem<Keys> item)
        {
            // Removes the first occurrence only; Fill runs even when the item was absent.
            Items.Remove(item);
            Fill();
        }

        public void ShowMenu()
        {
            _host?.ShowDropDown();
        }

        /// <summary>
        /// A parent's Fill calls this for each new entry, so a submenu gets a fresh host on every
        /// rebuild of its parent.
        /// </summary>
        internal void Attach(ToolStripDropDownItem host)
        {
            _host = host;
            host.DropDownOpening += (sender, e) =>
            {
                // Rebuilding before PreShow means entries reflect the items' current state when
                // the drop-down appears.
                Fill();
                PreShow?.Invoke(this, EventArgs.Empty);
            };
            host.DropDownOpened += (sender, e) => PostShow?.Invoke(this, EventArgs.Empty);
            host.DropDown.Closed += (sender, e) =>
            {
                Closed?.Invoke(this, EventArgs.Empty);
                // Losing focus to another application or a click outside the menu also raises
                // LostFocusAndClosed, after Closed.
                if (e.CloseReason == ToolStripDropDownCloseReason.AppFocusChange || e.CloseReason == ToolStripDropDownCloseReason.AppClicked)
                {
                    LostFocusAndClosed?.Invoke(this, EventArgs.Empty);
                }
            };
            Fill();
        }

        /// <summary>
        /// Finds the enabled item, here or in a submenu, whose shortcut is the key.
        /// </summary>
        internal StxMenuItem FindShortcut(Keys key)
        {
            foreach (ICaldeviaMenuItem<Keys> item in Items)
            {
                // Keys.None never matches, and visibility is not checked. An item is tested before
                // its own submenu, and earlier items win.
                if (item is StxMenuItem menuItem && item.Enabled && item.Shortcut == key && key != Keys.None)
                {
                    return menuItem;
                }
                // Only child menus of type StxMenu are searched.
                StxMenuItem found = (item.ChildMenu as StxMenu)?.FindShortcut(key);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal void Click(StxMenuItem item, object sender)
        {
            item.RaiseClickedEvent(sender, this);
            ItemClicked?.Invoke(this, EventArgs.Empty);
        }

        private void Fill()
        {
            if (_host == null)
            {
                return;
            }
            // Old entries are discarded and recreated, so their handlers capture the items as they
            // are now.
            _host.DropDownItems.Clear();
            foreach (ICaldeviaMenuItem<Keys> item in Items.Where(item => item.Visible))
            {
                if (item.Separator)
                {
                    _host.DropDownItems.Add(new ToolStripSeparator());
                    continue;
                }
                var entry = new ToolStripMenuItem(item.Text) { Enabled = item.Enabled, Checked = item.Checked };
                if (item.Shortcut != Keys.None)
                {
                    // This only displays the Keys name; ShortcutKeys stays unset, so the entry
                    // does not react to the key itself.
                    entry.ShortcutKeyDisplayString = item.Shortcut.ToString();
                }
                ICaldeviaMenuItem<Keys> current = item;
                entry.MouseEnter += (sender, e) => current.Selected = true;
                entry.MouseLeave += (sender, e) => current.Selected = false;
                entry.MouseMove += (sender, e) => current.MouseMovedOver(Cursor.Position);
                if (item is StxMenuItem menuItem)
                {
                    // Items of other types still appear, but their clicks reach neither the item
                    // nor ItemClicked.
                    entry.Click += (sender, e) => Click(menuItem, sender);
                }
                (item.ChildMenu as StxMenu)?.Attach(entry);
                _host.DropDownItems.Add(entry);
            }
        }
    }
}
