using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    partial class VesselDescriptionView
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

        private void InitializeComponent()
        {
            this.grpVessel = new Taltezo.UI.WinForms.Controls.StxGroupBox();
            this.lblName = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.txtName = new Taltezo.UI.WinForms.Controls.StxTextBox();
            this.lblOwner = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.txtOwner = new Taltezo.UI.WinForms.Controls.StxTextBox();
            this.lblCountry = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.txtCountry = new Taltezo.UI.WinForms.Controls.StxTextBox();
            this.lblMmsi = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.txtMmsi = new Taltezo.UI.WinForms.Controls.StxTextBox();
            this.lblImo = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.txtImo = new Taltezo.UI.WinForms.Controls.StxTextBox();
            this.lblMetarLocationCode = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.txtMetarLocationCode = new Taltezo.UI.WinForms.Controls.StxTextBox();
            this.lblDescription = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.txtDescription = new Taltezo.UI.WinForms.Controls.StxTextBox();
            this.grpVessel.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpVessel
            // 
            this.grpVessel.Controls.Add(this.lblName);
            this.grpVessel.Controls.Add(this.txtName);
            this.grpVessel.Controls.Add(this.lblOwner);
            this.grpVessel.Controls.Add(this.txtOwner);
            this.grpVessel.Controls.Add(this.lblCountry);
            this.grpVessel.Controls.Add(this.txtCountry);
            this.grpVessel.Controls.Add(this.lblMmsi);
            this.grpVessel.Controls.Add(this.txtMmsi);
            this.grpVessel.Controls.Add(this.lblImo);
            this.grpVessel.Controls.Add(this.txtImo);
            this.grpVessel.Controls.Add(this.lblMetarLocationCode);
            this.grpVessel.Controls.Add(this.txtMetarLocationCode);
            this.grpVessel.Controls.Add(this.lblDescription);
            this.grpVessel.Controls.Add(this.txtDescription);
            this.grpVessel.FontType = StxFontTypes.Normal;
            this.grpVessel.Location = new System.Drawing.Point(3, 3);
            this.grpVessel.Name = "grpVessel";
            this.grpVessel.Size = new System.Drawing.Size(420, 290);
            this.grpVessel.TabIndex = 0;
            this.grpVessel.TabStop = false;
            this.grpVessel.Text = "Vessel description";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.FontColour = StxColourTypes.Black;
            this.lblName.FontType = StxFontTypes.Normal;
            this.lblName.Location = new System.Drawing.Point(15, 29);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(120, 15);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Vessel name";
            // 
            // txtName
            // 
            this.txtName.BackgroundColour = StxColourTypes.White;
            this.txtName.FontType = StxFontTypes.Normal;
            this.txtName.Location = new System.Drawing.Point(150, 25);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(250, 21);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.OnFieldTextChanged);
            // 
            // lblOwner
            // 
            this.lblOwner.AutoSize = true;
            this.lblOwner.FontColour = StxColourTypes.Black;
            this.lblOwner.FontType = StxFontTypes.Normal;
            this.lblOwner.Location = new System.Drawing.Point(15, 57);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(120, 15);
            this.lblOwner.TabIndex = 1;
            this.lblOwner.Text = "Owner";
            // 
            // txtOwner
            // 
            this.txtOwner.BackgroundColour = StxColourTypes.White;
            this.txtOwner.FontType = StxFontTypes.Normal;
            this.txtOwner.Location = new System.Drawing.Point(150, 53);
            this.txtOwner.Name = "txtOwner";
            this.txtOwner.Size = new System.Drawing.Size(250, 21);
            this.txtOwner.TabIndex = 1;
            this.txtOwner.TextChanged += new System.EventHandler(this.OnFieldTextChanged);
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.FontColour = StxColourTypes.Black;
            this.lblCountry.FontType = StxFontTypes.Normal;
            this.lblCountry.Location = new System.Drawing.Point(15, 85);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(120, 15);
            this.lblCountry.TabIndex = 2;
            this.lblCountry.Text = "Country of origin";
            // 
            // txtCountry
            // 
            this.txtCountry.BackgroundColour = StxColourTypes.White;
            this.txtCountry.FontType = StxFontTypes.Normal;
            this.txtCountry.Location = new System.Drawing.Point(150, 81);
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.Size = new System.Drawing.Size(250, 21);
            this.txtCountry.TabIndex = 2;
            this.txtCountry.TextChanged += new System.EventHandler(this.OnFieldTextChanged);
            // 
            // lblMmsi
            // 
            this.lblMmsi.AutoSize = true;
            this.lblMmsi.FontColour = StxColourTypes.Black;
            this.lblMmsi.FontType = StxFontTypes.Normal;
            this.lblMmsi.Location = new System.Drawing.Point(15, 113);
            this.lblMmsi.Name = "lblMmsi";
            this.lblMmsi.Size = new System.Drawing.Size(120, 15);
            this.lblMmsi.TabIndex = 3;
            this.lblMmsi.Text = "MMSI";
            // 
            // txtMmsi
            // 
            this.txtMmsi.BackgroundColour = StxColourTypes.White;
            this.txtMmsi.FontType = StxFontTypes.Normal;
            this.txtMmsi.Location = new System.Drawing.Point(150, 109);
            this.txtMmsi.Name = "txtMmsi";
            this.txtMmsi.Size = new System.Drawing.Size(250, 21);
            this.txtMmsi.TabIndex = 3;
            this.txtMmsi.TextChanged += new System.EventHandler(this.OnFieldTextChanged);
            // 
            // lblImo
            // 
            this.lblImo.AutoSize = true;
            this.lblImo.FontColour = StxColourTypes.Black;
            this.lblImo.FontType = StxFontTypes.Normal;
            this.lblImo.Location = new System.Drawing.Point(15, 141);
            this.lblImo.Name = "lblImo";
            this.lblImo.Size = new System.Drawing.Size(120, 15);
            this.lblImo.TabIndex = 4;
            this.lblImo.Text = "IMO number";
            // 
            // txtImo
            // 
            this.txtImo.BackgroundColour = StxColourTypes.White;
            this.txtImo.FontType = StxFontTypes.Normal;
            this.txtImo.Location = new System.Drawing.Point(150, 137);
            this.txtImo.Name = "txtImo";
            this.txtImo.Size = new System.Drawing.Size(250, 21);
            this.txtImo.TabIndex = 4;
            this.txtImo.TextChanged += new System.EventHandler(this.OnFieldTextChanged);
            // 
            // lblMetarLocationCode
            // 
            this.lblMetarLocationCode.AutoSize = true;
            this.lblMetarLocationCode.FontColour = StxColourTypes.Black;
            this.lblMetarLocationCode.FontType = StxFontTypes.Normal;
            this.lblMetarLocationCode.Location = new System.Drawing.Point(15, 169);
            this.lblMetarLocationCode.Name = "lblMetarLocationCode";
            this.lblMetarLocationCode.Size = new System.Drawing.Size(120, 15);
            this.lblMetarLocationCode.TabIndex = 5;
            this.lblMetarLocationCode.Text = "METAR location code";
            // 
            // txtMetarLocationCode
            // 
            this.txtMetarLocationCode.BackgroundColour = StxColourTypes.White;
            this.txtMetarLocationCode.FontType = StxFontTypes.Normal;
            this.txtMetarLocationCode.Location = new System.Drawing.Point(150, 165);
            this.txtMetarLocationCode.Name = "txtMetarLocationCode";
            this.txtMetarLocationCode.Size = new System.Drawing.Size(250, 21);
            this.txtMetarLocationCode.TabIndex = 5;
            this.txtMetarLocationCode.TextChanged += new System.EventHandler(this.OnFieldTextChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.FontColour = StxColourTypes.Black;
            this.lblDescription.FontType = StxFontTypes.Normal;
            this.lblDescription.Location = new System.Drawing.Point(15, 197);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(120, 15);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.BackgroundColour = StxColourTypes.White;
            this.txtDescription.FontType = StxFontTypes.Normal;
            this.txtDescription.Location = new System.Drawing.Point(150, 193);
            this.txtDescription.Multiline = true;
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(250, 80);
            this.txtDescription.TabIndex = 6;
            this.txtDescription.TextChanged += new System.EventHandler(this.OnFieldTextChanged);
            // 
            // VesselDescriptionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpVessel);
            this.Name = "VesselDescriptionView";
            this.Size = new System.Drawing.Size(624, 300);
            this.grpVessel.ResumeLayout(false);
            this.grpVessel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Taltezo.UI.WinForms.Controls.StxGroupBox grpVessel;
        private Taltezo.UI.WinForms.Controls.StxLabel lblName;
        private Taltezo.UI.WinForms.Controls.StxTextBox txtName;
        private Taltezo.UI.WinForms.Controls.StxLabel lblOwner;
        private Taltezo.UI.WinForms.Controls.StxTextBox txtOwner;
        private Taltezo.UI.WinForms.Controls.StxLabel lblCountry;
        private Taltezo.UI.WinForms.Controls.StxTextBox txtCountry;
        private Taltezo.UI.WinForms.Controls.StxLabel lblMmsi;
        private Taltezo.UI.WinForms.Controls.StxTextBox txtMmsi;
        private Taltezo.UI.WinForms.Controls.StxLabel lblImo;
        private Taltezo.UI.WinForms.Controls.StxTextBox txtImo;
        private Taltezo.UI.WinForms.Controls.StxLabel lblMetarLocationCode;
        private Taltezo.UI.WinForms.Controls.StxTextBox txtMetarLocationCode;
        private Taltezo.UI.WinForms.Controls.StxLabel lblDescription;
        private Taltezo.UI.WinForms.Controls.StxTextBox txtDescription;
    }
}
