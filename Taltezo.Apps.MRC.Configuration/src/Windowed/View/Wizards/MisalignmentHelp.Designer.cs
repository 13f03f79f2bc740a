namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Wizards
{
    partial class MisalignmentHelp
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.alignPicture = new System.Windows.Forms.PictureBox();
            this.lblRollPositive = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblPitchPositive = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblYawPositive = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.stxButton1 = new Taltezo.UI.WinForms.Controls.StxButton();
            this.lblRollOffsetDef = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblYawOffsetDef = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblPitchOffsetDef = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.stxLabel2 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.stxLabel1 = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.stxLabel3 = new Taltezo.UI.WinForms.Controls.StxLabel();
            ((System.ComponentModel.ISupportInitialize)(this.alignPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // alignPicture
            // 
            this.alignPicture.BackColor = System.Drawing.Color.Transparent;
            this.alignPicture.Image = global::Taltezo.Apps.MRC.Configuration.Properties.Resources.alignhlpV;
            this.alignPicture.Location = new System.Drawing.Point(57, 194);
            this.alignPicture.Name = "alignPicture";
            this.alignPicture.Size = new System.Drawing.Size(422, 291);
            this.alignPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.alignPicture.TabIndex = 0;
            this.alignPicture.TabStop = false;
            // 
            // lblRollPositive
            // 
            this.lblRollPositive.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.lblRollPositive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRollPositive.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Enabled;
            this.lblRollPositive.FontType = SolteTor.Ui.Drawing.StxFontTypes.LargeFont;
            this.lblRollPositive.ForeColor = System.Drawing.Color.Black;
            this.lblRollPositive.Location = new System.Drawing.Point(16, 43);
            this.lblRollPositive.Name = "lblRollPositive";
            this.lblRollPositive.Size = new System.Drawing.Size(44, 23);
            this.lblRollPositive.TabIndex = 1;
            this.lblRollPositive.Text = "Roll:\r\n";
            this.lblRollPositive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRollPositive.WordWrap = true;
            // 
            // lblPitchPositive
            // 
            this.lblPitchPositive.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.lblPitchPositive.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Enabled;
            this.lblPitchPositive.FontType = SolteTor.Ui.Drawing.StxFontTypes.LargeFont;
            this.lblPitchPositive.ForeColor = System.Drawing.Color.Black;
            this.lblPitchPositive.Location = new System.Drawing.Point(16, 89);
            this.lblPitchPositive.Name = "lblPitchPositive";
            this.lblPitchPositive.Size = new System.Drawing.Size(44, 23);
            this.lblPitchPositive.TabIndex = 1;
            this.lblPitchPositive.Text = "Pitch:";
            this.lblPitchPositive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPitchPositive.WordWrap = true;
            // 
            // lblYawPositive
            // 
            this.lblYawPositive.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.lblYawPositive.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblYawPositive.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Enabled;
            this.lblYawPositive.FontType = SolteTor.Ui.Drawing.StxFontTypes.LargeFont;
            this.lblYawPositive.ForeColor = System.Drawing.Color.Black;
            this.lblYawPositive.Location = new System.Drawing.Point(16, 129);
            this.lblYawPositive.Name = "lblYawPositive";
            this.lblYawPositive.Size = new System.Drawing.Size(44, 23);
            this.lblYawPositive.TabIndex = 1;
            this.lblYawPositive.Text = "Yaw:";
            this.lblYawPositive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblYawPositive.WordWrap = true;
            // 
            // stxButton1
            // 
            this.stxButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.stxButton1.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxButton1.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Enabled;
            this.stxButton1.FontType = SolteTor.Ui.Drawing.StxFontTypes.LargeFont;
            this.stxButton1.ForeColor = System.Drawing.Color.Black;
            this.stxButton1.Location = new System.Drawing.Point(390, 534);
            this.stxButton1.Name = "stxButton1";
            this.stxButton1.Pushed = false;
            this.stxButton1.Size = new System.Drawing.Size(151, 24);
            this.stxButton1.TabIndex = 2;
            this.stxButton1.Text = "Close";
            this.stxButton1.ToggleButton = false;
            this.stxButton1.UseVisualStyleBackColor = true;
            this.stxButton1.Click += new System.EventHandler(this.stxButton1_Click);
            // 
            // lblRollOffsetDef
            // 
            this.lblRollOffsetDef.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.lblRollOffsetDef.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Enabled;
            this.lblRollOffsetDef.FontType = SolteTor.Ui.Drawing.StxFontTypes.LargeFont;
            this.lblRollOffsetDef.ForeColor = System.Drawing.Color.Black;
            this.lblRollOffsetDef.Location = new System.Drawing.Point(66, 42);
            this.lblRollOffsetDef.Name = "lblRollOffsetDef";
            this.lblRollOffsetDef.Size = new System.Drawing.Size(402, 47);
            this.lblRollOffsetDef.TabIndex = 3;
            this.lblRollOffsetDef.Text = "The angle between the ship Y-axis and the projection of the sensor z-axis in the " +
    "ship’s PY-plane. Positive roll offset angle if the bracket tilts to starboard.";
            this.lblRollOffsetDef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRollOffsetDef.WordWrap = true;
            // 
            // lblYawOffsetDef
            // 
            this.lblYawOffsetDef.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.lblYawOffsetDef.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Enabled;
            this.lblYawOffsetDef.FontType = SolteTor.Ui.Drawing.StxFontTypes.LargeFont;
            this.lblYawOffsetDef.ForeColor = System.Drawing.Color.Black;
            this.lblYawOffsetDef.Location = new System.Drawing.Point(66, 129);
            this.lblYawOffsetDef.Name = "lblYawOffsetDef";
            this.lblYawOffsetDef.Size = new System.Drawing.Size(399, 51);
            this.lblYawOffsetDef.TabIndex = 4;
            this.lblYawOffsetDef.Text = "The angle between the ship R-axis and the projection of the sensor x-axis in the ship’s" +
    " RP-plane. Positive yaw offset angle if bracket is rotated clockwise.";
            this.lblYawOffsetDef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblYawOffsetDef.WordWrap = true;
            // 
            // lblPitchOffsetDef
            // 
            this.lblPitchOffsetDef.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.lblPitchOffsetDef.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Enabled;
            this.lblPitchOffsetDef.FontType = SolteTor.Ui.Drawing.StxFontTypes.LargeFont;
            this.lblPitchOffsetDef.ForeColor = System.Drawing.Color.Black;
            this.lblPitchOffsetDef.Location = new System.Drawing.Point(66, 89);
            this.lblPitchOffsetDef.Name = "lblPitchOffsetDef";
            this.lblPitchOffsetDef.Size = new System.Drawing.Size(399, 40);
            this.lblPitchOffsetDef.TabIndex = 5;
            this.lblPitchOffsetDef.Text = "The angle between the ship Y-axis and the projection of the sensor z-axis in the " +
    "ship’s RY-plane. Positive pitch offset angle if the bracket tilts to stern.";
            this.lblPitchOffsetDef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPitchOffsetDef.WordWrap = true;
            // 
            // stxLabel2
            // 
            this.stxLabel2.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stxLabel2.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Enabled;
            this.stxLabel2.FontType = SolteTor.Ui.Drawing.StxFontTypes.Header;
            this.stxLabel2.ForeColor = System.Drawing.Color.Black;
            this.stxLabel2.Location = new System.Drawing.Point(14, 20);
            this.stxLabel2.Name = "stxLabel2";
            this.stxLabel2.Size = new System.Drawing.Size(507, 23);
            this.stxLabel2.TabIndex = 6;
            this.stxLabel2.Text = "The bracket offset angles to be entered are defined as:";
            this.stxLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stxLabel2.WordWrap = true;
            // 
            // stxLabel1
            // 
            this.stxLabel1.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stxLabel1.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Enabled;
            this.stxLabel1.FontType = SolteTor.Ui.Drawing.StxFontTypes.LargeFont;
            this.stxLabel1.ForeColor = System.Drawing.Color.Black;
            this.stxLabel1.Location = new System.Drawing.Point(63, 488);
            this.stxLabel1.Name = "stxLabel1";
            this.stxLabel1.Size = new System.Drawing.Size(405, 43);
            this.stxLabel1.TabIndex = 7;
            this.stxLabel1.Text = "If the bracket offset angles exceed 45°, another main rotation should be selected" +
    ".";
            this.stxLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stxLabel1.WordWrap = true;
            // 
            // stxLabel3
            // 
            this.stxLabel3.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.stxLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stxLabel3.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Enabled;
            this.stxLabel3.FontType = SolteTor.Ui.Drawing.StxFontTypes.LargeFont;
            this.stxLabel3.ForeColor = System.Drawing.Color.Black;
            this.stxLabel3.Location = new System.Drawing.Point(16, 488);
            this.stxLabel3.Name = "stxLabel3";
            this.stxLabel3.Size = new System.Drawing.Size(41, 21);
            this.stxLabel3.TabIndex = 8;
            this.stxLabel3.Text = "NOTE:";
            this.stxLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stxLabel3.WordWrap = true;
            // 
            // MisalignmentHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stxLabel3);
            this.Controls.Add(this.stxLabel1);
            this.Controls.Add(this.stxLabel2);
            this.Controls.Add(this.lblPitchOffsetDef);
            this.Controls.Add(this.lblYawOffsetDef);
            this.Controls.Add(this.lblRollOffsetDef);
            this.Controls.Add(this.lblYawPositive);
            this.Controls.Add(this.lblPitchPositive);
            this.Controls.Add(this.lblRollPositive);
            this.Controls.Add(this.alignPicture);
            this.Controls.Add(this.stxButton1);
            this.Name = "MisalignmentHelp";
            this.Size = new System.Drawing.Size(553, 572);
            ((System.ComponentModel.ISupportInitialize)(this.alignPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox alignPicture;
        private Taltezo.UI.WinForms.Controls.StxLabel lblRollPositive;
        private Taltezo.UI.WinForms.Controls.StxLabel lblPitchPositive;
        private Taltezo.UI.WinForms.Controls.StxLabel lblYawPositive;
        private Taltezo.UI.WinForms.Controls.StxButton stxButton1;
        private Taltezo.UI.WinForms.Controls.StxLabel lblRollOffsetDef;
        private Taltezo.UI.WinForms.Controls.StxLabel lblYawOffsetDef;
        private Taltezo.UI.WinForms.Controls.StxLabel lblPitchOffsetDef;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel2;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel1;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel3;
    }
}
