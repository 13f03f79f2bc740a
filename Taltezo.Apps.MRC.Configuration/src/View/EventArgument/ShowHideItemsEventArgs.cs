namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;

    /// <summary>
    /// Show hide items arguments.
    /// </summary>
    public class ShowHideItemsEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShowHideItemsEventArgs"/> class.
        /// </summary>
        /// <param name="show">
        /// Turns visibility on or off
        /// </param>
        public ShowHideItemsEventArgs(bool show)
        {
            // One flag covers both directions: true asks handlers to show the items, false asks
            // them to hide them.
            this.Show = show;
        }

        /// <summary>
        /// Gets a value indicating whether to show/hide.
        /// </summary>
        public bool Show { get; }
    }
}
