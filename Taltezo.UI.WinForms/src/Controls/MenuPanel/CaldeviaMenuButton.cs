using System.Windows.Forms;

using Taltezo.UI.Core.Interfaces;

namespace Taltezo.UI.WinForms.Controls.MenuPanel
{
    /// <summary>
    /// A top-level entry of the menu panel: it opens its menu, or runs its handler when it has none.
    /// </summary>
    public class CaldeviaMenuButton : ICaldeviaMenuButton<Keys>
    {
        private ICaldeviaMenu<Keys> _menu;

        internal CaldeviaMenuButton(string id, ToolStripMenuItem item)
        {
            Id = id;
            Item = item;
        }

        public string Id { get; }

        internal ToolStripMenuItem Item { get; }

        public ICaldeviaMenu<Keys> Menu
        {
            get { return _menu; }
            set
            {
                _menu = value;
                Item.DropDownItems.Clear();
                (value as StxMenu)?.Attach(Item);
            }
        }

        public bool Visible
        {
            get { return Item.Available; }
            set { Item.Available = value; }
        }

        public bool Enabled
        {
            get { return Item.Enabled; }
            set { Item.Enabled = value; }
        }
    }
}
