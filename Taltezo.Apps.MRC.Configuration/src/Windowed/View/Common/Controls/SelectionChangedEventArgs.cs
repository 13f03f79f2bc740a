/*
 * Event data for selection changes, carrying the list-box index of the item checked or unchecked.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls
{
    using System;

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(int key)
        {
            this.Key = key;
        }

        public int Key { get; private set; }
    }
}
