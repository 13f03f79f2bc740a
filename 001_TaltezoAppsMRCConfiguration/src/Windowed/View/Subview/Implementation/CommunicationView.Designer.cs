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
            this.txtProtocol = new StxTextBox();
            this.grpSerial.SuspendLayout();
            this.SuspendLayout();
            // 
            // communicationGrid
            // 
            this.communicationGrid.Location = new System.Drawing.Point(3, 3);
            this.communicationGrid.Name = "communicationGrid";
            this.communicationGrid.Size = new System.Drawing.Size(649, 260);
            this.communicationGrid.TabIndex = 0;
            this.communicationGrid.InterfaceSelected += new System.EventHandler<InterfaceSelectedEventArgs>(this.OnInterfaceSelected);
            // 
            // configurationDetails
            // 
            this.configurationDetails.Location = new System.Drawing.Point(3, 269);
            this.configurationDetails.Name = "configurationDetails";
            this.configurationDetails.Size = new System.Drawing.Size(649, 114);
            this.configurationDetails.TabIndex = 1;
            this.configurationDetails.ConfigurationChanged += new System.EventHandler(this.OnDetailsChanged);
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
            this.grpSerial.Controls.Add(this.txtProtocol);
            this.grpSerial.FontType = StxFontTypes.Normal;
            this.grpSerial.Location = new System.Drawing.Point(3, 389);
            this.grpSerial.Name = "grpSerial";
            this.grpSerial.Size = new System.Drawing.Size(600, 110);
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
            this.lblProtocol.Location = new System.Drawing.Point(15, 78);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(60, 15);
            this.lblProtocol.Text = "Protocol";
            // 
            // txtProtocol
            // 
            this.txtProtocol.Location = new System.Drawing.Point(155, 75);
            this.txtProtocol.Name = "txtProtocol";
            this.txtProtocol.ReadOnly = true;
            this.txtProtocol.Size = new System.Drawing.Size(120, 21);
            // 
            // CommunicationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.communicationGrid);
            this.Controls.Add(this.configurationDetails);
            this.Controls.Add(this.grpSerial);
            this.Name = "CommunicationView";
            this.Size = new System.Drawing.Size(660, 510);
            this.grpSerial.ResumeLayout(false);
            this.grpSerial.PerformLayout();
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
        private StxTextBox txtProtocol;
    }
}
