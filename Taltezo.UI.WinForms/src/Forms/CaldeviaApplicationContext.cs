using System;
using System.Drawing;
using System.Windows.Forms;

using SolteTor.Ui.Drawing;
using Taltezo.Infrastructure.Time;
using Taltezo.UI.Core.Interfaces;

namespace Taltezo.UI.WinForms.Forms
{
    /// <summary>
    /// The context of a windowed application: its window, menu panel, screen and colour mode.
    /// </summary>
    public class CaldeviaApplicationContext : ICaldeviaAppContext<Keys>
    {
        private readonly WindowForm _window;
        private SystemMode _systemMode;
        private SystemStatus _systemStatus;
        private bool _licenseOK;

        public CaldeviaApplicationContext(WindowForm window)
        {
            _window = window;
        }

        public event EventHandler ColourModeChanged;

        public event EventHandler DataSourceCategoryChanged;

        public event EventHandler LicenseChanged;

        public event EventHandler RequestConfigurationModeEvent;

        public event EventHandler SystemModeChanged;

        public event EventHandler SystemStatusChanged;

        public IApplicationInformation<Keys> ApplicationInformation { get; private set; }

        public void SetApplicationInformation(IApplicationInformation<Keys> appinfo)
        {
            ApplicationInformation = appinfo;
        }

        public ColourMode ColourMode
        {
            get { return StxColours.ColourMode; }
            set
            {
                if (StxColours.ColourMode == value)
                {
                    return;
                }
                StxColours.SetColourMode(value);
                ColourModeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public SystemDataSourceMode DataSourceMode => SystemDataSourceMode.Normal;

        public bool DisplayLogOffWindowsMenu { get; set; }

        public bool LicenseOK
        {
            get { return _licenseOK; }
            set
            {
                _licenseOK = value;
                LicenseChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string LicenseType { get; set; }

        public bool OverrideLicense { get; set; }

        public ICaldeviaMenu<Keys> SystemMenu => null;

        public SystemMode SystemMode
        {
            get { return _systemMode; }
            set
            {
                _systemMode = value;
                SystemModeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public SystemStatus SystemStatus
        {
            get { return _systemStatus; }
            set
            {
                _systemStatus = value;
                SystemStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ITimeProvider TimeProvider { get; set; }

        public ICaldeviaAppWindow<Keys> AppWindow => _window;

        public IMenuPanelAccessor<Keys> MenuPanel => _window.MenuPanel;

        public bool UserInputEnabled => true;

        public bool ViewBrowsingEnabled => true;

        public Size ScreenSize { get; set; }

        public void RequestConfigurationMode()
        {
            RequestConfigurationModeEvent?.Invoke(this, EventArgs.Empty);
        }

        public void SwitchToDayMode()
        {
            ColourMode = ColourMode.Day;
        }

        public void SwitchToNightMode()
        {
            ColourMode = ColourMode.Night;
        }

        public IAlarmController AlarmManager => null;

        public IAlarmController SystemStatusManager => null;

        public IServerDebugManager ServerDebugManager => null;

        public bool IsMainViewMaximised { get; set; }

        public ITimeManager TimeManager { get; set; }

        public bool HideViewOptionPage { get; set; }

        public bool HideAlarmOptionPage { get; set; }

        public bool HideDatapoolOptionPage { get; set; }

        public IDataPoolConfig DataPoolConfiguration { get; set; }

        public void InternalRestoreMainView()
        {
            _window.WindowState = FormWindowState.Normal;
            IsMainViewMaximised = false;
        }

        public void InternalMaximiseMainView()
        {
            _window.WindowState = FormWindowState.Maximized;
            IsMainViewMaximised = true;
        }

        public void CloseMenus()
        {
            _window.MenuPanel.CloseMenus();
        }

        public void HandleKeyPress(Keys key)
        {
            _window.MenuPanel.HandleKeyPress(key);
        }
    }
}
