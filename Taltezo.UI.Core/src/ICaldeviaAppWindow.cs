/*
 * Describes the main application window as a Windows Forms window handle that holds three view
 * slots (main, top right, bottom right). It also shows dialogs and exposes its app context, its
 * close, minimise and maximise permissions, status flags and Form-style events.
 */
using System.Windows.Forms;
using System.Drawing;

using Taltezo.UI.Core;

namespace Taltezo.UI.Core.Interfaces
{
    public interface ICaldeviaAppWindow<TKeysType> : IWin32Window
    {

        /// <summary>
        /// only used by the CaldeviaAppWindow impl
        /// </summary>
        UserControl DialogView { get; }

        DialogResult ShowDlg(IComponentBase dlg);

        string ApplicationName { get; set; }

        CaldeviaApplicationType ApplicationType { get; }

        IComponentBase MainView { get; set; }

        IComponentBase TopRightView { get;set;}

        IComponentBase BottomRightView { get; set; }

        /// <summary>
        /// Links the window to its ICaldeviaAppContext; that context type in turn exposes an
        /// AppWindow property of this interface type.
        /// </summary>
        ICaldeviaAppContext<TKeysType> AppContext { get; }

        bool AllowClose { get; set; }

        bool AllowMinimize { get; set; }

        bool AllowMaximize { get; set; }

        bool LicenseStatus { get; set; }

        bool ConnectionStatus{ get; set; }

        SystemMode ApplicationMode { get; set; }

        void ResetAlarms();

        /// <summary>
        /// ClientSize, Icon, KeyDown, Load and FormClosing match members of the same names on a
        /// Windows Forms Form.
        /// </summary>
        Size ClientSize { get; set; }

        Icon Icon { get; set; }

        event KeyEventHandler KeyDown;

        event System.EventHandler Load;

        event FormClosingEventHandler FormClosing;

        bool IsWindowed { get; }


 	
    }
}
