using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Common;
using Taltezo.Apps.MRC.Configuration.Model;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.Core.Events;
using Taltezo.UI.Core.Interfaces;
using Taltezo.UI.WinForms.Forms;
using Taltezo.UI.WinForms.Views;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View
{
    /// <summary>
    /// The main configuration view: the list of screens, the panel showing the active screen, the
    /// unit address, the status bar and the configuration source.
    /// </summary>
    public partial class MainView : ComponentBase, IView
    {
        private const string MenuId = "&Configuration";

        private readonly List<string> _identifiers = new List<string>();
        private ToolTipsMenuItem _connectItem;
        private ToolTipsMenuItem _applyItem;
        private ToolTipsMenuItem _revertItem;
        private ToolTipsMenuItem _previewItem;
        private IMenuPanelAccessor<Keys> _menuPanel;
        /// <summary>
        /// The port comes from ConnectionDataRequest at load. Only the address can be edited, and
        /// Connect reuses this port.
        /// </summary>
        private ushort _port;

        public MainView()
        {
            InitializeComponent();
        }

        public event EventHandler ApplyRequested;

        public event EventHandler ReloadFromPuRequested;

        public event EventHandler<ConnectionRequestEventArgs> ConnectionChangeRequest;

        public event EventHandler<ConnectionDataRequestEventArgs> ConnectionDataRequest;

        public event EventHandler<BuildDifferenceTreeEventArgs> BuildPreviewChangesRequested;

        public event EventHandler PreviewChangesRequested;

        public event EventHandler<FormClosingEventArgs> FormClosing;

        public event EventHandler<SubViewChangeRequestEventArgs> SubViewChangeRequest;

        public override string Title => "Sensor Unit configuration";

        /// <summary>
        /// These setters dereference menu items built in CreateMenus, so CreateMenus must run
        /// before any of them is set.
        /// </summary>
        public bool DisplayConnectButton
        {
            set { _connectItem.Visible = value; }
        }

        public bool ApplyButtonEnabled
        {
            set { _applyItem.Enabled = value; }
        }

        public bool RevertButtonEnabled
        {
            set { _revertItem.Enabled = value; }
        }

        public bool PreviewButtonEnabled
        {
            set { _previewItem.Enabled = value; }
        }

        /// <summary>
        /// Status and error messages share one label; the colour tells them apart, and the last one
        /// set wins.
        /// </summary>
        public string StatusBarMessage
        {
            set
            {
                lblStatus.ForeColor = Color.Black;
                lblStatus.Text = value;
            }
        }

        public string ErrorStatusBarMessage
        {
            set
            {
                lblStatus.ForeColor = Color.Red;
                lblStatus.Text = value;
            }
        }

        public string ConfigurationSource
        {
            set { configurationSource.Source = value; }
        }

        public DateTime ConfigurationTime
        {
            set { configurationSource.Time = value; }
        }

        public TaltezoProduct Product { get; set; }

        public IMenuPanelAccessor<Keys> MenuPanel
        {
            set { _menuPanel = value; }
        }

        /// <summary>
        /// The getter reflects only the screen list. The setter also needs MenuPanel assigned
        /// first.
        /// </summary>
        public bool ReadOnly
        {
            get { return !screenList.Enabled; }
            set
            {
                screenList.Enabled = !value;
                _menuPanel.Enabled = !value;
            }
        }

        public void CreateMenus(IMenuBuilder<Keys> menuBuilder)
        {
            var menu = menuBuilder.AddMenu(MenuId);
            _connectItem = new ToolTipsMenuItem(MenuTexts.CONNECT_MENU_ID, MenuTexts.CONNECT_MENU_TOOLTIP, OnConnectClicked);
            _applyItem = new ToolTipsMenuItem(MenuTexts.APPLY_MENU_ID, MenuTexts.APPLY_MENU_TOOLTIP, (s, e) => ApplyRequested?.Invoke(this, EventArgs.Empty));
            _revertItem = new ToolTipsMenuItem(MenuTexts.REVERT_MENU_ID, MenuTexts.REVERT_MENU_TOOLTIP, (s, e) => ReloadFromPuRequested?.Invoke(this, EventArgs.Empty));
            _previewItem = new ToolTipsMenuItem(MenuTexts.PREVIEW_MENU_ID, MenuTexts.PREVIEW_MENU_TOOLTIP, (s, e) => PreviewChangesRequested?.Invoke(this, EventArgs.Empty));
            menu.AddItem(_connectItem);
            menu.AddItem(_applyItem);
            menu.AddItem(_revertItem);
            menu.AddItem(_previewItem);
        }

        public bool DisplayChangesPreview(bool withAcceptance, ICollection<StorageChangeDescriptor> changes, out string comment)
        {
            using (var dialog = new CommitChangesDialog())
            {
                dialog.Changes = changes;
                dialog.AcceptanceSupport = withAcceptance;
                // Handlers fill the dialog's tree through the two callbacks before it is shown.
                BuildPreviewChangesRequested?.Invoke(this, new BuildDifferenceTreeEventArgs(dialog.AddConfigurationNode, dialog.AddConfigurationParameter));
                // The hosting form must be a WindowForm, or the cast throws. Comment is read after
                // the dialog closes, before it is disposed.
                var accepted = ((WindowForm)FindForm()).ShowDlg(dialog) == DialogResult.OK;
                comment = dialog.Comment;
                return accepted;
            }
        }

        public bool DisplaySimpleAcceptance()
        {
            return StxMessageBox.Show("Discard the changes that are not applied?", Title, MessageButtons.YesNo, MessageIcons.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Adds a screen to the list and its view, hidden, to the panel.
        /// </summary>
        public void AddSubView(string identifier, string displayName, Control view)
        {
            // _identifiers and screenList.Items are appended together, so an index in one names
            // the same screen in the other.
            view.Dock = DockStyle.Fill;
            view.Visible = false;
            subViewPanel.Controls.Add(view);
            _identifiers.Add(identifier);
            screenList.Items.Add(displayName);
        }

        public void ClearSubViews()
        {
            // All three are cleared together to keep that index alignment. Controls.Clear detaches
            // the views without disposing them.
            _identifiers.Clear();
            screenList.Items.Clear();
            subViewPanel.Controls.Clear();
        }

        public void SelectSubView(string identifier)
        {
            // An unknown identifier gives IndexOf -1, which clears the selection without raising a
            // change request.
            screenList.SelectedIndex = _identifiers.IndexOf(identifier);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Subscribed in OnLoad because FindForm returns a form only once the control is
            // parented.
            FindForm().FormClosing += (sender, args) => FormClosing?.Invoke(this, args);
            // Handlers fill Address and Port on this object. With no handler, the address box
            // stays empty and the port stays 0.
            var data = new ConnectionDataRequestEventArgs { Product = Product };
            ConnectionDataRequest?.Invoke(this, data);
            txtAddress.Text = data.Address?.ToString();
            _port = data.Port;
        }

        private void OnConnectClicked(object sender, CaldeviaMenuEventArgs<Keys> e)
        {
            IPAddress address;
            // The text is trimmed before parsing; the error shows it untrimmed. IPAddress.TryParse
            // also accepts IPv6 and short forms, for example "10.1" as 10.0.0.1.
            if (!IPAddress.TryParse(txtAddress.Text.Trim(), out address))
            {
                ErrorStatusBarMessage = "\"" + txtAddress.Text + "\" is not an IP address";
                return;
            }

            ConnectionChangeRequest?.Invoke(this, new ConnectionRequestEventArgs(address, _port, Product));
        }

        private void OnScreenListSelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 after the items are cleared or the selection is reset; no
            // request is raised then.
            if (screenList.SelectedIndex >= 0)
                SubViewChangeRequest?.Invoke(this, new SubViewChangeRequestEventArgs(_identifiers[screenList.SelectedIndex]));
        }
    }
}
