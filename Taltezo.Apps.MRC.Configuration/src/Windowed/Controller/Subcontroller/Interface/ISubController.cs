using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.Model;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;
using System;
using System.Collections.Generic;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Interface
{
    /// <summary>
    /// An interface representing a configuration sub controller.
    /// </summary>
    public interface ISubController
    {
        /// <summary>
        /// Occurs when the model data has changed.
        /// </summary>
        event EventHandler DataChanged;

        /// <summary>
        /// Occurs when a request is made to obtain a lock that would perform a disconnect and restore operation.
        /// </summary>
        event EventHandler<RequestLockEventArgs> RequestLock;

        /// <summary>
        /// Occurs when a request is made to resolve external dependencies.
        /// </summary>
        event EventHandler<RequestICDConnectionEventArgs> RequestICDConnection;

        /// <summary>
        /// Gets the sub controller identifier.
        /// </summary>
        string Identifier { get; }

        /// <summary>
        /// Gets the product being configured.
        /// </summary>
        TaltezoProduct Product { get; }

        /// <summary>
        /// Sets the operating system.
        /// </summary>
        CaldeviaOperatingSystem OperatingSystem { set; }

        /// <summary>
        /// Gets or sets a value indicating whether configuration is targeted a PU supporting the selected <see cref="Product"/>.
        /// </summary>
        bool ValidNetworkInterfaceMapper { get; set; }

        /// <summary>
        /// Gets or sets a value indicating remote unit configuration.
        /// </summary>
        /// <remarks>
        /// Remote configuration is usually read over a network which may take some time, and as a results hardware data defintions
        /// are not as accurate. Hence some properties that should be configurable are marked and presented as read-only.
        /// </remarks>
        bool RemoteUnit { get; set; }

        /// <summary>
        /// Prepares for viewing by loading all relevant data from the supplied configuration context.
        /// </summary>
        /// <param name="storageContainer">
        /// The storage container to use. 
        /// This container must persist during the lifetime of the view, and is therefore typically provided by a controller or subcontroller.
        /// </param>
        /// <param name="externals">The external containers.</param>
        /// <param name="panels">The panels.</param>
        /// <returns>Returns the packaged view.</returns>
        /// <remarks>It is up to the sub-controller to manage its overview.</remarks>
        ISubView PrepareForView(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals,
            IDictionary<string, ConfigurationPanelSpecification> panels);

        /// <summary>
        /// Prepares for save.
        /// </summary>
        /// <param name="storageContainer">
        /// The destination storage container which is supplied by the sub-controller itself.
        /// </param>
        /// <param name="externals">External <see cref="IStorageContainer"/> containers from dependent systems that may be changed when this model is saved.</param>
        /// <param name="reason">The reason.</param>
        /// <returns>If preparation fails this method will return <c>false</c>.</returns>
        bool PrepareForSave(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals,
            SaveReason reason);

        /// <summary>
        /// Shows the view.
        /// </summary>
        void ShowView();

        /// <summary>
        /// Hides the view.
        /// </summary>
        void HideView();

        /// <summary>
        /// Determines whether this instance can shut down.
        /// </summary>
        /// <returns>True if all shutdown preconditions are satisfied.</returns>
        bool CanShutDown();

        /// <summary>
        /// Shuts down.
        /// </summary>
        /// <remarks>
        /// It is assumed <see cref="CanShutDown"/> has been called before the shut down process begins.
        /// </remarks>
        void ShutDown();

        /// <summary>
        /// Registers the error status writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        void RegisterErrorStatusWriter(BaseController.ErrorStatusWriterDelegate writer);

        /// <summary>
        /// Determines whether [requires pu restart] [the specified message].
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="caption">The caption.</param>
        /// <returns></returns>
        bool RequiresPuRestart(out string message, out string caption);

        /// <summary>
        /// Determines whether [has errors] [the specified message].
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        bool CheckForErrors(out string message);
    }
}
