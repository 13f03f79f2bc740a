using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;

namespace Taltezo.Apps.MRC.Configuration.View
{
    /// <summary>
    /// An interface for a configuration layer holding items.
    /// </summary>
    /// <typeparam name="T">The type of items in the layer.</typeparam>
    public interface IConfigurationLayer<T>
    {
        /// <summary>
        /// Occurs when an item has been added.
        /// </summary>
        event EventHandler<ConfigurationLayerEventArgs<T>> ItemAdded;

        /// <summary>
        /// Occurs when an item has been changed.
        /// </summary>
        event EventHandler<ConfigurationLayerEventArgs<T>> ItemChanged;

        /// <summary>
        /// Occurs when an item has been deleted.
        /// </summary>
        event EventHandler<ConfigurationLayerEventArgs<T>> ItemDeleted;

        /// <summary>
        /// Gets the name of the layer.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the items of the layer.
        /// </summary>
        ICollection<T> Items { get; }

        /// <summary>
        /// Gets the control hosting the layer.
        /// </summary>
        Control HostControl { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the layer is visible.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        void AddItem(T item);

        /// <summary>
        /// Changes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        void ChangeItem(T item);

        /// <summary>
        /// Deletes the item with the specified identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        void DeleteItem(int id);

        /// <summary>
        /// Gets the item with the specified identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>The item.</returns>
        T GetItem(int id);
    }
}
