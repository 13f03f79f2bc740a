using Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls;
using Taltezo.UI.WinForms.Controls;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    partial class GnssGeometryView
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
            this.components = new System.ComponentModel.Container();
            this.grpGnssLocation = new StxGroupBox();
            this.lblGnssPosX = new StxLabel();
            this.gnssPosX = new StxLimitedTextBox();
            this.gnssPosXUnit = new StxLabel();
            this.lblGnssPosY = new StxLabel();
            this.gnssPosY = new StxLimitedTextBox();
            this.gnssPosYUnit = new StxLabel();
            this.lblGnssPosZ = new StxLabel();
            this.gnssPosZ = new StxLimitedTextBox();
            this.gnssPosZUnit = new StxLabel();
            this.grpMruToGnssArm = new StxGroupBox();
            this.lblArmX = new StxLabel();
            this.armX = new StxLimitedTextBox();
            this.armXUnit = new StxLabel();
            this.lblArmY = new StxLabel();
            this.armY = new StxLimitedTextBox();
            this.armYUnit = new StxLabel();
            this.lblArmZ = new StxLabel();
            this.armZ = new StxLimitedTextBox();
            this.armZUnit = new StxLabel();
            this.grpSecondaryAntenna = new StxGroupBox();
            this.lblBaseline = new StxLabel();
            this.baseline = new StxLimitedTextBox();
            this.baselineUnit = new StxLabel();
            this.lblHeadingOffset = new StxLabel();
            this.headingOffset = new StxLimitedTextBox();
            this.headingOffsetUnit = new StxLabel();
            this.lblHeightDifference = new StxLabel();
            this.heightDifference = new StxLimitedTextBox();
            this.heightDifferenceUnit = new StxLabel();
            this.beamMounted = new StxCheckBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.grpGnssLocation.SuspendLayout();
            this.grpMruToGnssArm.SuspendLayout();
            this.grpSecondaryAntenna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.grpGnssLocation);
            this.splitContainer.Panel2.Controls.Add(this.grpMruToGnssArm);
            this.splitContainer.Panel2.Controls.Add(this.grpSecondaryAntenna);
            this.splitContainer.Size = new System.Drawing.Size(771, 716);
            this.splitContainer.SplitterDistance = 430;
            // 
            // grpGnssLocation
            // 
            this.grpGnssLocation.Controls.Add(this.lblGnssPosX);
            this.grpGnssLocation.Controls.Add(this.gnssPosX);
            this.grpGnssLocation.Controls.Add(this.gnssPosXUnit);
            this.grpGnssLocation.Controls.Add(this.lblGnssPosY);
            this.grpGnssLocation.Controls.Add(this.gnssPosY);
            this.grpGnssLocation.Controls.Add(this.gnssPosYUnit);
            this.grpGnssLocation.Controls.Add(this.lblGnssPosZ);
            this.grpGnssLocation.Controls.Add(this.gnssPosZ);
            this.grpGnssLocation.Controls.Add(this.gnssPosZUnit);
            this.grpGnssLocation.FontType = StxFontTypes.Normal;
            this.grpGnssLocation.Location = new System.Drawing.Point(3, 3);
            this.grpGnssLocation.Name = "grpGnssLocation";
            this.grpGnssLocation.Size = new System.Drawing.Size(360, 70);
            this.grpGnssLocation.TabStop = false;
            this.grpGnssLocation.Text = "GNSS antenna location (from Origin)";
            // 
            // lblGnssPosX
            // 
            this.lblGnssPosX.AutoSize = true;
            this.lblGnssPosX.FontColour = StxColourTypes.Black;
            this.lblGnssPosX.FontType = StxFontTypes.Normal;
            this.lblGnssPosX.Location = new System.Drawing.Point(20, 31);
            this.lblGnssPosX.Name = "lblGnssPosX";
            this.lblGnssPosX.Size = new System.Drawing.Size(14, 15);
            this.lblGnssPosX.Text = "X";
            // 
            // gnssPosX
            // 
            this.gnssPosX.BackgroundColour = StxColourTypes.White;
            this.gnssPosX.EnterAsTab = true;
            this.gnssPosX.FontType = StxFontTypes.Normal;
            this.gnssPosX.Location = new System.Drawing.Point(37, 28);
            this.gnssPosX.MaxLength = 10;
            this.gnssPosX.Name = "gnssPosX";
            this.gnssPosX.RegexPattern = "^[-\\.\\d]$";
            this.gnssPosX.Size = new System.Drawing.Size(54, 21);
            this.gnssPosX.TabIndex = 0;
            this.gnssPosX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.gnssPosX.TextChanged += new System.EventHandler(this.OnGnssLocationChanged);
            this.gnssPosX.Validating += new System.ComponentModel.CancelEventHandler(this.OnFieldValidating);
            // 
            // gnssPosXUnit
            // 
            this.gnssPosXUnit.AutoSize = true;
            this.gnssPosXUnit.FontColour = StxColourTypes.Black;
            this.gnssPosXUnit.FontType = StxFontTypes.Normal;
            this.gnssPosXUnit.Location = new System.Drawing.Point(95, 31);
            this.gnssPosXUnit.Name = "gnssPosXUnit";
            this.gnssPosXUnit.Size = new System.Drawing.Size(18, 15);
            this.gnssPosXUnit.Text = "m";
            // 
            // lblGnssPosY
            // 
            this.lblGnssPosY.AutoSize = true;
            this.lblGnssPosY.FontColour = StxColourTypes.Black;
            this.lblGnssPosY.FontType = StxFontTypes.Normal;
            this.lblGnssPosY.Location = new System.Drawing.Point(130, 31);
            this.lblGnssPosY.Name = "lblGnssPosY";
            this.lblGnssPosY.Size = new System.Drawing.Size(14, 15);
            this.lblGnssPosY.Text = "Y";
            // 
            // gnssPosY
            // 
            this.gnssPosY.BackgroundColour = StxColourTypes.White;
            this.gnssPosY.EnterAsTab = true;
            this.gnssPosY.FontType = StxFontTypes.Normal;
            this.gnssPosY.Location = new System.Drawing.Point(147, 28);
            this.gnssPosY.MaxLength = 10;
            this.gnssPosY.Name = "gnssPosY";
            this.gnssPosY.RegexPattern = "^[-\\.\\d]$";
            this.gnssPosY.Size = new System.Drawing.Size(54, 21);
            this.gnssPosY.TabIndex = 1;
            this.gnssPosY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.gnssPosY.TextChanged += new System.EventHandler(this.OnGnssLocationChanged);
            this.gnssPosY.Validating += new System.ComponentModel.CancelEventHandler(this.OnFieldValidating);
            // 
            // gnssPosYUnit
            // 
            this.gnssPosYUnit.AutoSize = true;
            this.gnssPosYUnit.FontColour = StxColourTypes.Black;
            this.gnssPosYUnit.FontType = StxFontTypes.Normal;
            this.gnssPosYUnit.Location = new System.Drawing.Point(205, 31);
            this.gnssPosYUnit.Name = "gnssPosYUnit";
            this.gnssPosYUnit.Size = new System.Drawing.Size(18, 15);
            this.gnssPosYUnit.Text = "m";
            // 
            // lblGnssPosZ
            // 
            this.lblGnssPosZ.AutoSize = true;
            this.lblGnssPosZ.FontColour = StxColourTypes.Black;
            this.lblGnssPosZ.FontType = StxFontTypes.Normal;
            this.lblGnssPosZ.Location = new System.Drawing.Point(240, 31);
            this.lblGnssPosZ.Name = "lblGnssPosZ";
            this.lblGnssPosZ.Size = new System.Drawing.Size(14, 15);
            this.lblGnssPosZ.Text = "Z";
            // 
            // gnssPosZ
            // 
            this.gnssPosZ.BackgroundColour = StxColourTypes.White;
            this.gnssPosZ.EnterAsTab = true;
            this.gnssPosZ.FontType = StxFontTypes.Normal;
            this.gnssPosZ.Location = new System.Drawing.Point(257, 28);
            this.gnssPosZ.MaxLength = 10;
            this.gnssPosZ.Name = "gnssPosZ";
            this.gnssPosZ.RegexPattern = "^[-\\.\\d]$";
            this.gnssPosZ.Size = new System.Drawing.Size(54, 21);
            this.gnssPosZ.TabIndex = 2;
            this.gnssPosZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.gnssPosZ.TextChanged += new System.EventHandler(this.OnGnssLocationChanged);
            this.gnssPosZ.Validating += new System.ComponentModel.CancelEventHandler(this.OnFieldValidating);
            // 
            // gnssPosZUnit
            // 
            this.gnssPosZUnit.AutoSize = true;
            this.gnssPosZUnit.FontColour = StxColourTypes.Black;
            this.gnssPosZUnit.FontType = StxFontTypes.Normal;
            this.gnssPosZUnit.Location = new System.Drawing.Point(315, 31);
            this.gnssPosZUnit.Name = "gnssPosZUnit";
            this.gnssPosZUnit.Size = new System.Drawing.Size(18, 15);
            this.gnssPosZUnit.Text = "m";
            // 
            // grpMruToGnssArm
            // 
            this.grpMruToGnssArm.Controls.Add(this.lblArmX);
            this.grpMruToGnssArm.Controls.Add(this.armX);
            this.grpMruToGnssArm.Controls.Add(this.armXUnit);
            this.grpMruToGnssArm.Controls.Add(this.lblArmY);
            this.grpMruToGnssArm.Controls.Add(this.armY);
            this.grpMruToGnssArm.Controls.Add(this.armYUnit);
            this.grpMruToGnssArm.Controls.Add(this.lblArmZ);
            this.grpMruToGnssArm.Controls.Add(this.armZ);
            this.grpMruToGnssArm.Controls.Add(this.armZUnit);
            this.grpMruToGnssArm.FontType = StxFontTypes.Normal;
            this.grpMruToGnssArm.Location = new System.Drawing.Point(3, 76);
            this.grpMruToGnssArm.Name = "grpMruToGnssArm";
            this.grpMruToGnssArm.Size = new System.Drawing.Size(360, 70);
            this.grpMruToGnssArm.TabStop = false;
            this.grpMruToGnssArm.Text = "Lever arm MRU to GNSS antenna";
            // 
            // lblArmX
            // 
            this.lblArmX.AutoSize = true;
            this.lblArmX.FontColour = StxColourTypes.Black;
            this.lblArmX.FontType = StxFontTypes.Normal;
            this.lblArmX.Location = new System.Drawing.Point(20, 31);
            this.lblArmX.Name = "lblArmX";
            this.lblArmX.Size = new System.Drawing.Size(14, 15);
            this.lblArmX.Text = "X";
            // 
            // armX
            // 
            this.armX.BackgroundColour = StxColourTypes.White;
            this.armX.EnterAsTab = true;
            this.armX.FontType = StxFontTypes.Normal;
            this.armX.Location = new System.Drawing.Point(37, 28);
            this.armX.MaxLength = 10;
            this.armX.Name = "armX";
            this.armX.RegexPattern = "^[-\\.\\d]$";
            this.armX.ReadOnly = true;
            this.armX.Size = new System.Drawing.Size(54, 21);
            this.armX.TabIndex = 0;
            this.armX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // armXUnit
            // 
            this.armXUnit.AutoSize = true;
            this.armXUnit.FontColour = StxColourTypes.Black;
            this.armXUnit.FontType = StxFontTypes.Normal;
            this.armXUnit.Location = new System.Drawing.Point(95, 31);
            this.armXUnit.Name = "armXUnit";
            this.armXUnit.Size = new System.Drawing.Size(18, 15);
            this.armXUnit.Text = "m";
            // 
            // lblArmY
            // 
            this.lblArmY.AutoSize = true;
            this.lblArmY.FontColour = StxColourTypes.Black;
            this.lblArmY.FontType = StxFontTypes.Normal;
            this.lblArmY.Location = new System.Drawing.Point(130, 31);
            this.lblArmY.Name = "lblArmY";
            this.lblArmY.Size = new System.Drawing.Size(14, 15);
            this.lblArmY.Text = "Y";
            // 
            // armY
            // 
            this.armY.BackgroundColour = StxColourTypes.White;
            this.armY.EnterAsTab = true;
            this.armY.FontType = StxFontTypes.Normal;
            this.armY.Location = new System.Drawing.Point(147, 28);
            this.armY.MaxLength = 10;
            this.armY.Name = "armY";
            this.armY.RegexPattern = "^[-\\.\\d]$";
            this.armY.ReadOnly = true;
            this.armY.Size = new System.Drawing.Size(54, 21);
            this.armY.TabIndex = 1;
            this.armY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // armYUnit
            // 
            this.armYUnit.AutoSize = true;
            this.armYUnit.FontColour = StxColourTypes.Black;
            this.armYUnit.FontType = StxFontTypes.Normal;
            this.armYUnit.Location = new System.Drawing.Point(205, 31);
            this.armYUnit.Name = "armYUnit";
            this.armYUnit.Size = new System.Drawing.Size(18, 15);
            this.armYUnit.Text = "m";
            // 
            // lblArmZ
            // 
            this.lblArmZ.AutoSize = true;
            this.lblArmZ.FontColour = StxColourTypes.Black;
            this.lblArmZ.FontType = StxFontTypes.Normal;
            this.lblArmZ.Location = new System.Drawing.Point(240, 31);
            this.lblArmZ.Name = "lblArmZ";
            this.lblArmZ.Size = new System.Drawing.Size(14, 15);
            this.lblArmZ.Text = "Z";
            // 
            // armZ
            // 
            this.armZ.BackgroundColour = StxColourTypes.White;
            this.armZ.EnterAsTab = true;
            this.armZ.FontType = StxFontTypes.Normal;
            this.armZ.Location = new System.Drawing.Point(257, 28);
            this.armZ.MaxLength = 10;
            this.armZ.Name = "armZ";
            this.armZ.RegexPattern = "^[-\\.\\d]$";
            this.armZ.ReadOnly = true;
            this.armZ.Size = new System.Drawing.Size(54, 21);
            this.armZ.TabIndex = 2;
            this.armZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // armZUnit
            // 
            this.armZUnit.AutoSize = true;
            this.armZUnit.FontColour = StxColourTypes.Black;
            this.armZUnit.FontType = StxFontTypes.Normal;
            this.armZUnit.Location = new System.Drawing.Point(315, 31);
            this.armZUnit.Name = "armZUnit";
            this.armZUnit.Size = new System.Drawing.Size(18, 15);
            this.armZUnit.Text = "m";
            // 
            // grpSecondaryAntenna
            // 
            this.grpSecondaryAntenna.Controls.Add(this.lblBaseline);
            this.grpSecondaryAntenna.Controls.Add(this.baseline);
            this.grpSecondaryAntenna.Controls.Add(this.baselineUnit);
            this.grpSecondaryAntenna.Controls.Add(this.lblHeadingOffset);
            this.grpSecondaryAntenna.Controls.Add(this.headingOffset);
            this.grpSecondaryAntenna.Controls.Add(this.headingOffsetUnit);
            this.grpSecondaryAntenna.Controls.Add(this.lblHeightDifference);
            this.grpSecondaryAntenna.Controls.Add(this.heightDifference);
            this.grpSecondaryAntenna.Controls.Add(this.heightDifferenceUnit);
            this.grpSecondaryAntenna.Controls.Add(this.beamMounted);
            this.grpSecondaryAntenna.FontType = StxFontTypes.Normal;
            this.grpSecondaryAntenna.Location = new System.Drawing.Point(3, 149);
            this.grpSecondaryAntenna.Name = "grpSecondaryAntenna";
            this.grpSecondaryAntenna.Size = new System.Drawing.Size(360, 130);
            this.grpSecondaryAntenna.TabStop = false;
            this.grpSecondaryAntenna.Text = "Secondary antenna";
            // 
            // lblBaseline
            // 
            this.lblBaseline.AutoSize = true;
            this.lblBaseline.FontColour = StxColourTypes.Black;
            this.lblBaseline.FontType = StxFontTypes.Normal;
            this.lblBaseline.Location = new System.Drawing.Point(15, 25);
            this.lblBaseline.Name = "lblBaseline";
            this.lblBaseline.Size = new System.Drawing.Size(120, 15);
            this.lblBaseline.Text = "Baseline";
            // 
            // baseline
            // 
            this.baseline.BackgroundColour = StxColourTypes.White;
            this.baseline.EnterAsTab = true;
            this.baseline.FontType = StxFontTypes.Normal;
            this.baseline.Location = new System.Drawing.Point(150, 22);
            this.baseline.MaxLength = 10;
            this.baseline.Name = "baseline";
            this.baseline.RegexPattern = "^[-\\.\\d]$";
            this.baseline.Size = new System.Drawing.Size(54, 21);
            this.baseline.TabIndex = 0;
            this.baseline.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.baseline.TextChanged += new System.EventHandler(this.OnSecondaryAntennaChanged);
            this.baseline.Validating += new System.ComponentModel.CancelEventHandler(this.OnFieldValidating);
            // 
            // baselineUnit
            // 
            this.baselineUnit.AutoSize = true;
            this.baselineUnit.FontColour = StxColourTypes.Black;
            this.baselineUnit.FontType = StxFontTypes.Normal;
            this.baselineUnit.Location = new System.Drawing.Point(208, 25);
            this.baselineUnit.Name = "baselineUnit";
            this.baselineUnit.Size = new System.Drawing.Size(18, 15);
            this.baselineUnit.Text = "m";
            // 
            // lblHeadingOffset
            // 
            this.lblHeadingOffset.AutoSize = true;
            this.lblHeadingOffset.FontColour = StxColourTypes.Black;
            this.lblHeadingOffset.FontType = StxFontTypes.Normal;
            this.lblHeadingOffset.Location = new System.Drawing.Point(15, 52);
            this.lblHeadingOffset.Name = "lblHeadingOffset";
            this.lblHeadingOffset.Size = new System.Drawing.Size(120, 15);
            this.lblHeadingOffset.Text = "Heading offset";
            // 
            // headingOffset
            // 
            this.headingOffset.BackgroundColour = StxColourTypes.White;
            this.headingOffset.EnterAsTab = true;
            this.headingOffset.FontType = StxFontTypes.Normal;
            this.headingOffset.Location = new System.Drawing.Point(150, 49);
            this.headingOffset.MaxLength = 10;
            this.headingOffset.Name = "headingOffset";
            this.headingOffset.RegexPattern = "^[-\\.\\d]$";
            this.headingOffset.Size = new System.Drawing.Size(54, 21);
            this.headingOffset.TabIndex = 1;
            this.headingOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.headingOffset.TextChanged += new System.EventHandler(this.OnSecondaryAntennaChanged);
            this.headingOffset.Validating += new System.ComponentModel.CancelEventHandler(this.OnFieldValidating);
            // 
            // headingOffsetUnit
            // 
            this.headingOffsetUnit.AutoSize = true;
            this.headingOffsetUnit.FontColour = StxColourTypes.Black;
            this.headingOffsetUnit.FontType = StxFontTypes.Normal;
            this.headingOffsetUnit.Location = new System.Drawing.Point(208, 52);
            this.headingOffsetUnit.Name = "headingOffsetUnit";
            this.headingOffsetUnit.Size = new System.Drawing.Size(18, 15);
            this.headingOffsetUnit.Text = "°";
            // 
            // lblHeightDifference
            // 
            this.lblHeightDifference.AutoSize = true;
            this.lblHeightDifference.FontColour = StxColourTypes.Black;
            this.lblHeightDifference.FontType = StxFontTypes.Normal;
            this.lblHeightDifference.Location = new System.Drawing.Point(15, 79);
            this.lblHeightDifference.Name = "lblHeightDifference";
            this.lblHeightDifference.Size = new System.Drawing.Size(120, 15);
            this.lblHeightDifference.Text = "Height difference";
            // 
            // heightDifference
            // 
            this.heightDifference.BackgroundColour = StxColourTypes.White;
            this.heightDifference.EnterAsTab = true;
            this.heightDifference.FontType = StxFontTypes.Normal;
            this.heightDifference.Location = new System.Drawing.Point(150, 76);
            this.heightDifference.MaxLength = 10;
            this.heightDifference.Name = "heightDifference";
            this.heightDifference.RegexPattern = "^[-\\.\\d]$";
            this.heightDifference.Size = new System.Drawing.Size(54, 21);
            this.heightDifference.TabIndex = 2;
            this.heightDifference.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.heightDifference.TextChanged += new System.EventHandler(this.OnSecondaryAntennaChanged);
            this.heightDifference.Validating += new System.ComponentModel.CancelEventHandler(this.OnFieldValidating);
            // 
            // heightDifferenceUnit
            // 
            this.heightDifferenceUnit.AutoSize = true;
            this.heightDifferenceUnit.FontColour = StxColourTypes.Black;
            this.heightDifferenceUnit.FontType = StxFontTypes.Normal;
            this.heightDifferenceUnit.Location = new System.Drawing.Point(208, 79);
            this.heightDifferenceUnit.Name = "heightDifferenceUnit";
            this.heightDifferenceUnit.Size = new System.Drawing.Size(18, 15);
            this.heightDifferenceUnit.Text = "m";
            // 
            // beamMounted
            // 
            this.beamMounted.AutoSize = true;
            this.beamMounted.FontType = StxFontTypes.Normal;
            this.beamMounted.Location = new System.Drawing.Point(15, 103);
            this.beamMounted.Name = "beamMounted";
            this.beamMounted.Size = new System.Drawing.Size(110, 17);
            this.beamMounted.TabIndex = 3;
            this.beamMounted.Text = "Beam mounted";
            this.beamMounted.CheckedChanged += new System.EventHandler(this.OnSecondaryAntennaChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // GnssGeometryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GnssGeometryView";
            this.Size = new System.Drawing.Size(774, 716);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.grpGnssLocation.ResumeLayout(false);
            this.grpGnssLocation.PerformLayout();
            this.grpMruToGnssArm.ResumeLayout(false);
            this.grpMruToGnssArm.PerformLayout();
            this.grpSecondaryAntenna.ResumeLayout(false);
            this.grpSecondaryAntenna.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private StxGroupBox grpGnssLocation;
        private StxLabel lblGnssPosX;
        private StxLimitedTextBox gnssPosX;
        private StxLabel gnssPosXUnit;
        private StxLabel lblGnssPosY;
        private StxLimitedTextBox gnssPosY;
        private StxLabel gnssPosYUnit;
        private StxLabel lblGnssPosZ;
        private StxLimitedTextBox gnssPosZ;
        private StxLabel gnssPosZUnit;
        private StxGroupBox grpMruToGnssArm;
        private StxLabel lblArmX;
        private StxLimitedTextBox armX;
        private StxLabel armXUnit;
        private StxLabel lblArmY;
        private StxLimitedTextBox armY;
        private StxLabel armYUnit;
        private StxLabel lblArmZ;
        private StxLimitedTextBox armZ;
        private StxLabel armZUnit;
        private StxGroupBox grpSecondaryAntenna;
        private StxLabel lblBaseline;
        private StxLimitedTextBox baseline;
        private StxLabel baselineUnit;
        private StxLabel lblHeadingOffset;
        private StxLimitedTextBox headingOffset;
        private StxLabel headingOffsetUnit;
        private StxLabel lblHeightDifference;
        private StxLimitedTextBox heightDifference;
        private StxLabel heightDifferenceUnit;
        private StxCheckBox beamMounted;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
