using System.ComponentModel;
using System;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Application logic that runs inside a Caldevia main window.
    /// </summary>
    public interface ICaldeviaController<TKeysType>
    {
        /// <summary>
        /// Raised when the user asks for help.
        /// </summary>
        event System.EventHandler               HelpClicked;

        /// <summary>
        /// Binds the controller to the window using the given window mode.
        /// </summary>
        void Initialise(CaldeviaApplicationType type, ICaldeviaAppWindow<TKeysType> appForm);

        /// <summary>
        /// Stops the controller and releases its resources.
        /// </summary>
        void Shutdown();


        /// <summary>
        /// Builds the menus of this controller through the given menu builder.
        /// </summary>
        void CreateMenus(IMenuBuilder<TKeysType> menuBuilder);

        /// <summary>
        /// Returns the controllers IApplicationInformation interface.
        /// </summary>
        IApplicationInformation<TKeysType> AppInfo { get; }

        /// <summary>
        /// The context of the window this controller is bound to.
        /// </summary>
        ICaldeviaAppContext<TKeysType>                AppContext { get; }

        /// <summary>
        /// Shows whether the controller was started directly or through the launcher.
        /// </summary>
        CaldeviaStartupOption            StartupOptions { get; }

        /// <summary>
        /// Timeout for configuration mode.
        /// </summary>
        int ConfigurationTimeout { get; }

        /// <summary>
        /// How often Heartbeat should be called.
        /// </summary>
        int                         HeartbeatFrequency { get;}

        /// <summary>
        /// Called periodically, at HeartbeatFrequency.
        /// </summary>
        void Heartbeat();

        /// <summary>
        /// Synchronizing object
        /// </summary>
        ISynchronizeInvoke SynchronizingObject { get; }

        /// <summary>
        /// Shows help for the application.
        /// </summary>
        void ShowHelp();

        /// <summary>
        /// Notify the controller that a restart is in place.
        /// </summary>
        void RestartingSystem();

        /// <summary>
        /// Notify the controller that a shutdown is in place.
        /// </summary>
        void ShuttingDownSystem();

        /// <summary>
        /// Handles a key press that is passed on by the context.
        /// </summary>
        void HandleKeyPress(TKeysType key);

        /// <summary>
        /// True when a watchdog watches this controller.
        /// </summary>
        bool IsWatchdogEnabled { get;}
        /// <summary>
        /// Notifies the controller that the system has crashed.
        /// </summary>
        void SystemCrashed();
    }
}
