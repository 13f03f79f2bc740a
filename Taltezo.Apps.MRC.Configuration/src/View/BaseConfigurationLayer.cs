/*
 * Keeps a named, id-keyed collection of items of type T for one drawing layer on a WinForms
 * control and reports additions, changes and deletions through events. Derived classes decide how
 * items enter and change through AddItem and ChangeItem, and can raise the matching events through
 * the protected On methods. Deletion, lookup and visibility are handled here. A change of
 * visibility, or any deletion request, repaints the host control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View
{
    public abstract class BaseConfigurationLayer<T> : IConfigurationLayer<T>
    {

        /// <summary>
        /// Backing field for Visible; it starts true, so a new layer is shown.
        /// </summary>
        private bool _visible;

        protected BaseConfigurationLayer(string name, Control hostControl, ConfigurationDelegates.PixelConversion onScreen)
        {
            Name = name;
            HostControl = hostControl;
            NativeItems = new Dictionary<int, T>();
            OnScreen = onScreen;
            _visible = true;
        }

        #region implementation of IConfigurationLayer<T>

        public string Name { get; }

        public abstract void AddItem(T item);

        public abstract void ChangeItem(T item);

        public event EventHandler<ConfigurationLayerEventArgs<T>> ItemAdded;

        public event EventHandler<ConfigurationLayerEventArgs<T>> ItemChanged;

        public event EventHandler<ConfigurationLayerEventArgs<T>> ItemDeleted;

        /// <summary>
        /// This is a live view of the dictionary's values, not a snapshot, so it reflects later
        /// additions and removals.
        /// </summary>
        public ICollection<T> Items { get { return NativeItems.Values; } }

        public Control HostControl { get; }

        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                // The host repaints only on an actual change, so setting the same value twice
                // repaints nothing.
                if (value != _visible)
                {
                    _visible = value;
                    HostControl.Refresh();
                }
            }
        }

        /// <summary>
        /// The host is refreshed even when the id is unknown. The event is raised only for an item
        /// that was present, and only after its removal, so handlers no longer find that item in
        /// Items.
        /// </summary>
        public void DeleteItem(int id)
        {
            if (NativeItems.ContainsKey(id))
            {
                var val = NativeItems[id];
                NativeItems.Remove(id);

                OnItemDeleted(val);
            }

            HostControl.Refresh();
        }

        /// <summary>
        /// An unknown id gives default(T), which is null for reference types, rather than throwing.
        /// </summary>
        public T GetItem(int id)
        {
            T value;
            NativeItems.TryGetValue(id, out value);
            return value;
        }

        #endregion

        protected ConfigurationDelegates.PixelConversion OnScreen { get; }

        /// <summary>
        /// Storage shared with derived classes and keyed by item id; Items, GetItem and DeleteItem
        /// all read this dictionary.
        /// </summary>
        protected Dictionary<int, T> NativeItems { get; }

        protected virtual void OnItemAdded(T item)
        {
            ItemAdded?.Invoke(this, new ConfigurationLayerEventArgs<T>(item));
        }

        protected virtual void OnItemChanged(T item)
        {
            ItemChanged?.Invoke(this, new ConfigurationLayerEventArgs<T>(item));
        }

        protected virtual void OnItemDeleted(T item)
        {
            ItemDeleted?.Invoke(this, new ConfigurationLayerEventArgs<T>(item));
        }
    }
}
