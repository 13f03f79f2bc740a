namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;

    /// <summary>
    /// The configuration layer event arguments.
    /// </summary>
    /// <typeparam name="T">
    /// Generic type
    /// </typeparam>
    public class ConfigurationLayerEventArgs<T> : EventArgs
    {
        public ConfigurationLayerEventArgs(T item)
        {
            // Item cannot be replaced after construction. Handlers get it exactly as passed,
            // including null.
            this.Item = item;
        }

        /// <summary>
        /// Gets the generic object.
        /// </summary>
        public T Item { get; }
    }
}
