/*
 * A WinForms user control for editing an interface's type, description, cable ID and interface
 * text, all laid out inside an expandable group box. Type, description and cable ID each live in a
 * DirtyValue. Raising its InitialValueChanged writes the value into the matching control with
 * events suspended, while user edits set its Value. Every ValueChanged is forwarded as
 * ConfigurationChanged. The interface text has no DirtyValue and reports typing straight as
 * ConfigurationChanged. A type selection also raises InterfaceTypeChanged before Type.Value is
 * set, and SuspendEvents/ResumeEvents pairs around code-driven writes keep the change handlers
 * from treating those writes as user input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Taltezo.Infrastructure.Config;
using Taltezo.UI.WinForms.Controls;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Common
{
    public class ConfigurationDetails : CommunicationBaseControl
    {
        /// <summary>
        /// Each DirtyValue links a control both ways: InitialValueChanged copies the value into the
        /// control, and ValueChanged is forwarded through OnDataFieldChanged as
        /// ConfigurationChanged.
        /// </summary>
        private readonly DirtyValue<InterfaceType> _type;
        private readonly DirtyValue<string> _description;
        private readonly DirtyValue<string> _cableID;

        private IContainer components;
        private StxLabel lblDescription;
        private StxLabel lblType;
        private StxLabel lblInterface;
        /// <summary>
        /// Holds every child control; its collapse and expand events are passed on as
        /// ConfigurationDetailsCollapsed and ConfigurationDetailsExpanded.
        /// </summary>
        public StxExpandableGroupBox grpConfigurationDetails;
        private StxTextBox txtDescription;
        private StxComboBox cmbType;
        private StxTextBox txtInterface;
        private StxLabel lblInfoValue;
        private StxTextBox txtCableID;
        private StxLabel lblCableID;

        public ConfigurationDetails()
        {
            this._type = new DirtyValue<InterfaceType>();
            this._type.InitialValueChanged += this.OnTypeInitialValueChanged;
            this._type.ValueChanged += this.OnDataFieldChanged;
            this._description = new DirtyValue<string>();
            this._description.InitialValueChanged += this.OnDescriptionInitialValueChanged;
            this._description.ValueChanged += this.OnDataFieldChanged;
            this._cableID = new DirtyValue<string>();
            this._cableID.InitialValueChanged += this.OnCableIDInitialValueChanged;
            this._cableID.ValueChanged += this.OnDataFieldChanged;

            // The DirtyValue handlers above use these controls only when the events are later
            // raised, so wiring them before the controls exist is harmless.
            this.InitializeComponent();
            // Binding a data source selects an item and raises SelectedIndexChanged. Suspending
            // events keeps that from being taken as a user choice.
            this.SuspendEvents();

            // Each key becomes a combo item's value and its string the shown text, per ValueMember
            // "Key" and DisplayMember "Value"; Undefined is shown as "None".
            IDictionary<InterfaceType, string> dataSource = new Dictionary<InterfaceType, string>
            {
                {InterfaceType.Serial, "Serial"},
                {InterfaceType.Ethernet, "Ethernet"},
                {InterfaceType.Undefined, "None"}
            };
            this.cmbType.DisplayMember = "Value";
            this.cmbType.ValueMember = "Key";
            this.cmbType.DataSource = DataSourceFromObject(dataSource);
            this.ResumeEvents();

            // This overrides the designer's MiddleCenter, so a wrapped note starts at the top
            // left.
            this.lblInfoValue.TextAlign = ContentAlignment.TopLeft;
        }

        /// <summary>
        /// Plain pass-through to txtInterface, not tracked by a DirtyValue.
        /// </summary>
        public string Interface
        {
            get => this.txtInterface.Text;
            set
            {
                // A value set from code is not reported. Only typing raises ConfigurationChanged.
                SuspendEvents();
                this.txtInterface.Text = value;
                ResumeEvents();
            }
        }

        public bool EnableInterface
        {
            get => this.txtInterface.Enabled;
            set => this.txtInterface.Enabled = value;
        }

        /// <summary>
        /// Callers get the DirtyValue itself; after a user edit its Value holds the text with line
        /// breaks removed.
        /// </summary>
        public DirtyValue<string> Description => this._description;

        public string Info
        {
            get => this.lblInfoValue.Text;
            set
            {
                // Null or empty only hides the label. The earlier text stays, and the getter still
                // returns it.
                if (string.IsNullOrEmpty(value))
                {
                    this.lblInfoValue.Visible = false;
                    return;
                }

                this.lblInfoValue.Visible = true;
                this.lblInfoValue.Text = value;
            }
        }

        public DirtyValue<string> CableID => this._cableID;

        /// <summary>
        /// Only this control's Height changes; the group box is anchored Top, Left and Right, not
        /// Bottom, so it is not stretched to match.
        /// </summary>
        public bool ShowCableID
        {
            get => this.txtCableID.Visible;
            set
            {
                if (value)
                {
                    this.lblCableID.Visible = true;
                    this.txtCableID.Visible = true;
                    // Height ends at the last visible row: the bottom of the cable ID box (79 + 21
                    // = 100) plus its bottom margin.
                    this.Height = this.txtCableID.Bottom + this.txtCableID.Margin.Bottom;
                }
                else
                {
                    this.lblCableID.Visible = false;
                    this.txtCableID.Visible = false;
                    // Without the cable row, height ends below the type box (50 + 23 = 73) plus
                    // its bottom margin.
                    this.Height = this.cmbType.Bottom + this.cmbType.Margin.Bottom;
                }
            }
        }

        /// <summary>
        /// The label and the box are shown or hidden together, while the getter reads only the box.
        /// </summary>
        public bool ShowDescription
        {
            get => this.txtDescription.Visible;
            set => this.lblDescription.Visible = this.txtDescription.Visible = value;
        }

        /// <summary>
        /// Write-only; replaces the combo items. Because events are suspended, whatever item the
        /// rebinding selects is not copied into Type.Value.
        /// </summary>
        public IDictionary<InterfaceType, string> TypeSource
        {
            set
            {
                // Rebinding raises SelectedIndexChanged as well, so events are suspended here too.
                SuspendEvents();
                this.cmbType.DataSource = DataSourceFromObject(value);
                this.cmbType.DisplayMember = "Value";
                this.cmbType.ValueMember = "Key";
                ResumeEvents();
            }
        }

        public DirtyValue<InterfaceType> Type => this._type;

        public bool EnableType
        {
            get => this.cmbType.Enabled;
            set => this.cmbType.Enabled = value;
        }

        /// <summary>
        /// Runs on a selection in cmbType: it notifies InterfaceTypeChanged listeners first, then
        /// stores the type in the DirtyValue.
        /// </summary>
        private void OnTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.EventsSuspended)
            {
                return;
            }

            // ValueMember is "Key", so SelectedValue is the dictionary key, an InterfaceType.
            InterfaceType type = (InterfaceType)this.cmbType.SelectedValue;

            // Listeners get the new type before Type.Value is updated, so during
            // InterfaceTypeChanged Type.Value still holds the previous selection.
            if (this.InterfaceTypeChanged != null)
            {
                InterfaceTypeChangedEventArgs eventArgs = new InterfaceTypeChangedEventArgs(type);
                this.InterfaceTypeChanged(this, eventArgs);
            }

            // Setting Value goes through the DirtyValue, whose ValueChanged is forwarded as
            // ConfigurationChanged.
            this._type.Value = type;
            // Focus is put back on the combo once the listeners and the forwarded change have run.
            this.cmbType.Focus();
        }

        public event EventHandler<InterfaceTypeChangedEventArgs> InterfaceTypeChanged;

        public event EventHandler ConfigurationDetailsCollapsed;
        public event EventHandler ConfigurationDetailsExpanded;

        /// <summary>
        /// While events are suspended, a collapse is not passed on; the sender forwarded is the
        /// group box, not this control.
        /// </summary>
        private void grpConfigurationDetails_ControlCollapsed(object sender, EventArgs e)
        {
            if (this.EventsSuspended)
            {
                return;
            }

            this.ConfigurationDetailsCollapsed?.Invoke(sender, e);
        }

        /// <summary>
        /// Unlike the collapse handler, this one forwards without checking EventsSuspended, again
        /// with the group box as sender.
        /// </summary>
        private void grpConfigurationDetails_ControlExpanded(object sender, EventArgs e)
        {
            this.ConfigurationDetailsExpanded?.Invoke(sender, e);
        }

        /// <summary>
        /// Keeps the multi-line box to one line. For example, pressing Enter after "ab" gives "ab"
        /// plus Environment.NewLine, which is then cut back to "ab".
        /// </summary>
        private void OnDescriptionChanged(object sender, EventArgs e)
        {
            if (this.EventsSuspended)
            {
                return;
            }

            //the description field is multi line text box, but should remain single line
            if (this.txtDescription.Text.Contains(Environment.NewLine))
            {
                // Assigning Text raises TextChanged again, so this method runs again inside
                // itself. The nested call finds no line break and stores the text, then the outer
                // call stores the same text.
                this.txtDescription.Text = this.txtDescription.Text.Replace(Environment.NewLine, "");
                // Assigning Text puts the caret at the start. Moving it to the end lets typing carry
                // on after a line break is removed.
                this.txtDescription.SelectionStart = this.txtDescription.Text.Length;
            }

            // The stored description never contains a line break.
            this._description.Value = this.txtDescription.Text;
        }

        /// <summary>
        /// Every keystroke copies the text, at most 100 characters typed per MaxLength, into
        /// CableID.Value.
        /// </summary>
        private void OnCableIdChanged(object sender, EventArgs e)
        {
            if (this.EventsSuspended)
            {
                return;
            }

            this._cableID.Value = this.txtCableID.Text;
        }

        /// <summary>
        /// Any DirtyValue change is passed on as ConfigurationChanged, with the DirtyValue as the
        /// sender.
        /// </summary>
        private void OnDataFieldChanged(object sender, EventArgs e)
        {
            this.OnConfigurationChanged(sender, e);
        }

        private void OnCableIDInitialValueChanged(object sender, EventArgs eventArgs)
        {
            // Suspending keeps OnCableIdChanged from writing the loaded text back into
            // CableID.Value as if it were an edit.
            this.SuspendEvents();
            this.txtCableID.Text = this.CableID.Value;
            this.ResumeEvents();
        }

        private void OnDescriptionInitialValueChanged(object sender, EventArgs eventArgs)
        {
            // With events suspended, OnDescriptionChanged returns early, so a loaded description
            // keeps any line breaks it has until the user next edits it.
            this.SuspendEvents();
            this.txtDescription.Text = this.Description.Value;
            this.ResumeEvents();
        }

        /// <summary>
        /// Loading an initial value writes it into the control with events suspended. The load is
        /// therefore not reported as an edit or a type change.
        /// </summary>
        private void OnTypeInitialValueChanged(object sender, EventArgs eventArgs)
        {
            this.SuspendEvents();
            // SelectedValue is matched against the "Key" member, so the item whose key equals
            // Type.Value is selected.
            this.cmbType.SelectedValue = this.Type.Value;
            this.ResumeEvents();
        }

        /// <summary>
        /// Interface has no DirtyValue, so typing in it is reported directly as
        /// ConfigurationChanged.
        /// </summary>
        private void OnInterfaceChanged(object sender, EventArgs e)
        {
            // Ignores the writes made by the Interface setter, which suspends events around them.
            if (this.EventsSuspended)
            {
                return;
            }

            this.OnConfigurationChanged(sender, e);
        }

        /// <summary>
        /// Releases the designer container, if one is present, before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Labels sit at x=25, with inputs at x=87 for interface (y=19), type
        /// (y=50) and cable ID (y=79). Description (y=19) and the info label (y=64) share a right
        /// column at x=333. Tab order runs interface 0, type 1, description 3, cable ID 7.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpConfigurationDetails = new StxExpandableGroupBox();
            this.txtCableID = new StxTextBox();
            this.lblCableID = new StxLabel();
            this.lblInfoValue = new StxLabel();
            this.txtDescription = new StxTextBox();
            this.cmbType = new StxComboBox();
            this.txtInterface = new StxTextBox();
            this.lblDescription = new StxLabel();
            this.lblType = new StxLabel();
            this.lblInterface = new StxLabel();
            this.grpConfigurationDetails.SuspendLayout();
            this.SuspendLayout();
            //
            // grpConfigurationDetails
            //
            this.grpConfigurationDetails.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.grpConfigurationDetails.AnimateControl = false;
            this.grpConfigurationDetails.Controls.Add(this.txtCableID);
            this.grpConfigurationDetails.Controls.Add(this.lblCableID);
            this.grpConfigurationDetails.Controls.Add(this.lblInfoValue);
            this.grpConfigurationDetails.Controls.Add(this.txtDescription);
            this.grpConfigurationDetails.Controls.Add(this.cmbType);
            this.grpConfigurationDetails.Controls.Add(this.txtInterface);
            this.grpConfigurationDetails.Controls.Add(this.lblDescription);
            this.grpConfigurationDetails.Controls.Add(this.lblType);
            this.grpConfigurationDetails.Controls.Add(this.lblInterface);
            this.grpConfigurationDetails.Expanded = true;
            this.grpConfigurationDetails.ExpandedHeight = 100;
            this.grpConfigurationDetails.FontType = StxFontTypes.Regular;
            this.grpConfigurationDetails.Location = new Point(0, 0);
            this.grpConfigurationDetails.Name = "grpConfigurationDetails";
            this.grpConfigurationDetails.Size = new Size(600, 114);
            this.grpConfigurationDetails.TabIndex = 0;
            this.grpConfigurationDetails.TabStop = false;
            this.grpConfigurationDetails.Text = "Configuration details";
            this.grpConfigurationDetails.ControlCollapsed += this.grpConfigurationDetails_ControlCollapsed;
            this.grpConfigurationDetails.ControlExpanded += this.grpConfigurationDetails_ControlExpanded;
            //
            // txtCableID
            //
            this.txtCableID.BackColor = Color.White;
            this.txtCableID.Font = new Font("Arial", 9f);
            this.txtCableID.FontType = StxFontTypes.Regular;
            this.txtCableID.ForeColor = Color.Black;
            this.txtCableID.Location = new Point(87, 79);
            this.txtCableID.MaxLength = 100;
            this.txtCableID.Name = "txtCableID";
            this.txtCableID.Size = new Size(149, 21);
            this.txtCableID.TabIndex = 7;
            this.txtCableID.TextChanged += this.OnCableIdChanged;
            //
            // lblCableID
            //
            this.lblCableID.AutoSize = true;
            this.lblCableID.BackColor = Color.FromArgb(239, 239, 239);
            this.lblCableID.FontColour = StxColourTypes.Black;
            this.lblCableID.FontType = StxFontTypes.Regular;
            this.lblCableID.ForeColor = Color.Black;
            this.lblCableID.Location = new Point(25, 82);
            this.lblCableID.Name = "lblCableID";
            this.lblCableID.Size = new Size(55, 15);
            this.lblCableID.TabIndex = 6;
            this.lblCableID.Text = "Cable ID";
            this.lblCableID.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblInfoValue
            //
            this.lblInfoValue.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblInfoValue.BackColor = Color.FromArgb(239, 239, 239);
            this.lblInfoValue.FontColour = StxColourTypes.Black;
            this.lblInfoValue.FontType = StxFontTypes.Small;
            this.lblInfoValue.ForeColor = Color.Black;
            this.lblInfoValue.Location = new Point(333, 64);
            this.lblInfoValue.Name = "lblInfoValue";
            this.lblInfoValue.Size = new Size(261, 47);
            this.lblInfoValue.TabIndex = 5;
            this.lblInfoValue.Text = "[Placeholder]";
            this.lblInfoValue.TextAlign = ContentAlignment.MiddleCenter;
            this.lblInfoValue.WordWrap = true;
            //
            // txtDescription
            //
            this.txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDescription.BackColor = Color.White;
            this.txtDescription.Font = new Font("Arial", 9f);
            this.txtDescription.FontType = StxFontTypes.Regular;
            this.txtDescription.ForeColor = Color.Black;
            this.txtDescription.Location = new Point(333, 19);
            this.txtDescription.MaximumSize = new Size(274, 42);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(261, 42);
            this.txtDescription.TabIndex = 3;
            this.txtDescription.TextChanged += this.OnDescriptionChanged;
            //
            // cmbType
            //
            this.cmbType.BackColor = Color.White;
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Font = new Font("Arial", 9f);
            this.cmbType.ForeColor = Color.Black;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new Point(87, 50);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new Size(149, 23);
            this.cmbType.TabIndex = 1;
            this.cmbType.SelectedIndexChanged += this.OnTypeSelectedIndexChanged;
            //
            // txtInterface
            //
            this.txtInterface.BackColor = Color.White;
            this.txtInterface.Font = new Font("Arial", 9f);
            this.txtInterface.FontType = StxFontTypes.Regular;
            this.txtInterface.ForeColor = Color.Black;
            this.txtInterface.Location = new Point(87, 19);
            this.txtInterface.Name = "txtInterface";
            this.txtInterface.Size = new Size(149, 21);
            this.txtInterface.TabIndex = 0;
            this.txtInterface.TextChanged += this.OnInterfaceChanged;
            //
            // lblDescription
            //
            this.lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = Color.FromArgb(239, 239, 239);
            this.lblDescription.FontColour = StxColourTypes.Black;
            this.lblDescription.FontType = StxFontTypes.Regular;
            this.lblDescription.ForeColor = Color.Black;
            this.lblDescription.Location = new Point(257, 22);
            this.lblDescription.MaximumSize = new Size(70, 15);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(70, 15);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "Description";
            this.lblDescription.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblType
            //
            this.lblType.AutoSize = true;
            this.lblType.BackColor = Color.FromArgb(239, 239, 239);
            this.lblType.FontColour = StxColourTypes.Black;
            this.lblType.FontType = StxFontTypes.Regular;
            this.lblType.ForeColor = Color.Black;
            this.lblType.Location = new Point(25, 53);
            this.lblType.Name = "lblType";
            this.lblType.Size = new Size(32, 15);
            this.lblType.TabIndex = 2;
            this.lblType.Text = "Type";
            this.lblType.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblInterface
            //
            this.lblInterface.AutoSize = true;
            this.lblInterface.BackColor = Color.FromArgb(239, 239, 239);
            this.lblInterface.FontColour = StxColourTypes.Black;
            this.lblInterface.FontType = StxFontTypes.Regular;
            this.lblInterface.ForeColor = Color.Black;
            this.lblInterface.Location = new Point(25, 22);
            this.lblInterface.Name = "lblInterface";
            this.lblInterface.Size = new Size(54, 15);
            this.lblInterface.TabIndex = 0;
            this.lblInterface.Text = "Interface";
            this.lblInterface.TextAlign = ContentAlignment.MiddleCenter;
            //
            // ConfigurationDetails
            //
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpConfigurationDetails);
            this.Name = "ConfigurationDetails";
            this.Size = new Size(600, 114);
            this.grpConfigurationDetails.ResumeLayout(false);
            this.grpConfigurationDetails.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
