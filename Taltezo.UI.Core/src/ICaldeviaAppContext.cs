using System.Drawing;

using SolteTor.Ui.Drawing;
using Taltezo.UI.Core;

using Taltezo.Infrastructure.Time;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Shared state for one application: modes, licence, menus, time and alarm sources.
    /// </summary>
    public interface ICaldeviaAppContext<TKeysType>
    {
        /// <summary>
        /// Reads the information most recently given to SetApplicationInformation.
        /// </summary>
        IApplicationInformation<TKeysType> ApplicationInformation { get; }

        /// <summary>
        /// Stores the application information that ApplicationInformation returns.
        /// </summary>
        void SetApplicationInformation(IApplicationInformation<TKeysType> appinfo);
        
        /// <summary>
        /// Day or night colour scheme. SwitchToDayMode and SwitchToNightMode also change it, and
        /// ColourModeChanged reports each change.
        /// </summary>
        ColourMode ColourMode{ get; set; } 

        /// <summary>
        /// Indicates the DataSource running
        /// </summary>
        SystemDataSourceMode DataSourceMode { get; }

        /// <summary>
        /// Gets or sets whether the log off windows menu item should be available
        /// or not
        /// </summary>
        bool DisplayLogOffWindowsMenu { get; set; }

        /// <summary>
        /// Whether a valid licence is present; LicenseChanged reports a change.
        /// </summary>
        bool LicenseOK { get; set; }

        /// <summary>
        /// The kind of licence, as text.
        /// </summary>
        string LicenseType { get; set; }

        /// <summary>
        /// When true, the licence check is overridden.
        /// </summary>
        bool OverrideLicense { get; set; }

        /// <summary>
        /// Gets the CaldeviaMenu object representing the system menu in CaldeviaMenuPanel, see also ICaldeviaMenu
        /// </summary>
        ICaldeviaMenu<TKeysType> SystemMenu { get; }

        /// <summary>
        /// Defines the SystemMode of the UI/System. 
        /// Any changes will trigger SystemModeChanged Event. The actions are to be defined through databinding methods
        /// </summary>
        /// It is intended that a certain action (for instance restart or automatically down) belongs to the controller logic. A Mode changed is defining
        /// the given mode. Configuration => Widgets are configurable, Operation => StatusWidgets are configurable (triggeres by Controller),
        /// Engineering => set debugwidgets configurable etc. This inheritance cascaded upwards.
        SystemMode SystemMode { get; set; }

        /// <summary>
        /// Defines the SystemStatus of the UI/System. 
        /// Any changes will trigger SystemStatusChanged event. The actions/indications are to be reflected through
        /// databinding methods.
        /// </summary>
        SystemStatus SystemStatus { get; set; }

        /// <summary>
        /// Source of time for this application context. It is settable, so a replay or simulated
        /// clock can be swapped in.
        /// </summary>
        ITimeProvider TimeProvider { get; set; }

        /// <summary>
        /// The main window that hosts this context.
        /// </summary>
        ICaldeviaAppWindow<TKeysType> AppWindow { get; }

        /// <summary>
        /// Gives access to the menu panel, so menus can be added, found and removed.
        /// </summary>
        IMenuPanelAccessor<TKeysType> MenuPanel { get; }

        /// <summary>
        /// Is system in operation, configuration or engineering state.
        /// Used to turn clickable UI components on/off depending on system mode, 
        /// or if user switch has the right to turn on/off clickability explicitly.
        /// </summary>
        bool UserInputEnabled { get; }

        /// <summary>
        /// Whether the user may currently move between views.
        /// </summary>
        bool ViewBrowsingEnabled { get; }

        /// <summary>
        /// Size of the screen area that the application lays its views out in.
        /// </summary>
        Size ScreenSize { get; set; }

        /// <summary>
        /// Raised when ColourMode changes.
        /// </summary>
        event System.EventHandler ColourModeChanged;

        /// <summary>
        /// Raised when DataSourceMode changes.
        /// </summary>
        event System.EventHandler DataSourceCategoryChanged;

        /// <summary>
        /// Raised when the licence state changes.
        /// </summary>
        event System.EventHandler LicenseChanged;

        /// <summary>
        /// Raised by RequestConfigurationMode. Listeners decide whether to grant Configuration
        /// mode.
        /// </summary>
        event System.EventHandler RequestConfigurationModeEvent;

        /// <summary>
        /// Used to reflect changes in SystemMode in Widget components etc. through DataBinding.
        /// </summary>
        event System.EventHandler SystemModeChanged;

        /// <summary>
        /// Used to reflect changes in SystemStatus in Widget components etc. through DataBinding.
        /// </summary>
        event System.EventHandler SystemStatusChanged;

        /// <summary>
        /// Asks for a change to Configuration mode by raising RequestConfigurationModeEvent.
        /// </summary>
        void RequestConfigurationMode();

        /// <summary>
        /// Sets the day colour scheme.
        /// </summary>
        void SwitchToDayMode();

        /// <summary>
        /// Sets the night colour scheme.
        /// </summary>
        void SwitchToNightMode();

        /// <summary>
        /// holds reference to alarm list of ships alarm controller.
        /// </summary>
        IAlarmController AlarmManager            { get; }

        /// <summary>
        /// Alarm controller that holds system status entries, kept apart from AlarmManager.
        /// </summary>
        IAlarmController SystemStatusManager     { get; }

        /// <summary>
        /// Gets the interface for receiving standard debug messages from the CaldeviaServer
        /// </summary>
        IServerDebugManager ServerDebugManager   { get; }

        /// <summary>
        /// Gets or sets whether the main view currently is maximised
        /// or not
        /// </summary>
        bool IsMainViewMaximised { get; set; }

        /// <summary>
        /// Returns a ITimeManager to use when retreiving time and checking time status
        /// </summary>
        ITimeManager TimeManager { get; set; }
        /// <summary>
        /// Used by the SystemConfigController to toggle the visibility of the view option page
        /// </summary>
        bool HideViewOptionPage { get; set; }

        /// <summary>
        /// Used by the SystemConfigController to toggle the visibility of the alarm option page
        /// </summary>
        bool HideAlarmOptionPage { get; set; }

        /// <summary>
        /// Used by the SystemConfigController to toggle the visibility of the datapool option page
        /// </summary>
        bool HideDatapoolOptionPage { get; set; }
        /// <summary>
        /// Data-pool settings that this application uses.
        /// </summary>
        IDataPoolConfig DataPoolConfiguration { get; set; }

        /// <summary>
        /// Restores the main view after it was maximised
        /// </summary>
        void InternalRestoreMainView();

        /// <summary>
        /// Maximises the main view
        /// </summary>
        void InternalMaximiseMainView();

        /// <summary>
        /// Closes all open menus in the menu panel
        /// </summary>
        void CloseMenus();

        /// <summary>
        /// Allows the app context to handle user key presses
        /// </summary>
        /// <param name="key">the key the user presses</param>
        void HandleKeyPress(TKeysType key);

    }
}
