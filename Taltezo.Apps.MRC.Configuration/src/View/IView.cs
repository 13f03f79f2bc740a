using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Model;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.Core.Interfaces;

namespace Taltezo.Apps.MRC.Configuration.View
{
    /// <summary>
    /// An interface for the main configuration view.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Occurs when apply is requested.
        /// </summary>
        event EventHandler ApplyRequested;

        /// <summary>
        /// Occurs when a reload from the PU is requested.
        /// </summary>
        event EventHandler ReloadFromPuRequested;

        /// <summary>
        /// Occurs when a connection change is requested.
        /// </summary>
        event EventHandler<ConnectionRequestEventArgs> ConnectionChangeRequest;

        /// <summary>
        /// Occurs when connection data is requested.
        /// </summary>
        event EventHandler<ConnectionDataRequestEventArgs> ConnectionDataRequest;

        /// <summary>
        /// Occurs when building the preview of changes is requested.
        /// </summary>
        event EventHandler<BuildDifferenceTreeEventArgs> BuildPreviewChangesRequested;

        /// <summary>
        /// Occurs when a preview of changes is requested.
        /// </summary>
        event EventHandler PreviewChangesRequested;

        /// <summary>
        /// Occurs when the form is closing.
        /// </summary>
        event EventHandler<FormClosingEventArgs> FormClosing;

        /// <summary>
        /// Occurs when the handle has been created.
        /// </summary>
        event EventHandler HandleCreated;

        /// <summary>
        /// Sets a value indicating whether the connect button is displayed.
        /// </summary>
        bool DisplayConnectButton { set; }

        /// <summary>
        /// Sets a value indicating whether the apply button is enabled.
        /// </summary>
        bool ApplyButtonEnabled { set; }

        /// <summary>
        /// Sets a value indicating whether the revert button is enabled.
        /// </summary>
        bool RevertButtonEnabled { set; }

        /// <summary>
        /// Sets a value indicating whether the preview button is enabled.
        /// </summary>
        bool PreviewButtonEnabled { set; }

        /// <summary>
        /// Sets the status bar message.
        /// </summary>
        string StatusBarMessage { set; }

        /// <summary>
        /// Sets the error status bar message.
        /// </summary>
        string ErrorStatusBarMessage { set; }

        /// <summary>
        /// Sets the configuration source.
        /// </summary>
        string ConfigurationSource { set; }

        /// <summary>
        /// Sets the configuration time.
        /// </summary>
        DateTime ConfigurationTime { set; }

        /// <summary>
        /// Gets or sets the product.
        /// </summary>
        TaltezoProduct Product { get; set; }

        /// <summary>
        /// Sets the menu panel.
        /// </summary>
        IMenuPanelAccessor<Keys> MenuPanel { set; }

        /// <summary>
        /// Gets or sets a value indicating whether the view is read-only.
        /// </summary>
        bool ReadOnly { get; set; }

        /// <summary>
        /// Creates the menus.
        /// </summary>
        /// <param name="menuBuilder">The menu builder.</param>
        void CreateMenus(IMenuBuilder<Keys> menuBuilder);

        /// <summary>
        /// Displays a preview of the changes.
        /// </summary>
        /// <param name="withAcceptance">True if the changes must be accepted.</param>
        /// <param name="changes">The changes.</param>
        /// <param name="comment">The comment.</param>
        /// <returns>True if accepted.</returns>
        bool DisplayChangesPreview(bool withAcceptance, ICollection<StorageChangeDescriptor> changes, out string comment);

        /// <summary>
        /// Displays a simple acceptance.
        /// </summary>
        /// <returns>True if accepted.</returns>
        bool DisplaySimpleAcceptance();
    }
}
