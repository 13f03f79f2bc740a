using Taltezo.Apps.MRC.Configuration.Windowed.View.Common;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls;
using Taltezo.UI.WinForms.Controls;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    partial class CommunicationView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.communicationGrid = new CommunicationConfigurationGrid();
            this.configurationDetails = new ConfigurationDetails();
            this.grpSerial = new StxGroupBox();
            this.lblBaudRate = new StxLabel();
            this.cmbBaudRate = new StxComboBox();
            this.lblParity = new StxLabel();
            this.cmbParity = new StxComboBox();
            this.lblDataBits = new StxLabel();
            this.cmbDataBits = new StxComboBox();
            this.lblStopBits = new StxLabel();
            this.cmbStopBits = new StxComboBox();
            this.lblProtocol = new StxLabel();
            this.cmbProtocol = new StxComboBox();
            this.lblInterval = new StxLabel();
            this.txtInterval = new StxTextBox();
            this.lblLocation = new StxLabel();
            this.cmbLocation = new StxComboBox();
            this.lblTalker = new StxLabel();
            this.txtTalker = new StxTextBox();
            this.lblVariables = new StxLabel();
            this.lstVariables = new CollapsableCheckList();
            this.grpAnalog = new StxGroupBox();
            this.lblOption = new StxLabel();
            this.cmbOption = new StxComboBox();
            this.lblSource = new StxLabel();
            this.cmbSource = new StxComboBox();
            this.lblGain = new StxLabel();
            this.txtGain = new StxTextBox();
            this.lblOffset = new StxLabel();
            this.txtOffset = new StxTextBox();
            this.grpReplica = new StxGroupBox();
            this.lblReplicates = new StxLabel();
            this.cmbReplicates = new StxComboBox();
            this.grpSerial.SuspendLayout();
            this.grpAnalog.SuspendLayout();
            this.grpReplica.SuspendLayout();
            this.SuspendLayout();
            // 
            // communicationGrid
            // 
            this.communicationGrid.Location = new System.Drawing.Point(3, 3);
            this.communicationGrid.Name = "communicationGrid";
            this.communicationGrid.Size = new System.Drawing.Size(649, 260);
            this.communicationGrid.TabIndex = 0;
            this.communicationGrid.InterfaceSelected += new System.EventHandler<InterfaceSelectedEventArgs>(this.OnInterfaceSelected);
            this.communicationGrid.ItemChecked += new System.EventHandler<System.Windows.Forms.ItemCheckedEventArgs>(this.OnItemChecked);
            // 
            // configurationDetails
            // 
            this.configurationDetails.Location = new System.Drawing.Point(3, 269);
            this.configurationDetails.Name = "configurationDetails";
            this.configurationDetails.Size = new System.Drawing.Size(649, 114);
            this.configurationDetails.TabIndex = 1;
            this.configurationDetails.ConfigurationChanged += new System.EventHandler(this.OnSerialSettingChanged);
            // 
            // grpSerial
            // 
            this.grpSerial.Controls.Add(this.lblBaudRate);
            this.grpSerial.Controls.Add(this.cmbBaudRate);
            this.grpSerial.Controls.Add(this.lblParity);
            this.grpSerial.Controls.Add(this.cmbParity);
            this.grpSerial.Controls.Add(this.lblDataBits);
            this.grpSerial.Controls.Add(this.cmbDataBits);
            this.grpSerial.Controls.Add(this.lblStopBits);
            this.grpSerial.Controls.Add(this.cmbStopBits);
            this.grpSerial.Controls.Add(this.lblProtocol);
            this.grpSerial.Controls.Add(this.cmbProtocol);
            this.grpSerial.Controls.Add(this.lblInterval);
            this.grpSerial.Controls.Add(this.txtInterval);
            this.grpSerial.Controls.Add(this.lblLocation);
            this.grpSerial.Controls.Add(this.cmbLocation);
            this.grpSerial.Controls.Add(this.lblTalker);
            this.grpSerial.Controls.Add(this.txtTalker);
            this.grpSerial.Controls.Add(this.lblVariables);
            this.grpSerial.Controls.Add(this.lstVariables);
            this.grpSerial.FontType = StxFontTypes.Normal;
            this.grpSerial.Location = new System.Drawing.Point(3, 350);
            this.grpSerial.Name = "grpSerial";
            this.grpSerial.Size = new System.Drawing.Size(600, 175);
            this.grpSerial.TabIndex = 2;
            this.grpSerial.TabStop = false;
            this.grpSerial.Text = "Serial port";
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.FontColour = StxColourTypes.Black;
            this.lblBaudRate.FontType = StxFontTypes.Normal;
            this.lblBaudRate.Location = new System.Drawing.Point(15, 20);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(60, 15);
            this.lblBaudRate.Text = "Baud rate";
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.Location = new System.Drawing.Point(15, 40);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new System.Drawing.Size(120, 23);
            this.cmbBaudRate.TabIndex = 0;
            this.cmbBaudRate.SelectedIndexChanged += new System.EventHandler(this.OnSerialSettingChanged);
            // 
            // lblParity
            // 
            this.lblParity.AutoSize = true;
            this.lblParity.FontColour = StxColourTypes.Black;
            this.lblParity.FontType = StxFontTypes.Normal;
            this.lblParity.Location = new System.Drawing.Point(155, 20);
            this.lblParity.Name = "lblParity";
            this.lblParity.Size = new System.Drawing.Size(60, 15);
            this.lblParity.Text = "Parity";
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParity.Location = new System.Drawing.Point(155, 40);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new System.Drawing.Size(120, 23);
            this.cmbParity.TabIndex = 1;
            this.cmbParity.SelectedIndexChanged += new System.EventHandler(this.OnSerialSettingChanged);
            // 
            // lblDataBits
            // 
            this.lblDataBits.AutoSize = true;
            this.lblDataBits.FontColour = StxColourTypes.Black;
            this.lblDataBits.FontType = StxFontTypes.Normal;
            this.lblDataBits.Location = new System.Drawing.Point(295, 20);
            this.lblDataBits.Name = "lblDataBits";
            this.lblDataBits.Size = new System.Drawing.Size(60, 15);
            this.lblDataBits.Text = "Data bits";
            // 
            // cmbDataBits
            // 
            this.cmbDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataBits.Location = new System.Drawing.Point(295, 40);
            this.cmbDataBits.Name = "cmbDataBits";
            this.cmbDataBits.Size = new System.Drawing.Size(120, 23);
            this.cmbDataBits.TabIndex = 2;
            this.cmbDataBits.SelectedIndexChanged += new System.EventHandler(this.OnSerialSettingChanged);
            // 
            // lblStopBits
            // 
            this.lblStopBits.AutoSize = true;
            this.lblStopBits.FontColour = StxColourTypes.Black;
            this.lblStopBits.FontType = StxFontTypes.Normal;
            this.lblStopBits.Location = new System.Drawing.Point(435, 20);
            this.lblStopBits.Name = "lblStopBits";
            this.lblStopBits.Size = new System.Drawing.Size(60, 15);
            this.lblStopBits.Text = "Stop bits";
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopBits.Location = new System.Drawing.Point(435, 40);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new System.Drawing.Size(120, 23);
            this.cmbStopBits.TabIndex = 3;
            this.cmbStopBits.SelectedIndexChanged += new System.EventHandler(this.OnSerialSettingChanged);
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.FontColour = StxColourTypes.Black;
            this.lblProtocol.FontType = StxFontTypes.Normal;
            this.lblProtocol.Location = new System.Drawing.Point(15, 70);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(60, 15);
            this.lblProtocol.Text = "Protocol";
            // 
            // cmbProtocol
            // 
            this.cmbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProtocol.Location = new System.Drawing.Point(15, 90);
            this.cmbProtocol.Name = "cmbProtocol";
            this.cmbProtocol.Size = new System.Drawing.Size(120, 23);
            this.cmbProtocol.TabIndex = 4;
            this.cmbProtocol.SelectedIndexChanged += new System.EventHandler(this.OnSerialSettingChanged);
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.FontColour = StxColourTypes.Black;
            this.lblInterval.FontType = StxFontTypes.Normal;
            this.lblInterval.Location = new System.Drawing.Point(155, 70);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(60, 15);
            this.lblInterval.Text = "Interval";
            // 
            // txtInterval
            // 
            this.txtInterval.Location = new System.Drawing.Point(155, 90);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Size = new System.Drawing.Size(120, 21);
            this.txtInterval.TabIndex = 5;
            this.txtInterval.TextChanged += new System.EventHandler(this.OnSerialSettingChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.FontColour = StxColourTypes.Black;
            this.lblLocation.FontType = StxFontTypes.Normal;
            this.lblLocation.Location = new System.Drawing.Point(295, 70);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(60, 15);
            this.lblLocation.Text = "Measurement point";
            // 
            // cmbLocation
            // 
            this.cmbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLocation.Location = new System.Drawing.Point(295, 90);
            this.cmbLocation.Name = "cmbLocation";
            this.cmbLocation.Size = new System.Drawing.Size(120, 23);
            this.cmbLocation.TabIndex = 6;
            this.cmbLocation.SelectedIndexChanged += new System.EventHandler(this.OnSerialSettingChanged);
            // 
            // lblTalker
            // 
            this.lblTalker.AutoSize = true;
            this.lblTalker.FontColour = StxColourTypes.Black;
            this.lblTalker.FontType = StxFontTypes.Normal;
            this.lblTalker.Location = new System.Drawing.Point(435, 70);
            this.lblTalker.Name = "lblTalker";
            this.lblTalker.Size = new System.Drawing.Size(60, 15);
            this.lblTalker.Text = "Talker/token";
            // 
            // txtTalker
            // 
            this.txtTalker.Location = new System.Drawing.Point(435, 90);
            this.txtTalker.Name = "txtTalker";
            this.txtTalker.Size = new System.Drawing.Size(120, 21);
            this.txtTalker.TabIndex = 7;
            this.txtTalker.TextChanged += new System.EventHandler(this.OnSerialSettingChanged);
            // 
            // lblVariables
            // 
            this.lblVariables.AutoSize = true;
            this.lblVariables.FontColour = StxColourTypes.Black;
            this.lblVariables.FontType = StxFontTypes.Normal;
            this.lblVariables.Location = new System.Drawing.Point(15, 120);
            this.lblVariables.Name = "lblVariables";
            this.lblVariables.Size = new System.Drawing.Size(60, 15);
            this.lblVariables.Text = "Variables";
            // 
            // lstVariables
            // 
            this.lstVariables.Location = new System.Drawing.Point(15, 140);
            this.lstVariables.Name = "lstVariables";
            this.lstVariables.Size = new System.Drawing.Size(540, 23);
            this.lstVariables.TabIndex = 8;
            this.lstVariables.AddedToSelection += new System.EventHandler<SelectionChangedEventArgs>(this.OnSerialSettingChanged);
            this.lstVariables.RemovedFromSelection += new System.EventHandler<SelectionChangedEventArgs>(this.OnSerialSettingChanged);
            // 
            // grpAnalog
            // 
            this.grpAnalog.Controls.Add(this.lblOption);
            this.grpAnalog.Controls.Add(this.cmbOption);
            this.grpAnalog.Controls.Add(this.lblSource);
            this.grpAnalog.Controls.Add(this.cmbSource);
            this.grpAnalog.Controls.Add(this.lblGain);
            this.grpAnalog.Controls.Add(this.txtGain);
            this.grpAnalog.Controls.Add(this.lblOffset);
            this.grpAnalog.Controls.Add(this.txtOffset);
            this.grpAnalog.FontType = StxFontTypes.Normal;
            this.grpAnalog.Location = new System.Drawing.Point(3, 350);
            this.grpAnalog.Name = "grpAnalog";
            this.grpAnalog.Size = new System.Drawing.Size(600, 75);
            this.grpAnalog.TabIndex = 3;
            this.grpAnalog.TabStop = false;
            this.grpAnalog.Text = "Analog port";
            // 
            // lblOption
            // 
            this.lblOption.AutoSize = true;
            this.lblOption.FontColour = StxColourTypes.Black;
            this.lblOption.FontType = StxFontTypes.Normal;
            this.lblOption.Location = new System.Drawing.Point(15, 20);
            this.lblOption.Name = "lblOption";
            this.lblOption.Size = new System.Drawing.Size(60, 15);
            this.lblOption.Text = "Option";
            // 
            // cmbOption
            // 
            this.cmbOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOption.Location = new System.Drawing.Point(15, 40);
            this.cmbOption.Name = "cmbOption";
            this.cmbOption.Size = new System.Drawing.Size(120, 23);
            this.cmbOption.TabIndex = 0;
            this.cmbOption.SelectedIndexChanged += new System.EventHandler(this.OnAnalogSettingChanged);
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.FontColour = StxColourTypes.Black;
            this.lblSource.FontType = StxFontTypes.Normal;
            this.lblSource.Location = new System.Drawing.Point(155, 20);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(60, 15);
            this.lblSource.Text = "Source variable";
            // 
            // cmbSource
            // 
            this.cmbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSource.Location = new System.Drawing.Point(155, 40);
            this.cmbSource.Name = "cmbSource";
            this.cmbSource.Size = new System.Drawing.Size(120, 23);
            this.cmbSource.TabIndex = 1;
            this.cmbSource.SelectedIndexChanged += new System.EventHandler(this.OnAnalogSettingChanged);
            // 
            // lblGain
            // 
            this.lblGain.AutoSize = true;
            this.lblGain.FontColour = StxColourTypes.Black;
            this.lblGain.FontType = StxFontTypes.Normal;
            this.lblGain.Location = new System.Drawing.Point(295, 20);
            this.lblGain.Name = "lblGain";
            this.lblGain.Size = new System.Drawing.Size(60, 15);
            this.lblGain.Text = "Gain";
            // 
            // txtGain
            // 
            this.txtGain.Location = new System.Drawing.Point(295, 40);
            this.txtGain.Name = "txtGain";
            this.txtGain.Size = new System.Drawing.Size(120, 21);
            this.txtGain.TabIndex = 2;
            this.txtGain.TextChanged += new System.EventHandler(this.OnAnalogSettingChanged);
            // 
            // lblOffset
            // 
            this.lblOffset.AutoSize = true;
            this.lblOffset.FontColour = StxColourTypes.Black;
            this.lblOffset.FontType = StxFontTypes.Normal;
            this.lblOffset.Location = new System.Drawing.Point(435, 20);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(60, 15);
            this.lblOffset.Text = "Offset";
            // 
            // txtOffset
            // 
            this.txtOffset.Location = new System.Drawing.Point(435, 40);
            this.txtOffset.Name = "txtOffset";
            this.txtOffset.Size = new System.Drawing.Size(120, 21);
            this.txtOffset.TabIndex = 3;
            this.txtOffset.TextChanged += new System.EventHandler(this.OnAnalogSettingChanged);
            // 
            // grpReplica
            // 
            this.grpReplica.Controls.Add(this.lblReplicates);
            this.grpReplica.Controls.Add(this.cmbReplicates);
            this.grpReplica.FontType = StxFontTypes.Normal;
            this.grpReplica.Location = new System.Drawing.Point(3, 350);
            this.grpReplica.Name = "grpReplica";
            this.grpReplica.Size = new System.Drawing.Size(600, 75);
            this.grpReplica.TabIndex = 4;
            this.grpReplica.TabStop = false;
            this.grpReplica.Text = "Replica port";
            // 
            // lblReplicates
            // 
            this.lblReplicates.AutoSize = true;
            this.lblReplicates.FontColour = StxColourTypes.Black;
            this.lblReplicates.FontType = StxFontTypes.Normal;
            this.lblReplicates.Location = new System.Drawing.Point(15, 20);
            this.lblReplicates.Name = "lblReplicates";
            this.lblReplicates.Size = new System.Drawing.Size(60, 15);
            this.lblReplicates.Text = "Replicates";
            // 
            // cmbReplicates
            // 
            this.cmbReplicates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReplicates.Location = new System.Drawing.Point(15, 40);
            this.cmbReplicates.Name = "cmbReplicates";
            this.cmbReplicates.Size = new System.Drawing.Size(120, 23);
            this.cmbReplicates.TabIndex = 0;
            this.cmbReplicates.SelectedIndexChanged += new System.EventHandler(this.OnReplicaSettingChanged);
            // 
            // CommunicationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.communicationGrid);
            this.Controls.Add(this.configurationDetails);
            this.Controls.Add(this.grpSerial);
            this.Controls.Add(this.grpAnalog);
            this.Controls.Add(this.grpReplica);
            this.Name = "CommunicationView";
            this.Size = new System.Drawing.Size(660, 530);
            this.grpSerial.ResumeLayout(false);
            this.grpSerial.PerformLayout();
            this.grpAnalog.ResumeLayout(false);
            this.grpAnalog.PerformLayout();
            this.grpReplica.ResumeLayout(false);
            this.grpReplica.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private CommunicationConfigurationGrid communicationGrid;
        private ConfigurationDetails configurationDetails;
        private StxGroupBox grpSerial;
        private StxLabel lblBaudRate;
        private StxComboBox cmbBaudRate;
        private StxLabel lblParity;
        private StxComboBox cmbParity;
        private StxLabel lblDataBits;
        private StxComboBox cmbDataBits;
        private StxLabel lblStopBits;
        private StxComboBox cmbStopBits;
        private StxLabel lblProtocol;
        private StxComboBox cmbProtocol;
        private StxLabel lblInterval;
        private StxTextBox txtInterval;
        private StxLabel lblLocation;
        private StxComboBox cmbLocation;
        private StxLabel lblTalker;
        private StxTextBox txtTalker;
        private StxLabel lblVariables;
        private CollapsableCheckList lstVariables;
        private StxGroupBox grpAnalog;
        private StxLabel lblOption;
        private StxComboBox cmbOption;
        private StxLabel lblSource;
        private StxComboBox cmbSource;
        private StxLabel lblGain;
        private StxTextBox txtGain;
        private StxLabel lblOffset;
        private StxTextBox txtOffset;
        private StxGroupBox grpReplica;
        private StxLabel lblReplicates;
        private StxComboBox cmbReplicates;
    }
}
