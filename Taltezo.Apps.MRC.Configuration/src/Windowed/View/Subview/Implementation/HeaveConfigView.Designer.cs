using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    partial class HeaveConfigView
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
            this.components = new System.ComponentModel.Container();
            this.heaveFilterBox = new Taltezo.UI.WinForms.Controls.StxGroupBox();
            this.heaveDamping = new Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox();
            this.heavePeriod = new Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox();
            this.lblDamping = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblPeriodUnit = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.stxLabel3 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblPeriod = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.heaveOption = new Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxAdvancedComboBox();
            this.stxGroupBox2 = new Taltezo.UI.WinForms.Controls.StxGroupBox();
            this.rollPitchDependent = new Taltezo.UI.WinForms.Controls.StxCheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.warningBox = new Taltezo.UI.WinForms.Controls.StxGroupBox();
            this.grpGeneralPurposeFilterWarning = new Taltezo.UI.WinForms.Controls.StxGroupBox();
            this.stxLabel2 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.stxLabel6 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.periodErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.dampingErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.stxLabel7 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.heaveFilterBox.SuspendLayout();
            this.stxGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.warningBox.SuspendLayout();
            this.grpGeneralPurposeFilterWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dampingErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // heaveFilterBox
            // 
            this.heaveFilterBox.Controls.Add(this.heaveDamping);
            this.heaveFilterBox.Controls.Add(this.heavePeriod);
            this.heaveFilterBox.Controls.Add(this.lblDamping);
            this.heaveFilterBox.Controls.Add(this.lblPeriodUnit);
            this.heaveFilterBox.Controls.Add(this.stxLabel3);
            this.heaveFilterBox.Controls.Add(this.lblPeriod);
            this.heaveFilterBox.Controls.Add(this.heaveOption);
            this.heaveFilterBox.FontType = StxFontTypes.Normal;
            this.heaveFilterBox.Location = new System.Drawing.Point(3, 3);
            this.heaveFilterBox.Name = "heaveFilterBox";
            this.heaveFilterBox.Size = new System.Drawing.Size(300, 113);
            this.heaveFilterBox.TabIndex = 0;
            this.heaveFilterBox.TabStop = false;
            this.heaveFilterBox.Text = "Heave filter";
            // 
            // heaveDamping
            // 
            this.heaveDamping.BackColor = System.Drawing.Color.White;
            this.heaveDamping.BackgroundColour = StxColourTypes.White;
            this.heaveDamping.EnterAsTab = true;
            this.heaveDamping.Font = new System.Drawing.Font("Arial", 9F);
            this.heaveDamping.FontType = StxFontTypes.Normal;
            this.heaveDamping.ForeColor = System.Drawing.Color.Black;
            this.heaveDamping.Location = new System.Drawing.Point(172, 75);
            this.heaveDamping.MaxLength = 10;
            this.heaveDamping.Name = "heaveDamping";
            this.heaveDamping.RegexPattern = "^[\\d\\.]$";
            this.heaveDamping.Size = new System.Drawing.Size(100, 21);
            this.heaveDamping.TabIndex = 2;
            this.heaveDamping.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.heaveDamping.TextChanged += new System.EventHandler(this.OnHeaveDampingChanged);
            this.heaveDamping.Validating += new System.ComponentModel.CancelEventHandler(this.OnHeaveDampingValidating);
            // 
            // heavePeriod
            // 
            this.heavePeriod.BackColor = System.Drawing.Color.White;
            this.heavePeriod.BackgroundColour = StxColourTypes.White;
            this.heavePeriod.EnterAsTab = true;
            this.heavePeriod.Font = new System.Drawing.Font("Arial", 9F);
            this.heavePeriod.FontType = StxFontTypes.Normal;
            this.heavePeriod.ForeColor = System.Drawing.Color.Black;
            this.heavePeriod.Location = new System.Drawing.Point(172, 48);
            this.heavePeriod.MaxLength = 10;
            this.heavePeriod.Name = "heavePeriod";
            this.heavePeriod.RegexPattern = "^[\\d\\.]$";
            this.heavePeriod.Size = new System.Drawing.Size(100, 21);
            this.heavePeriod.TabIndex = 1;
            this.heavePeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.heavePeriod.TextChanged += new System.EventHandler(this.OnHeavePeriodChanged);
            this.heavePeriod.Validating += new System.ComponentModel.CancelEventHandler(this.OnHeavePeriodValidating);
            // 
            // lblDamping
            // 
            this.lblDamping.AutoSize = true;
            this.lblDamping.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.lblDamping.FontColour = StxColourTypes.Black;
            this.lblDamping.FontType = StxFontTypes.Normal;
            this.lblDamping.ForeColor = System.Drawing.Color.Black;
            this.lblDamping.Location = new System.Drawing.Point(15, 80);
            this.lblDamping.Name = "lblDamping";
            this.lblDamping.Size = new System.Drawing.Size(58, 15);
            this.lblDamping.TabIndex = 1;
            this.lblDamping.Text = "Damping";
            this.lblDamping.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPeriodUnit
            // 
            this.lblPeriodUnit.AutoSize = true;
            this.lblPeriodUnit.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.lblPeriodUnit.FontColour = StxColourTypes.Black;
            this.lblPeriodUnit.FontType = StxFontTypes.Normal;
            this.lblPeriodUnit.ForeColor = System.Drawing.Color.Black;
            this.lblPeriodUnit.Location = new System.Drawing.Point(278, 52);
            this.lblPeriodUnit.Name = "lblPeriodUnit";
            this.lblPeriodUnit.Size = new System.Drawing.Size(14, 15);
            this.lblPeriodUnit.TabIndex = 1;
            this.lblPeriodUnit.Text = "s";
            this.lblPeriodUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // stxLabel3
            // 
            this.stxLabel3.AutoSize = true;
            this.stxLabel3.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel3.FontColour = StxColourTypes.Black;
            this.stxLabel3.FontType = StxFontTypes.Normal;
            this.stxLabel3.ForeColor = System.Drawing.Color.Black;
            this.stxLabel3.Location = new System.Drawing.Point(15, 27);
            this.stxLabel3.Name = "stxLabel3";
            this.stxLabel3.Size = new System.Drawing.Size(43, 15);
            this.stxLabel3.TabIndex = 1;
            this.stxLabel3.Text = "Option";
            this.stxLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPeriod
            // 
            this.lblPeriod.AutoSize = true;
            this.lblPeriod.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.lblPeriod.FontColour = StxColourTypes.Black;
            this.lblPeriod.FontType = StxFontTypes.Normal;
            this.lblPeriod.ForeColor = System.Drawing.Color.Black;
            this.lblPeriod.Location = new System.Drawing.Point(15, 52);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(43, 15);
            this.lblPeriod.TabIndex = 1;
            this.lblPeriod.Text = "Period";
            this.lblPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // heaveOption
            // 
            this.heaveOption.AdvancedItem = "Advanced";
            this.heaveOption.AdvancedToolTipText = "Format selected in advanced mode. Click to change";
            this.heaveOption.BackColor = System.Drawing.Color.White;
            this.heaveOption.DefaultIndex = 0;
            this.heaveOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.heaveOption.Font = new System.Drawing.Font("Arial", 9F);
            this.heaveOption.ForeColor = System.Drawing.Color.Black;
            this.heaveOption.FormattingEnabled = true;
            this.heaveOption.Items.AddRange(new object[] {
            "elements",
            "are defined",
            "in HeaveConfigModel"});
            this.heaveOption.Location = new System.Drawing.Point(95, 19);
            this.heaveOption.Name = "heaveOption";
            this.heaveOption.ShowAdvancedItemValue = false;
            this.heaveOption.Size = new System.Drawing.Size(177, 23);
            this.heaveOption.TabIndex = 0;
            this.heaveOption.SelectionChangeCommitted += new System.EventHandler(this.OnHeaveOptionSelectionChanged);
            // 
            // stxGroupBox2
            // 
            this.stxGroupBox2.Controls.Add(this.rollPitchDependent);
            this.stxGroupBox2.FontType = StxFontTypes.Normal;
            this.stxGroupBox2.Location = new System.Drawing.Point(309, 3);
            this.stxGroupBox2.Name = "stxGroupBox2";
            this.stxGroupBox2.Size = new System.Drawing.Size(167, 113);
            this.stxGroupBox2.TabIndex = 0;
            this.stxGroupBox2.TabStop = false;
            this.stxGroupBox2.Text = "Heave mean level";
            // 
            // rollPitchDependent
            // 
            this.rollPitchDependent.AutoSize = true;
            this.rollPitchDependent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rollPitchDependent.FontType = StxFontTypes.Normal;
            this.rollPitchDependent.Location = new System.Drawing.Point(15, 23);
            this.rollPitchDependent.Name = "rollPitchDependent";
            this.rollPitchDependent.Size = new System.Drawing.Size(136, 15);
            this.rollPitchDependent.TabIndex = 0;
            this.rollPitchDependent.Text = "Roll/Pitch dependent";
            this.rollPitchDependent.UseVisualStyleBackColor = true;
            this.rollPitchDependent.CheckedChanged += new System.EventHandler(this.OnRollPitchCheckChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Taltezo.Apps.MRC.Configuration.Properties.Resources.Warning;
            this.pictureBox1.Location = new System.Drawing.Point(18, 31);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(36, 34);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // warningBox
            // 
            this.warningBox.Controls.Add(this.stxLabel7);
            this.warningBox.Controls.Add(this.stxLabel6);
            this.warningBox.Controls.Add(this.pictureBox1);
            this.warningBox.FontType = StxFontTypes.Normal;
            this.warningBox.Location = new System.Drawing.Point(3, 122);
            this.warningBox.Name = "warningBox";
            this.warningBox.Size = new System.Drawing.Size(300, 133);
            this.warningBox.TabIndex = 1;
            this.warningBox.TabStop = false;
            this.warningBox.Text = "Warning";
            this.warningBox.Visible = false;
            // 
            // grpGeneralPurposeFilterWarning
            // 
            this.grpGeneralPurposeFilterWarning.Controls.Add(this.stxLabel2);
            this.grpGeneralPurposeFilterWarning.Controls.Add(this.pictureBox2);
            this.grpGeneralPurposeFilterWarning.FontType = StxFontTypes.Normal;
            this.grpGeneralPurposeFilterWarning.Location = new System.Drawing.Point(309, 122);
            this.grpGeneralPurposeFilterWarning.Name = "grpGeneralPurposeFilterWarning";
            this.grpGeneralPurposeFilterWarning.Size = new System.Drawing.Size(300, 85);
            this.grpGeneralPurposeFilterWarning.TabIndex = 2;
            this.grpGeneralPurposeFilterWarning.TabStop = false;
            this.grpGeneralPurposeFilterWarning.Text = "Warning";
            this.grpGeneralPurposeFilterWarning.Visible = false;
            this.grpGeneralPurposeFilterWarning.VisibleChanged += new System.EventHandler(this.grpGeneralPurposeFilterWarning_VisibleChanged);
            // 
            // stxLabel2
            // 
            this.stxLabel2.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel2.FontColour = StxColourTypes.Warning;
            this.stxLabel2.FontType = StxFontTypes.Normal;
            this.stxLabel2.ForeColor = System.Drawing.Color.Black;
            this.stxLabel2.Location = new System.Drawing.Point(60, 20);
            this.stxLabel2.Name = "stxLabel2";
            this.stxLabel2.Size = new System.Drawing.Size(232, 62);
            this.stxLabel2.TabIndex = 2;
            this.stxLabel2.Text = "This filter is not recommended for real time data output.";
            this.stxLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.stxLabel2.WordWrap = true;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Taltezo.Apps.MRC.Configuration.Properties.Resources.Warning;
            this.pictureBox2.Location = new System.Drawing.Point(18, 31);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(36, 34);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // stxLabel6
            // 
            this.stxLabel6.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel6.FontColour = StxColourTypes.Warning;
            this.stxLabel6.FontType = StxFontTypes.Normal;
            this.stxLabel6.ForeColor = System.Drawing.Color.Black;
            this.stxLabel6.Location = new System.Drawing.Point(60, 20);
            this.stxLabel6.Name = "stxLabel6";
            this.stxLabel6.Size = new System.Drawing.Size(232, 65);
            this.stxLabel6.TabIndex = 2;
            this.stxLabel6.Text = "The heave configuration filter settings appear to have different individual values. If you enter a new value, the individual values will be overwritten.";
            this.stxLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.stxLabel6.WordWrap = true;
            // 
            // periodErrorProvider
            // 
            this.periodErrorProvider.ContainerControl = this;
            // 
            // dampingErrorProvider
            // 
            this.dampingErrorProvider.ContainerControl = this;
            // 
            // stxLabel7
            // 
            this.stxLabel7.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel7.FontColour = StxColourTypes.Warning;
            this.stxLabel7.FontType = StxFontTypes.Normal;
            this.stxLabel7.ForeColor = System.Drawing.Color.Black;
            this.stxLabel7.Location = new System.Drawing.Point(60, 93);
            this.stxLabel7.Name = "stxLabel7";
            this.stxLabel7.Size = new System.Drawing.Size(232, 34);
            this.stxLabel7.TabIndex = 2;
            this.stxLabel7.Text = "Go to Expert Mode to set each separate individual value.";
            this.stxLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.stxLabel7.WordWrap = true;
            // 
            // HeaveConfigView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpGeneralPurposeFilterWarning);
            this.Controls.Add(this.warningBox);
            this.Controls.Add(this.stxGroupBox2);
            this.Controls.Add(this.heaveFilterBox);
            this.Name = "HeaveConfigView";
            this.Size = new System.Drawing.Size(624, 264);
            this.heaveFilterBox.ResumeLayout(false);
            this.heaveFilterBox.PerformLayout();
            this.stxGroupBox2.ResumeLayout(false);
            this.stxGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.warningBox.ResumeLayout(false);
            this.grpGeneralPurposeFilterWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dampingErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private Taltezo.UI.WinForms.Controls.StxGroupBox heaveFilterBox;
        private Taltezo.UI.WinForms.Controls.StxGroupBox stxGroupBox2;
        private Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox heaveDamping;
        private Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxLimitedTextBox heavePeriod;
        private Taltezo.UI.WinForms.Controls.StxLabel lblDamping;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel3;
        private Taltezo.UI.WinForms.Controls.StxLabel lblPeriod;
        private Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls.StxAdvancedComboBox heaveOption;
        private Taltezo.UI.WinForms.Controls.StxCheckBox rollPitchDependent;
        private Taltezo.UI.WinForms.Controls.StxLabel lblPeriodUnit;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Taltezo.UI.WinForms.Controls.StxGroupBox warningBox;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel6;
        private System.Windows.Forms.ErrorProvider periodErrorProvider;
        private System.Windows.Forms.ErrorProvider dampingErrorProvider;
        private Taltezo.UI.WinForms.Controls.StxGroupBox grpGeneralPurposeFilterWarning;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel7;
    }
}
