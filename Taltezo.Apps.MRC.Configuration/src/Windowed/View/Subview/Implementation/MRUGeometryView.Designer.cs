using Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls;
using Taltezo.UI.WinForms.Controls;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    partial class MRUGeometryView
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
            this.grpMruLocation = new StxGroupBox();
            this.mruPosX = new StxLimitedTextBox();
            this.mruPosY = new StxLimitedTextBox();
            this.mruPosZ = new StxLimitedTextBox();
            this.positionZUnit = new StxLabel();
            this.positionYUnit = new StxLabel();
            this.stxLabel6 = new StxLabel();
            this.stxLabel4 = new StxLabel();
            this.positionXUnit = new StxLabel();
            this.stxLabel2 = new StxLabel();
            this.grpPhysicalMount = new StxGroupBox();
            this.mruPicture = new System.Windows.Forms.PictureBox();
            this.grpMruDetails = new StxGroupBox();
            this.unitList = new StxListBox();
            this.stxLabel17 = new StxLabel();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpMruReferenceArm = new StxGroupBox();
            this.mruCgArmX = new StxLimitedTextBox();
            this.mruCgArmY = new StxLimitedTextBox();
            this.mruCgArmZ = new StxLimitedTextBox();
            this.armZUnit = new StxLabel();
            this.armYUnit = new StxLabel();
            this.stxLabel7 = new StxLabel();
            this.stxLabel11 = new StxLabel();
            this.armXUnit = new StxLabel();
            this.stxLabel15 = new StxLabel();
            this.grpMountingAngles = new StxGroupBox();
            this.automountWizBtn = new StxButton();
            this.mountAngRoll = new StxLimitedTextBox();
            this.mountAngPitch = new StxLimitedTextBox();
            this.stxLabel13 = new StxLabel();
            this.stxLabel10 = new StxLabel();
            this.pitchUnit = new StxLabel();
            this.mountAngYaw = new StxLimitedTextBox();
            this.stxLabel12 = new StxLabel();
            this.rollUnit = new StxLabel();
            this.yawUnit = new StxLabel();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.grpMruLocation.SuspendLayout();
            this.grpPhysicalMount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruPicture)).BeginInit();
            this.grpMruDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpMruReferenceArm.SuspendLayout();
            this.grpMountingAngles.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.grpMruLocation);
            this.splitContainer.Panel2.Controls.Add(this.grpMruReferenceArm);
            this.splitContainer.Panel2.Controls.Add(this.grpMountingAngles);
            this.splitContainer.Panel2.Controls.Add(this.grpPhysicalMount);
            this.splitContainer.Size = new System.Drawing.Size(771, 716);
            this.splitContainer.SplitterDistance = 477;
            // 
            // grpMruLocation
            // 
            this.grpMruLocation.Controls.Add(this.mruPosX);
            this.grpMruLocation.Controls.Add(this.mruPosY);
            this.grpMruLocation.Controls.Add(this.mruPosZ);
            this.grpMruLocation.Controls.Add(this.positionZUnit);
            this.grpMruLocation.Controls.Add(this.positionYUnit);
            this.grpMruLocation.Controls.Add(this.stxLabel6);
            this.grpMruLocation.Controls.Add(this.stxLabel4);
            this.grpMruLocation.Controls.Add(this.positionXUnit);
            this.grpMruLocation.Controls.Add(this.stxLabel2);
            this.grpMruLocation.FontType = StxFontTypes.Normal;
            this.grpMruLocation.Location = new System.Drawing.Point(3, 3);
            this.grpMruLocation.Name = "grpMruLocation";
            this.grpMruLocation.Size = new System.Drawing.Size(492, 70);
            this.grpMruLocation.TabIndex = 0;
            this.grpMruLocation.TabStop = false;
            this.grpMruLocation.Text = "Sensor location (from Origin)";
            // 
            // mruPosX
            // 
            this.mruPosX.BackColor = System.Drawing.Color.White;
            this.mruPosX.BackgroundColour = StxColourTypes.White;
            this.mruPosX.EnterAsTab = true;
            this.mruPosX.Font = new System.Drawing.Font("Arial", 9F);
            this.mruPosX.FontType = StxFontTypes.Normal;
            this.mruPosX.ForeColor = System.Drawing.Color.Black;
            this.mruPosX.Location = new System.Drawing.Point(37, 28);
            this.mruPosX.MaxLength = 10;
            this.mruPosX.Name = "mruPosX";
            this.mruPosX.RegexPattern = "^[-\\.\\d]$";
            this.mruPosX.Size = new System.Drawing.Size(54, 21);
            this.mruPosX.TabIndex = 0;
            this.mruPosX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mruPosX.TextChanged += new System.EventHandler(this.OnMruLocationXChanged);
            this.mruPosX.Validating += new System.ComponentModel.CancelEventHandler(this.OnMruXValidating);
            // 
            // mruPosY
            // 
            this.mruPosY.BackColor = System.Drawing.Color.White;
            this.mruPosY.BackgroundColour = StxColourTypes.White;
            this.mruPosY.EnterAsTab = true;
            this.mruPosY.Font = new System.Drawing.Font("Arial", 9F);
            this.mruPosY.FontType = StxFontTypes.Normal;
            this.mruPosY.ForeColor = System.Drawing.Color.Black;
            this.mruPosY.Location = new System.Drawing.Point(147, 28);
            this.mruPosY.MaxLength = 10;
            this.mruPosY.Name = "mruPosY";
            this.mruPosY.RegexPattern = "^[-\\.\\d]$";
            this.mruPosY.Size = new System.Drawing.Size(54, 21);
            this.mruPosY.TabIndex = 1;
            this.mruPosY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mruPosY.TextChanged += new System.EventHandler(this.OnMruLocationYChanged);
            this.mruPosY.Validating += new System.ComponentModel.CancelEventHandler(this.OnMruYValidating);
            // 
            // mruPosZ
            // 
            this.mruPosZ.BackColor = System.Drawing.Color.White;
            this.mruPosZ.BackgroundColour = StxColourTypes.White;
            this.mruPosZ.EnterAsTab = true;
            this.mruPosZ.Font = new System.Drawing.Font("Arial", 9F);
            this.mruPosZ.FontType = StxFontTypes.Normal;
            this.mruPosZ.ForeColor = System.Drawing.Color.Black;
            this.mruPosZ.Location = new System.Drawing.Point(259, 28);
            this.mruPosZ.MaxLength = 10;
            this.mruPosZ.Name = "mruPosZ";
            this.mruPosZ.RegexPattern = "^[-\\.\\d]$";
            this.mruPosZ.Size = new System.Drawing.Size(54, 21);
            this.mruPosZ.TabIndex = 2;
            this.mruPosZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mruPosZ.TextChanged += new System.EventHandler(this.OnMruLocationZChanged);
            this.mruPosZ.Validating += new System.ComponentModel.CancelEventHandler(this.OnMruZValidating);
            // 
            // positionZUnit
            // 
            this.positionZUnit.AutoSize = true;
            this.positionZUnit.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.positionZUnit.FontColour = StxColourTypes.Black;
            this.positionZUnit.FontType = StxFontTypes.Normal;
            this.positionZUnit.ForeColor = System.Drawing.Color.Black;
            this.positionZUnit.Location = new System.Drawing.Point(317, 31);
            this.positionZUnit.Name = "positionZUnit";
            this.positionZUnit.Size = new System.Drawing.Size(18, 15);
            this.positionZUnit.TabIndex = 1;
            this.positionZUnit.Text = "m";
            this.positionZUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // positionYUnit
            // 
            this.positionYUnit.AutoSize = true;
            this.positionYUnit.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.positionYUnit.FontColour = StxColourTypes.Black;
            this.positionYUnit.FontType = StxFontTypes.Normal;
            this.positionYUnit.ForeColor = System.Drawing.Color.Black;
            this.positionYUnit.Location = new System.Drawing.Point(204, 31);
            this.positionYUnit.Name = "positionYUnit";
            this.positionYUnit.Size = new System.Drawing.Size(18, 15);
            this.positionYUnit.TabIndex = 1;
            this.positionYUnit.Text = "m";
            this.positionYUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stxLabel6
            // 
            this.stxLabel6.AutoSize = true;
            this.stxLabel6.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel6.FontColour = StxColourTypes.Black;
            this.stxLabel6.FontType = StxFontTypes.Normal;
            this.stxLabel6.ForeColor = System.Drawing.Color.Black;
            this.stxLabel6.Location = new System.Drawing.Point(241, 31);
            this.stxLabel6.Name = "stxLabel6";
            this.stxLabel6.Size = new System.Drawing.Size(14, 15);
            this.stxLabel6.TabIndex = 1;
            this.stxLabel6.Text = "Z";
            this.stxLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // stxLabel4
            // 
            this.stxLabel4.AutoSize = true;
            this.stxLabel4.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel4.FontColour = StxColourTypes.Black;
            this.stxLabel4.FontType = StxFontTypes.Normal;
            this.stxLabel4.ForeColor = System.Drawing.Color.Black;
            this.stxLabel4.Location = new System.Drawing.Point(128, 31);
            this.stxLabel4.Name = "stxLabel4";
            this.stxLabel4.Size = new System.Drawing.Size(14, 15);
            this.stxLabel4.TabIndex = 1;
            this.stxLabel4.Tag = "";
            this.stxLabel4.Text = "Y";
            this.stxLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // positionXUnit
            // 
            this.positionXUnit.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.positionXUnit.FontColour = StxColourTypes.Black;
            this.positionXUnit.FontType = StxFontTypes.Normal;
            this.positionXUnit.ForeColor = System.Drawing.Color.Black;
            this.positionXUnit.Location = new System.Drawing.Point(95, 29);
            this.positionXUnit.Name = "positionXUnit";
            this.positionXUnit.Size = new System.Drawing.Size(18, 18);
            this.positionXUnit.TabIndex = 1;
            this.positionXUnit.Text = "m";
            this.positionXUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stxLabel2
            // 
            this.stxLabel2.AutoSize = true;
            this.stxLabel2.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel2.FontColour = StxColourTypes.Black;
            this.stxLabel2.FontType = StxFontTypes.Normal;
            this.stxLabel2.ForeColor = System.Drawing.Color.Black;
            this.stxLabel2.Location = new System.Drawing.Point(19, 31);
            this.stxLabel2.Name = "stxLabel2";
            this.stxLabel2.Size = new System.Drawing.Size(14, 15);
            this.stxLabel2.TabIndex = 1;
            this.stxLabel2.Text = "X";
            this.stxLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpPhysicalMount
            // 
            this.grpPhysicalMount.Controls.Add(this.mruPicture);
            this.grpPhysicalMount.FontType = StxFontTypes.Normal;
            this.grpPhysicalMount.Location = new System.Drawing.Point(501, 3);
            this.grpPhysicalMount.Name = "grpPhysicalMount";
            this.grpPhysicalMount.Size = new System.Drawing.Size(267, 222);
            this.grpPhysicalMount.TabIndex = 4;
            this.grpPhysicalMount.TabStop = false;
            this.grpPhysicalMount.Text = "Physical mount";
            // 
            // mruPicture
            // 
            this.mruPicture.BackColor = System.Drawing.Color.Transparent;
            this.mruPicture.Image = global::Taltezo.Apps.MRC.Configuration.Properties.Resources.MRUV_Aft_Port;
            this.mruPicture.Location = new System.Drawing.Point(30, 45);
            this.mruPicture.Name = "mruPicture";
            this.mruPicture.Size = new System.Drawing.Size(206, 142);
            this.mruPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.mruPicture.TabIndex = 0;
            this.mruPicture.TabStop = false;
            // 
            // grpMruDetails
            // 
            this.grpMruDetails.Controls.Add(this.unitList);
            this.grpMruDetails.Controls.Add(this.stxLabel17);
            this.grpMruDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMruDetails.FontType = StxFontTypes.Normal;
            this.grpMruDetails.Location = new System.Drawing.Point(423, 3);
            this.grpMruDetails.Name = "grpMruDetails";
            this.grpMruDetails.Size = new System.Drawing.Size(274, 94);
            this.grpMruDetails.TabIndex = 2;
            this.grpMruDetails.TabStop = false;
            this.grpMruDetails.Text = "Details";
            // 
            // unitList
            // 
            this.unitList.Font = new System.Drawing.Font("Arial", 9F);
            this.unitList.FormattingEnabled = true;
            this.unitList.ItemHeight = 15;
            this.unitList.Location = new System.Drawing.Point(74, 22);
            this.unitList.Name = "unitList";
            this.unitList.ScrollAlwaysVisible = true;
            this.unitList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.unitList.Size = new System.Drawing.Size(120, 49);
            this.unitList.TabIndex = 1;
            this.unitList.SelectedIndexChanged += new System.EventHandler(this.unitList_SelectedIndexChanged);
            // 
            // stxLabel17
            // 
            this.stxLabel17.AutoSize = true;
            this.stxLabel17.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel17.FontColour = StxColourTypes.Black;
            this.stxLabel17.FontType = StxFontTypes.Normal;
            this.stxLabel17.ForeColor = System.Drawing.Color.Black;
            this.stxLabel17.Location = new System.Drawing.Point(6, 22);
            this.stxLabel17.Name = "stxLabel17";
            this.stxLabel17.Size = new System.Drawing.Size(64, 15);
            this.stxLabel17.TabIndex = 1;
            this.stxLabel17.Text = "Select unit";
            this.stxLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // grpMruReferenceArm
            // 
            this.grpMruReferenceArm.Controls.Add(this.mruCgArmX);
            this.grpMruReferenceArm.Controls.Add(this.mruCgArmY);
            this.grpMruReferenceArm.Controls.Add(this.mruCgArmZ);
            this.grpMruReferenceArm.Controls.Add(this.armZUnit);
            this.grpMruReferenceArm.Controls.Add(this.armYUnit);
            this.grpMruReferenceArm.Controls.Add(this.stxLabel7);
            this.grpMruReferenceArm.Controls.Add(this.stxLabel11);
            this.grpMruReferenceArm.Controls.Add(this.armXUnit);
            this.grpMruReferenceArm.Controls.Add(this.stxLabel15);
            this.grpMruReferenceArm.FontType = StxFontTypes.Normal;
            this.grpMruReferenceArm.Location = new System.Drawing.Point(4, 79);
            this.grpMruReferenceArm.Name = "grpMruReferenceArm";
            this.grpMruReferenceArm.Size = new System.Drawing.Size(491, 70);
            this.grpMruReferenceArm.TabIndex = 3;
            this.grpMruReferenceArm.TabStop = false;
            this.grpMruReferenceArm.Text = "Lever arm from sensor to CG";
            // 
            // mruCgArmX
            // 
            this.mruCgArmX.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.mruCgArmX.BackgroundColour = StxColourTypes.White;
            this.mruCgArmX.Enabled = false;
            this.mruCgArmX.EnterAsTab = true;
            this.mruCgArmX.Font = new System.Drawing.Font("Arial", 9F);
            this.mruCgArmX.FontType = StxFontTypes.Normal;
            this.mruCgArmX.ForeColor = System.Drawing.Color.Black;
            this.mruCgArmX.Location = new System.Drawing.Point(37, 27);
            this.mruCgArmX.MaxLength = 10;
            this.mruCgArmX.Name = "mruCgArmX";
            this.mruCgArmX.ReadOnly = true;
            this.mruCgArmX.RegexPattern = "^[-\\.\\d]$";
            this.mruCgArmX.Size = new System.Drawing.Size(54, 21);
            this.mruCgArmX.TabIndex = 0;
            this.mruCgArmX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // mruCgArmY
            // 
            this.mruCgArmY.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.mruCgArmY.BackgroundColour = StxColourTypes.White;
            this.mruCgArmY.Enabled = false;
            this.mruCgArmY.EnterAsTab = true;
            this.mruCgArmY.Font = new System.Drawing.Font("Arial", 9F);
            this.mruCgArmY.FontType = StxFontTypes.Normal;
            this.mruCgArmY.ForeColor = System.Drawing.Color.Black;
            this.mruCgArmY.Location = new System.Drawing.Point(147, 27);
            this.mruCgArmY.MaxLength = 10;
            this.mruCgArmY.Name = "mruCgArmY";
            this.mruCgArmY.ReadOnly = true;
            this.mruCgArmY.RegexPattern = "^[-\\.\\d]$";
            this.mruCgArmY.Size = new System.Drawing.Size(54, 21);
            this.mruCgArmY.TabIndex = 1;
            this.mruCgArmY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // mruCgArmZ
            // 
            this.mruCgArmZ.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.mruCgArmZ.BackgroundColour = StxColourTypes.White;
            this.mruCgArmZ.Enabled = false;
            this.mruCgArmZ.EnterAsTab = true;
            this.mruCgArmZ.Font = new System.Drawing.Font("Arial", 9F);
            this.mruCgArmZ.FontType = StxFontTypes.Normal;
            this.mruCgArmZ.ForeColor = System.Drawing.Color.Black;
            this.mruCgArmZ.Location = new System.Drawing.Point(259, 27);
            this.mruCgArmZ.MaxLength = 10;
            this.mruCgArmZ.Name = "mruCgArmZ";
            this.mruCgArmZ.ReadOnly = true;
            this.mruCgArmZ.RegexPattern = "^[-\\.\\d]$";
            this.mruCgArmZ.Size = new System.Drawing.Size(54, 21);
            this.mruCgArmZ.TabIndex = 2;
            this.mruCgArmZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // armZUnit
            // 
            this.armZUnit.AutoSize = true;
            this.armZUnit.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.armZUnit.FontColour = StxColourTypes.Black;
            this.armZUnit.FontType = StxFontTypes.Normal;
            this.armZUnit.ForeColor = System.Drawing.Color.Black;
            this.armZUnit.Location = new System.Drawing.Point(317, 30);
            this.armZUnit.Name = "armZUnit";
            this.armZUnit.Size = new System.Drawing.Size(18, 15);
            this.armZUnit.TabIndex = 1;
            this.armZUnit.Text = "m";
            this.armZUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // armYUnit
            // 
            this.armYUnit.AutoSize = true;
            this.armYUnit.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.armYUnit.FontColour = StxColourTypes.Black;
            this.armYUnit.FontType = StxFontTypes.Normal;
            this.armYUnit.ForeColor = System.Drawing.Color.Black;
            this.armYUnit.Location = new System.Drawing.Point(204, 30);
            this.armYUnit.Name = "armYUnit";
            this.armYUnit.Size = new System.Drawing.Size(18, 15);
            this.armYUnit.TabIndex = 1;
            this.armYUnit.Text = "m";
            this.armYUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stxLabel7
            // 
            this.stxLabel7.AutoSize = true;
            this.stxLabel7.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel7.FontColour = StxColourTypes.Black;
            this.stxLabel7.FontType = StxFontTypes.Normal;
            this.stxLabel7.ForeColor = System.Drawing.Color.Black;
            this.stxLabel7.Location = new System.Drawing.Point(241, 30);
            this.stxLabel7.Name = "stxLabel7";
            this.stxLabel7.Size = new System.Drawing.Size(14, 15);
            this.stxLabel7.TabIndex = 1;
            this.stxLabel7.Text = "Z";
            this.stxLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // stxLabel11
            // 
            this.stxLabel11.AutoSize = true;
            this.stxLabel11.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel11.FontColour = StxColourTypes.Black;
            this.stxLabel11.FontType = StxFontTypes.Normal;
            this.stxLabel11.ForeColor = System.Drawing.Color.Black;
            this.stxLabel11.Location = new System.Drawing.Point(128, 30);
            this.stxLabel11.Name = "stxLabel11";
            this.stxLabel11.Size = new System.Drawing.Size(14, 15);
            this.stxLabel11.TabIndex = 1;
            this.stxLabel11.Tag = "";
            this.stxLabel11.Text = "Y";
            this.stxLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // armXUnit
            // 
            this.armXUnit.AutoSize = true;
            this.armXUnit.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.armXUnit.FontColour = StxColourTypes.Black;
            this.armXUnit.FontType = StxFontTypes.Normal;
            this.armXUnit.ForeColor = System.Drawing.Color.Black;
            this.armXUnit.Location = new System.Drawing.Point(95, 30);
            this.armXUnit.Name = "armXUnit";
            this.armXUnit.Size = new System.Drawing.Size(18, 15);
            this.armXUnit.TabIndex = 1;
            this.armXUnit.Text = "m";
            this.armXUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stxLabel15
            // 
            this.stxLabel15.AutoSize = true;
            this.stxLabel15.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel15.FontColour = StxColourTypes.Black;
            this.stxLabel15.FontType = StxFontTypes.Normal;
            this.stxLabel15.ForeColor = System.Drawing.Color.Black;
            this.stxLabel15.Location = new System.Drawing.Point(19, 30);
            this.stxLabel15.Name = "stxLabel15";
            this.stxLabel15.Size = new System.Drawing.Size(14, 15);
            this.stxLabel15.TabIndex = 1;
            this.stxLabel15.Text = "X";
            this.stxLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpMountingAngles
            // 
            this.grpMountingAngles.Controls.Add(this.automountWizBtn);
            this.grpMountingAngles.Controls.Add(this.mountAngRoll);
            this.grpMountingAngles.Controls.Add(this.mountAngPitch);
            this.grpMountingAngles.Controls.Add(this.stxLabel13);
            this.grpMountingAngles.Controls.Add(this.stxLabel10);
            this.grpMountingAngles.Controls.Add(this.pitchUnit);
            this.grpMountingAngles.Controls.Add(this.mountAngYaw);
            this.grpMountingAngles.Controls.Add(this.stxLabel12);
            this.grpMountingAngles.Controls.Add(this.rollUnit);
            this.grpMountingAngles.Controls.Add(this.yawUnit);
            this.grpMountingAngles.FontType = StxFontTypes.Normal;
            this.grpMountingAngles.Location = new System.Drawing.Point(3, 155);
            this.grpMountingAngles.Name = "grpMountingAngles";
            this.grpMountingAngles.Size = new System.Drawing.Size(492, 70);
            this.grpMountingAngles.TabIndex = 1;
            this.grpMountingAngles.TabStop = false;
            this.grpMountingAngles.Text = "Mounting angles";
            // 
            // automountWizBtn
            // 
            this.automountWizBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.automountWizBtn.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.automountWizBtn.FontColour = StxColourTypes.Black;
            this.automountWizBtn.FontType = StxFontTypes.Normal;
            this.automountWizBtn.ForeColor = System.Drawing.Color.Black;
            this.automountWizBtn.Location = new System.Drawing.Point(338, 25);
            this.automountWizBtn.Name = "automountWizBtn";
            this.automountWizBtn.Pushed = false;
            this.automountWizBtn.Size = new System.Drawing.Size(142, 31);
            this.automountWizBtn.TabIndex = 3;
            this.automountWizBtn.Text = "Mounting wizard";
            this.automountWizBtn.ToggleButton = false;
            this.automountWizBtn.UseVisualStyleBackColor = true;
            this.automountWizBtn.Click += new System.EventHandler(this.automountWizBtn_Click);
            // 
            // mountAngRoll
            // 
            this.mountAngRoll.BackColor = System.Drawing.Color.White;
            this.mountAngRoll.BackgroundColour = StxColourTypes.White;
            this.mountAngRoll.EnterAsTab = true;
            this.mountAngRoll.Font = new System.Drawing.Font("Arial", 9F);
            this.mountAngRoll.FontType = StxFontTypes.Normal;
            this.mountAngRoll.ForeColor = System.Drawing.Color.Black;
            this.mountAngRoll.Location = new System.Drawing.Point(37, 30);
            this.mountAngRoll.MaxLength = 10;
            this.mountAngRoll.Name = "mountAngRoll";
            this.mountAngRoll.RegexPattern = "^[-\\.\\d]$";
            this.mountAngRoll.Size = new System.Drawing.Size(54, 21);
            this.mountAngRoll.TabIndex = 0;
            this.mountAngRoll.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mountAngRoll.TextChanged += new System.EventHandler(this.OnRollAngleChanged);
            this.mountAngRoll.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MountAngRoll_KeyUp);
            this.mountAngRoll.Validating += new System.ComponentModel.CancelEventHandler(this.OnAngleRollValidating);
            // 
            // mountAngPitch
            // 
            this.mountAngPitch.BackColor = System.Drawing.Color.White;
            this.mountAngPitch.BackgroundColour = StxColourTypes.White;
            this.mountAngPitch.EnterAsTab = true;
            this.mountAngPitch.Font = new System.Drawing.Font("Arial", 9F);
            this.mountAngPitch.FontType = StxFontTypes.Normal;
            this.mountAngPitch.ForeColor = System.Drawing.Color.Black;
            this.mountAngPitch.Location = new System.Drawing.Point(147, 30);
            this.mountAngPitch.MaxLength = 10;
            this.mountAngPitch.Name = "mountAngPitch";
            this.mountAngPitch.RegexPattern = "^[-\\.\\d]$";
            this.mountAngPitch.Size = new System.Drawing.Size(54, 21);
            this.mountAngPitch.TabIndex = 1;
            this.mountAngPitch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mountAngPitch.TextChanged += new System.EventHandler(this.OnPitchAngleChanged);
            this.mountAngPitch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MountAngRoll_KeyUp);
            this.mountAngPitch.Validating += new System.ComponentModel.CancelEventHandler(this.OnAnglePitchValidating);
            // 
            // stxLabel13
            // 
            this.stxLabel13.AutoSize = true;
            this.stxLabel13.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel13.FontColour = StxColourTypes.Black;
            this.stxLabel13.FontType = StxFontTypes.Normal;
            this.stxLabel13.ForeColor = System.Drawing.Color.Black;
            this.stxLabel13.Location = new System.Drawing.Point(225, 33);
            this.stxLabel13.Name = "stxLabel13";
            this.stxLabel13.Size = new System.Drawing.Size(29, 15);
            this.stxLabel13.TabIndex = 1;
            this.stxLabel13.Text = "Yaw";
            this.stxLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // stxLabel10
            // 
            this.stxLabel10.AutoSize = true;
            this.stxLabel10.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel10.FontColour = StxColourTypes.Black;
            this.stxLabel10.FontType = StxFontTypes.Normal;
            this.stxLabel10.ForeColor = System.Drawing.Color.Black;
            this.stxLabel10.Location = new System.Drawing.Point(6, 33);
            this.stxLabel10.Name = "stxLabel10";
            this.stxLabel10.Size = new System.Drawing.Size(29, 15);
            this.stxLabel10.TabIndex = 1;
            this.stxLabel10.Text = "Roll";
            this.stxLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pitchUnit
            // 
            this.pitchUnit.AutoSize = true;
            this.pitchUnit.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.pitchUnit.FontColour = StxColourTypes.Black;
            this.pitchUnit.FontType = StxFontTypes.Normal;
            this.pitchUnit.ForeColor = System.Drawing.Color.Black;
            this.pitchUnit.Location = new System.Drawing.Point(204, 33);
            this.pitchUnit.Name = "pitchUnit";
            this.pitchUnit.Size = new System.Drawing.Size(12, 15);
            this.pitchUnit.TabIndex = 1;
            this.pitchUnit.Text = "°";
            this.pitchUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mountAngYaw
            // 
            this.mountAngYaw.BackColor = System.Drawing.Color.White;
            this.mountAngYaw.BackgroundColour = StxColourTypes.White;
            this.mountAngYaw.EnterAsTab = true;
            this.mountAngYaw.Font = new System.Drawing.Font("Arial", 9F);
            this.mountAngYaw.FontType = StxFontTypes.Normal;
            this.mountAngYaw.ForeColor = System.Drawing.Color.Black;
            this.mountAngYaw.Location = new System.Drawing.Point(259, 30);
            this.mountAngYaw.MaxLength = 10;
            this.mountAngYaw.Name = "mountAngYaw";
            this.mountAngYaw.RegexPattern = "^[-\\.\\d]$";
            this.mountAngYaw.Size = new System.Drawing.Size(54, 21);
            this.mountAngYaw.TabIndex = 2;
            this.mountAngYaw.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mountAngYaw.TextChanged += new System.EventHandler(this.OnYawAngleChanged);
            this.mountAngYaw.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MountAngRoll_KeyUp);
            this.mountAngYaw.Validating += new System.ComponentModel.CancelEventHandler(this.OnAngleYawValidating);
            // 
            // stxLabel12
            // 
            this.stxLabel12.AutoSize = true;
            this.stxLabel12.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel12.FontColour = StxColourTypes.Black;
            this.stxLabel12.FontType = StxFontTypes.Normal;
            this.stxLabel12.ForeColor = System.Drawing.Color.Black;
            this.stxLabel12.Location = new System.Drawing.Point(110, 33);
            this.stxLabel12.Name = "stxLabel12";
            this.stxLabel12.Size = new System.Drawing.Size(34, 15);
            this.stxLabel12.TabIndex = 1;
            this.stxLabel12.Tag = "";
            this.stxLabel12.Text = "Pitch";
            this.stxLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rollUnit
            // 
            this.rollUnit.AutoSize = true;
            this.rollUnit.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.rollUnit.FontColour = StxColourTypes.Black;
            this.rollUnit.FontType = StxFontTypes.Normal;
            this.rollUnit.ForeColor = System.Drawing.Color.Black;
            this.rollUnit.Location = new System.Drawing.Point(95, 33);
            this.rollUnit.Name = "rollUnit";
            this.rollUnit.Size = new System.Drawing.Size(12, 15);
            this.rollUnit.TabIndex = 1;
            this.rollUnit.Text = "°";
            this.rollUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // yawUnit
            // 
            this.yawUnit.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.yawUnit.FontColour = StxColourTypes.Black;
            this.yawUnit.FontType = StxFontTypes.Normal;
            this.yawUnit.ForeColor = System.Drawing.Color.Black;
            this.yawUnit.Location = new System.Drawing.Point(317, 33);
            this.yawUnit.Name = "yawUnit";
            this.yawUnit.Size = new System.Drawing.Size(12, 15);
            this.yawUnit.TabIndex = 1;
            this.yawUnit.Text = "°";
            this.yawUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MRUGeometryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Name = "MRUGeometryView";
            this.ShowEquipmentVisible = true;
            this.ShowMonitoringPointsVisible = true;
            this.ShowSensorsVisible = true;
            this.Size = new System.Drawing.Size(774, 716);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.grpMruLocation.ResumeLayout(false);
            this.grpMruLocation.PerformLayout();
            this.grpPhysicalMount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mruPicture)).EndInit();
            this.grpMruDetails.ResumeLayout(false);
            this.grpMruDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpMruReferenceArm.ResumeLayout(false);
            this.grpMruReferenceArm.PerformLayout();
            this.grpMountingAngles.ResumeLayout(false);
            this.grpMountingAngles.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private StxGroupBox grpMruLocation;
        private StxLimitedTextBox mruPosX;
        private StxLabel stxLabel2;
        private StxLimitedTextBox mruPosZ;
        private StxLabel positionZUnit;
        private StxLimitedTextBox mruPosY;
        private StxLabel positionYUnit;
        private StxLabel stxLabel6;
        private StxLabel stxLabel4;
        private StxLabel positionXUnit;
        private StxGroupBox grpPhysicalMount;
        private StxGroupBox grpMruDetails;
        private StxListBox unitList;
        private StxLabel stxLabel17;
        private System.Windows.Forms.PictureBox mruPicture;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private StxGroupBox grpMruReferenceArm;
        private StxLimitedTextBox mruCgArmX;
        private StxLimitedTextBox mruCgArmY;
        private StxLimitedTextBox mruCgArmZ;
        private StxLabel armZUnit;
        private StxLabel armYUnit;
        private StxLabel stxLabel7;
        private StxLabel stxLabel11;
        private StxLabel armXUnit;
        private StxLabel stxLabel15;
        private StxGroupBox grpMountingAngles;
        private StxButton automountWizBtn;
        private StxLimitedTextBox mountAngRoll;
        private StxLimitedTextBox mountAngPitch;
        private StxLabel stxLabel13;
        private StxLabel stxLabel10;
        private StxLabel pitchUnit;
        private StxLimitedTextBox mountAngYaw;
        private StxLabel stxLabel12;
        private StxLabel rollUnit;
        private StxLabel yawUnit;
    }
}
