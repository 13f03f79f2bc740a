namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Mouse hit test arguments class
    /// </summary>
    /// <typeparam name="T">
    /// Generic type
    /// </typeparam>
    public class MouseHitTestEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MouseHitTestEventArgs{T}"/> class.
        /// </summary>
        /// <param name="items">
        /// List of generic items
        /// </param>
        public MouseHitTestEventArgs(ICollection<T> items)
        {
            // The collection reference is kept as passed, so handlers work on the same instance
            // the raiser holds and see any changes made to it.
            this.Items = items;
        }

        /// <summary>
        /// Gets a list of generic items.
        /// </summary>
        public ICollection<T> Items { get; }
    }
}
