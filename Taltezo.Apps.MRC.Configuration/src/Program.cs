using System;
using System.Drawing;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.CommonNG.PortSetup;
using Taltezo.Rpc.ICD;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.Core.Interfaces;
using Taltezo.UI.WinForms.Forms;

namespace Taltezo.Apps.MRC.Configuration
{
    public static class Program
    {
        public const string ApplicationName = "MRC Configuration";

        /// <summary>
        /// WinForms controls and dialogs need a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            MainController controller;
            var window = CreateMainWindow(out controller);
            // Connecting waits until the window is shown, so the load dialog that Connect opens
            // appears over a visible owner.
            window.Shown += (sender, e) => controller.Connect(controller.DefaultAddress);
            Application.Run(window);
        }

        /// <summary>
        /// Creates the main window with the main view, joined to its controller.
        /// </summary>
        public static WindowForm CreateMainWindow(out MainController controller)
        {
            // The interface name resolvers are set before any view or controller is created.
            EngineNetworkInterfaceMapper.OS = CaldeviaOperatingSystem.Windows;
            InterfaceResolver.LogicalNameResolver = EngineNetworkInterfaceMapper.GetLogicalName;
            InterfaceResolver.PhysicalNameResolver = EngineNetworkInterfaceMapper.GetPhysicalName;
            var window = new WindowForm(CaldeviaApplicationType.Iah, true, true) { ApplicationName = ApplicationName };
            var view = new MainView();
            window.MainView = view;
            window.ClientSize = new Size(1000, 720);
            controller = new MainController(view, window);
            return window;
        }
    }
}
