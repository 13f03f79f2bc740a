using System;
using Taltezo.UI.Core.Interfaces;

namespace Taltezo.UI.Core.Events
{
    /// <summary>
    /// The menu item that was clicked and the menu that holds it.
    /// </summary>
    public class CaldeviaMenuEventArgs<TKeysType> : EventArgs
    {
        public CaldeviaMenuEventArgs(ICaldeviaMenuItem<TKeysType> item, ICaldeviaMenu<TKeysType> menu)
        {
            Item = item;
            Menu = menu;
        }

        public ICaldeviaMenuItem<TKeysType> Item { get; }

        public ICaldeviaMenu<TKeysType> Menu { get; }
    }
}
