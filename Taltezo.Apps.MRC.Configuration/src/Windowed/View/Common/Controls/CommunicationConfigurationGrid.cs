/*
 * Shows interfaces as rows of a details list view, each with a status icon and a tick box, above a
 * colour legend and a one-line message label. UpdateImages builds the row icons and legend images
 * at construction and again on each system colour change. MouseDown and MouseUp share
 * _currSelection and _suppressInterfaceSelectEvent: a repeat click on the selected row is reported
 * once, and the row is then restored. Selection changes pass through OnItemSelectionChanged, which
 * can move a one-shot selection from IgnoreSelectionItem to SwapSelectionItem. Tick events are
 * passed on unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls
{
    /// <summary>
    /// Lists interfaces with a status icon and tick box per row, and forwards selection and tick
    /// changes to the surrounding screen.
    /// </summary>
    public class CommunicationConfigurationGrid : Taltezo.UI.WinForms.Controls.StxUserControl
    {
        /// <summary>
        /// Set by MouseDown on a repeat click and cleared by every MouseUp. While it is true,
        /// OnInterfaceSelected drops every selection report.
        /// </summary>
        private bool _suppressInterfaceSelectEvent;
        /// <summary>
        /// Holds the clicked row from MouseDown until MouseUp so its selection can be put back. It
        /// is null at all other times.
        /// </summary>
        private ListViewItem _currSelection;

        private System.ComponentModel.IContainer components;
        private ColumnHeader Interface;
        private ColumnHeader Type;
        private ColumnHeader Direction;
        private ColumnHeader Properties;
        private ColumnHeader Description;
        public Taltezo.UI.WinForms.Controls.StxListView interfaceList;
        private Taltezo.UI.WinForms.Controls.StxLabel lblOk;
        private Taltezo.UI.WinForms.Controls.StxLabel lblDisabled;
        private Taltezo.UI.WinForms.Controls.StxLabel lblError;
        public PictureBox pictureDisabled;
        public PictureBox pictureError;
        public PictureBox pictureOk;
        private Taltezo.UI.WinForms.Controls.StxLabel lblSpacer2;
        private Taltezo.UI.WinForms.Controls.StxLabel lblSpacer;
        public PictureBox pictureWarning;
        private Taltezo.UI.WinForms.Controls.StxLabel lblWarning;
        private Taltezo.UI.WinForms.Controls.StxLabel lblSpacer3;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel1;
        private Taltezo.UI.WinForms.Controls.StxLabel lblMessage;

        public CommunicationConfigurationGrid()
        {
            // InitializeComponent must run first, because UpdateImages writes to interfaceList and
            // the picture boxes, which are only created there.
            InitializeComponent();
            UpdateImages();
            // The designer's "[Message]" placeholder is cleared only at run time, so it stays
            // visible in the designer.
            if (!this.DesignMode)
            {
                this.lblMessage.Text = string.Empty;
            }
            // The handler is removed again in Dispose. A subscription left on this static event
            // would keep the control reachable after it is closed.
            StxColours.SystemColoursChanged +=this.OnSystemColoursChanged;
        }

        /// <summary>
        /// Rebuilds the row icons and legend images. It runs again on every system colour change so
        /// the legend backgrounds follow the current window colour.
        /// </summary>
        private void UpdateImages()
        {
            #region Image list for interface states

            // A fresh list is built on every call and replaces the one that SmallImageList held
            // before.
            ImageList statusImages = new ImageList();
            // Order defined by enumeration order below. DO NOT CHANGE!
            statusImages.Images.Add(Status.Disabled.ToString(), SolteTor.Ui.Drawing.StxImages.GetImage(Taltezo.Apps.MRC.Configuration.Properties.Resources.modeO));
            statusImages.Images.Add(Status.OK.ToString(), SolteTor.Ui.Drawing.StxImages.GetImage(Taltezo.Apps.MRC.Configuration.Properties.Resources.modeG));
            statusImages.Images.Add(Status.Warning.ToString(), SolteTor.Ui.Drawing.StxImages.GetImage(Taltezo.Apps.MRC.Configuration.Properties.Resources.modeY));
            statusImages.Images.Add(Status.Alarm.ToString(), SolteTor.Ui.Drawing.StxImages.GetImage(Taltezo.Apps.MRC.Configuration.Properties.Resources.modeR));
            statusImages.ColorDepth = ColorDepth.Depth24Bit;
            statusImages.TransparentColor = Color.Transparent;

            #endregion

            // Rows choose their icon by index, so the image list order must match the Status
            // values.
            interfaceList.SmallImageList = statusImages;
            interfaceList.CheckBoxes = true;
            
            #region Load images

            this.pictureError.Image = StxImages.GetImage(Taltezo.Apps.MRC.Configuration.Properties.Resources.modeR);
            // The colour is read again on every call, so each rebuild picks up the current window
            // background.
            this.pictureError.BackColor = StxColours.WindowBackground;

            this.pictureDisabled.Image = StxImages.GetImage(Taltezo.Apps.MRC.Configuration.Properties.Resources.modeO);
            this.pictureDisabled.BackColor = StxColours.WindowBackground;

            this.pictureOk.Image = StxImages.GetImage(Taltezo.Apps.MRC.Configuration.Properties.Resources.modeG);
            this.pictureOk.BackColor = StxColours.WindowBackground;

            this.pictureWarning.Image = StxImages.GetImage(Taltezo.Apps.MRC.Configuration.Properties.Resources.modeY);
            this.pictureWarning.BackColor = StxColours.WindowBackground;
            #endregion
        }

        private void OnSystemColoursChanged(object sender, EventArgs e)
        {
            this.UpdateImages();
        }

        /// <summary>
        /// The values double as image list indices (Disabled 0 to Alarm 3), so reordering or
        /// inserting values changes the icons shown.
        /// </summary>
        public enum Status
        {
            Disabled,
            OK,
            Warning,
            Alarm
        }

        public event EventHandler<InterfaceSelectedEventArgs> InterfaceSelected;
        /// <summary>
        /// Both events are passed on with the list view as sender, not this control. ItemCheck
        /// fires before the tick state changes, with the new state in e.NewValue. ItemChecked fires
        /// after the change.
        /// </summary>
        public event EventHandler<ItemCheckEventArgs> ItemCheck;
        public event EventHandler<ItemCheckedEventArgs> ItemChecked;

        private void OnItemCheckChanged(object sender, ItemCheckEventArgs e)
        {
            ItemCheck?.Invoke(sender, e);
        }

        private void OnItemCheckedChange(object sender, ItemCheckedEventArgs e)
        {
            ItemChecked?.Invoke(sender, e);
        }

        private void OnInterfaceSelected(object sender, InterfaceSelectedEventArgs e)
        {
            // The event is dropped while a click on the current row is in progress, and also when
            // nothing is selected, so deselection never reaches subscribers.
            if (!this._suppressInterfaceSelectEvent && this.interfaceList.SelectedItems.Count > 0)
            {
                // Subscribers receive the list view's sender, and AlreadySelected tells a repeat
                // click apart from a normal selection change.
                InterfaceSelected?.Invoke(sender, e);
            }
        }

        private void interfaceList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            this.OnItemCheckChanged(sender,e);
        }

        private void interfaceList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            this.OnItemCheckedChange(sender,e);
        }

        private void interfaceList_MouseDown(object sender, MouseEventArgs e)
        {
            // GetItemAt returns null for a click on empty space below the rows. Such clicks leave
            // both the flag and the remembered row untouched.
            var selectedItem = this.interfaceList.GetItemAt(e.X, e.Y);
            if (selectedItem == null) return;
            // Suppress InterfaceSelected event here in the case
            // where the same interface item is clicked. This to
            // group box from expanding twice, but still want to be able
            // to click (check) I/O checkboxes.
            if (this.interfaceList.SelectedItems.Count > 0 && selectedItem == this.interfaceList.SelectedItems[0] && e.X > 20)
            {
                // Clicking the row that is already selected, past its first 20 pixels, reports it
                // once with AlreadySelected true. Later selection events are then muted until
                // MouseUp, which restores this row.
                _currSelection = this.interfaceList.SelectedItems.Count > 0 ? this.interfaceList.SelectedItems[0] : null;
                // Example: row A is selected and the user clicks A at x = 100. InterfaceSelected
                // fires once with AlreadySelected true, then the flag mutes further reports, and
                // MouseUp selects A again. A click on A at x = 10 skips this branch, and nothing
                // is remembered.
                this.OnInterfaceSelected(sender, new InterfaceSelectedEventArgs(true));
                // This is set after the call above so that the one report still gets through.
                this._suppressInterfaceSelectEvent = true;
            }
        }

        private void interfaceList_MouseUp(object sender, MouseEventArgs e)
        {
            // A null here means the press was not a repeat click, so the current selection is left
            // as the list made it.
            if (_currSelection != null)
            {
                // The remembered row becomes the only selected and focused item again. The flag
                // below is cleared on every MouseUp, even when no row was remembered.
                this.interfaceList.SelectedItems.Clear();
                _currSelection.Selected = true;
                _currSelection.Focused = true;
                _currSelection = null;
            }
            this._suppressInterfaceSelectEvent = false;
        }

        /// <summary>
        /// This is used to get selected items if SelectionMode is
        /// single.
        /// </summary>
        /// <value>
        /// The selected item in the control of type <see cref="ListViewItem"/>,
        /// otherwise <c>null</c>.
        /// </value>
        public ListViewItem SelectedItem
        {
            get
            {
                // MultiSelect is false, so at most one row can be selected and the first entry is
                // the whole selection.
                return this.interfaceList.SelectedItems.Count == 0 ? null : this.interfaceList.SelectedItems[0];
            }
        }

        /// <summary>
        /// Returns the list view's own collection, so rows added or removed through it show up in
        /// the grid at once.
        /// </summary>
        public ListView.ListViewItemCollection Items => this.interfaceList.Items;

        /// <summary>
        /// These two are used as a one-shot pair. If IgnoreSelectionItem is set, SwapSelectionItem
        /// must be set too, because both are dereferenced together.
        /// </summary>
        public ListViewItem IgnoreSelectionItem { get; set; }
        /// <summary>
        /// Read only by OnItemSelectionChanged, and only when the selected row is the same
        /// reference as IgnoreSelectionItem.
        /// </summary>
        public ListViewItem SwapSelectionItem { get; set; }

        public string Message
        {

            // Returns whatever the label shows, including the empty string set by the constructor.
            get => this.lblMessage.Text;
            set
            {
                // Once the label shows text containing "web page", every later assignment is
                // ignored.
                if (this.lblMessage.Text.Contains("web page"))
                {
                    return;
                }
                // Example: "Error: port busy" lowercases to "error: port busy" and is shown in the
                // alarm colour, while "Ready" uses the normal window text colour.
                this.lblMessage.Text = value;
                // The value must not be null. Any text containing "error", in any case, is shown
                // in the alarm colour.
                this.lblMessage.FontColour = value.ToLower().Contains("error") ? StxColourTypes.WindowTextAlarm : StxColourTypes.WindowText;
            }

        }



        /// <summary>
        /// Deselection events, where IsSelected is false, are ignored completely. This also covers
        /// the deselect raised inside the redirect below.
        /// </summary>
        private void OnItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                // The rows are compared by reference. While IgnoreSelectionItem is null, every
                // selected row takes the normal reporting path.
                if (e.Item !=IgnoreSelectionItem)
                {
                    this.OnInterfaceSelected(sender, new InterfaceSelectedEventArgs(false));
                    return;
                }
                // The redirect target comes back through this handler as an ordinary selection and
                // is scrolled to the top.
                this.IgnoreSelectionItem.Selected = false;
                // Clearing the ignored row first raises a deselect event, which this handler
                // skips. Selecting the swap row then re-enters this handler and is reported as an
                // ordinary selection.
                this.SwapSelectionItem.Selected = true;
                this.interfaceList.TopItem = this.SwapSelectionItem;
                // Both are cleared so the redirect happens only once.
                this.IgnoreSelectionItem = null;
                this.SwapSelectionItem = null;
            }
        }

        /// <summary>
        /// The static event is unsubscribed only when disposing is true. The finalizer path skips
        /// it along with the components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                StxColours.SystemColoursChanged -= this.OnSystemColoursChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list is anchored on all four sides, so it grows with the control. The legend labels
        /// and icons are anchored to the bottom right and the message label to the bottom left. The
        /// list allows single selection only and wires the five handlers that feed the forwarding
        /// methods above.
        /// </summary>
        private void InitializeComponent()
        {
            this.interfaceList = new Taltezo.UI.WinForms.Controls.StxListView();
            this.Interface = new ColumnHeader();
            this.Type = new ColumnHeader();
            this.Direction = new ColumnHeader();
            this.Properties = new ColumnHeader();
            this.Description = new ColumnHeader();
            this.lblOk = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblDisabled = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblError = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.pictureDisabled = new PictureBox();
            this.pictureOk = new PictureBox();
            this.pictureError = new PictureBox();
            this.lblSpacer2 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblSpacer = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.pictureWarning = new PictureBox();
            this.lblWarning = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblSpacer3 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.stxLabel1 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblMessage = new Taltezo.UI.WinForms.Controls.StxLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDisabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // interfaceList
            // 
            this.interfaceList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.interfaceList.BorderStyle = BorderStyle.FixedSingle;
            this.interfaceList.CheckBoxes = true;
            this.interfaceList.Columns.AddRange(new ColumnHeader[] {
            this.Interface,
            this.Type,
            this.Direction,
            this.Properties,
            this.Description});
            this.interfaceList.FullRowSelect = true;
            this.interfaceList.GridLines = true;
            this.interfaceList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.interfaceList.HideSelection = false;
            this.interfaceList.Location = new Point(0, 0);
            this.interfaceList.MultiSelect = false;
            this.interfaceList.Name = "interfaceList";
            this.interfaceList.ShowGroups = false;
            this.interfaceList.ShowItemToolTips = true;
            this.interfaceList.Size = new Size(649, 175);
            this.interfaceList.TabIndex = 0;
            this.interfaceList.UseCompatibleStateImageBehavior = false;
            this.interfaceList.View = System.Windows.Forms.View.Details;
            this.interfaceList.ItemCheck += new ItemCheckEventHandler(this.interfaceList_ItemCheck);
            this.interfaceList.ItemChecked += new ItemCheckedEventHandler(this.interfaceList_ItemChecked);
            this.interfaceList.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.OnItemSelectionChanged);
            this.interfaceList.MouseDown += new MouseEventHandler(this.interfaceList_MouseDown);
            this.interfaceList.MouseUp += new MouseEventHandler(this.interfaceList_MouseUp);
            // 
            // Interface
            // 
            this.Interface.Text = "Interface";
            this.Interface.Width = 146;
            // 
            // Type
            // 
            this.Type.Text = "Type";
            // 
            // Direction
            // 
            this.Direction.Text = "Direction";
            this.Direction.Width = 65;
            // 
            // Properties
            // 
            this.Properties.Text = "I/O Properties";
            this.Properties.Width = 200;
            // 
            // Description
            // 
            this.Description.Text = "Description";
            this.Description.Width = 175;
            // 
            // lblOk
            // 
            this.lblOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblOk.AutoSize = true;
            this.lblOk.BackColor = Color.FromArgb(239, 239, 239);
            this.lblOk.FontColour = StxColourTypes.WindowText;
            this.lblOk.FontType = StxFontTypes.Normal;
            this.lblOk.ForeColor = Color.Black;
            this.lblOk.Location = new Point(460, 178);
            this.lblOk.Name = "lblOk";
            this.lblOk.Size = new Size(24, 15);
            this.lblOk.TabIndex = 1;
            this.lblOk.Text = "OK";
            this.lblOk.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDisabled
            // 
            this.lblDisabled.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblDisabled.AutoSize = true;
            this.lblDisabled.BackColor = Color.FromArgb(239, 239, 239);
            this.lblDisabled.FontColour = StxColourTypes.WindowText;
            this.lblDisabled.FontType = StxFontTypes.Normal;
            this.lblDisabled.ForeColor = Color.Black;
            this.lblDisabled.Location = new Point(375, 178);
            this.lblDisabled.Name = "lblDisabled";
            this.lblDisabled.Size = new Size(57, 15);
            this.lblDisabled.TabIndex = 1;
            this.lblDisabled.Text = "Disabled";
            this.lblDisabled.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblError
            // 
            this.lblError.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblError.AutoSize = true;
            this.lblError.BackColor = Color.FromArgb(239, 239, 239);
            this.lblError.FontColour = StxColourTypes.WindowText;
            this.lblError.FontType = StxFontTypes.Normal;
            this.lblError.ForeColor = Color.Black;
            this.lblError.Location = new Point(594, 178);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(34, 15);
            this.lblError.TabIndex = 3;
            this.lblError.Text = "Error";
            this.lblError.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureDisabled
            // 
            this.pictureDisabled.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.pictureDisabled.ImageLocation = "";
            this.pictureDisabled.Location = new Point(357, 177);
            this.pictureDisabled.Name = "pictureDisabled";
            this.pictureDisabled.Size = new Size(16, 16);
            this.pictureDisabled.TabIndex = 5;
            this.pictureDisabled.TabStop = false;
            // 
            // pictureOk
            // 
            this.pictureOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.pictureOk.Location = new Point(442, 177);
            this.pictureOk.Name = "pictureOk";
            this.pictureOk.Size = new Size(16, 16);
            this.pictureOk.TabIndex = 6;
            this.pictureOk.TabStop = false;
            // 
            // pictureError
            // 
            this.pictureError.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.pictureError.Location = new Point(576, 177);
            this.pictureError.Name = "pictureError";
            this.pictureError.Size = new Size(16, 16);
            this.pictureError.TabIndex = 7;
            this.pictureError.TabStop = false;
            // 
            // lblSpacer2
            // 
            this.lblSpacer2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblSpacer2.AutoSize = true;
            this.lblSpacer2.BackColor = Color.FromArgb(239, 239, 239);
            this.lblSpacer2.FontColour = StxColourTypes.WindowText;
            this.lblSpacer2.FontType = StxFontTypes.Normal;
            this.lblSpacer2.ForeColor = Color.Black;
            this.lblSpacer2.Location = new Point(483, 178);
            this.lblSpacer2.Name = "lblSpacer2";
            this.lblSpacer2.Size = new Size(10, 15);
            this.lblSpacer2.TabIndex = 10;
            this.lblSpacer2.Text = "|";
            this.lblSpacer2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSpacer
            // 
            this.lblSpacer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblSpacer.AutoSize = true;
            this.lblSpacer.BackColor = Color.FromArgb(239, 239, 239);
            this.lblSpacer.FontColour = StxColourTypes.WindowText;
            this.lblSpacer.FontType = StxFontTypes.Normal;
            this.lblSpacer.ForeColor = Color.Black;
            this.lblSpacer.Location = new Point(428, 178);
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.Size = new Size(10, 15);
            this.lblSpacer.TabIndex = 11;
            this.lblSpacer.Text = "|";
            this.lblSpacer.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureWarning
            // 
            this.pictureWarning.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.pictureWarning.ImageLocation = "";
            this.pictureWarning.Location = new Point(497, 177);
            this.pictureWarning.Name = "pictureWarning";
            this.pictureWarning.Size = new Size(16, 16);
            this.pictureWarning.TabIndex = 12;
            this.pictureWarning.TabStop = false;
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblWarning.AutoSize = true;
            this.lblWarning.BackColor = Color.FromArgb(239, 239, 239);
            this.lblWarning.FontColour = StxColourTypes.WindowText;
            this.lblWarning.FontType = StxFontTypes.Normal;
            this.lblWarning.ForeColor = Color.Black;
            this.lblWarning.Location = new Point(515, 178);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new Size(53, 15);
            this.lblWarning.TabIndex = 13;
            this.lblWarning.Text = "Warning";
            this.lblWarning.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblSpacer3
            // 
            this.lblSpacer3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblSpacer3.AutoSize = true;
            this.lblSpacer3.BackColor = Color.FromArgb(239, 239, 239);
            this.lblSpacer3.FontColour = StxColourTypes.WindowText;
            this.lblSpacer3.FontType = StxFontTypes.Normal;
            this.lblSpacer3.ForeColor = Color.Black;
            this.lblSpacer3.Location = new Point(562, 178);
            this.lblSpacer3.Name = "lblSpacer3";
            this.lblSpacer3.Size = new Size(10, 15);
            this.lblSpacer3.TabIndex = 14;
            this.lblSpacer3.Text = "|";
            this.lblSpacer3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // stxLabel1
            // 
            this.stxLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.stxLabel1.AutoSize = true;
            this.stxLabel1.BackColor = Color.FromArgb(239, 239, 239);
            this.stxLabel1.FontColour = StxColourTypes.WindowText;
            this.stxLabel1.FontType = StxFontTypes.Normal;
            this.stxLabel1.ForeColor = Color.Black;
            this.stxLabel1.Location = new Point(562, 178);
            this.stxLabel1.Name = "stxLabel1";
            this.stxLabel1.Size = new Size(10, 15);
            this.stxLabel1.TabIndex = 10;
            this.stxLabel1.Text = "|";
            this.stxLabel1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = Color.FromArgb(239, 239, 239);
            this.lblMessage.FontColour = StxColourTypes.WindowTextWarning;
            this.lblMessage.FontType = StxFontTypes.Normal;
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(4, 177);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(64, 15);
            this.lblMessage.TabIndex = 15;
            this.lblMessage.Text = "[Message]";
            this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CommunicationConfigurationGrid
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblSpacer3);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblDisabled);
            this.Controls.Add(this.lblOk);
            this.Controls.Add(this.pictureWarning);
            this.Controls.Add(this.lblSpacer);
            this.Controls.Add(this.stxLabel1);
            this.Controls.Add(this.lblSpacer2);
            this.Controls.Add(this.pictureError);
            this.Controls.Add(this.pictureOk);
            this.Controls.Add(this.pictureDisabled);
            this.Controls.Add(this.interfaceList);
            this.Name = "CommunicationConfigurationGrid";
            this.Size = new Size(649, 195);
            ((System.ComponentModel.ISupportInitialize)(this.pictureDisabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Created with false by OnItemSelectionChanged and with true by the repeat-click path in
    /// interfaceList_MouseDown.
    /// </summary>
    public class InterfaceSelectedEventArgs : EventArgs
    {
        public InterfaceSelectedEventArgs(bool alreadySelected)
        {
            AlreadySelected = alreadySelected;
        }

        /// <summary>
        /// True only when the already selected row was clicked again.
        /// </summary>
        public bool AlreadySelected { get; }
    }

    /// <summary>
    /// Carries one value of any type, set in the constructor and read-only afterwards.
    /// </summary>
    public class ObjectInstanceEventArgs<T> : EventArgs
    {
        public ObjectInstanceEventArgs(T item)
        {
            Item = item;
        }

        public T Item { get; }
    }

}
