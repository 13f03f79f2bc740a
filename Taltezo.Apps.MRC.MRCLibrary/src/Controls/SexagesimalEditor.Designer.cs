namespace Taltezo.Apps.MRC.MRCLibrary.Controls
{
    partial class SexagesimalEditor
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.numDegrees = new Taltezo.UI.WinForms.Controls.StxNumberTextBox();
            this.numInteger = new Taltezo.UI.WinForms.Controls.StxNumberTextBox();
            this.numDecimal = new Taltezo.UI.WinForms.Controls.StxNumberTextBox();
            this.chkDecSec = new Taltezo.UI.WinForms.Controls.StxCheckBox();
            this.lblDegrees = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblMinutes = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.lblSeconds = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.cbHemisphere = new Taltezo.UI.WinForms.Controls.StxComboBox();
            this.SuspendLayout();
            // 
            // numDegrees
            // 
            this.numDegrees.BackColor = System.Drawing.Color.White;
            this.numDegrees.BackgroundColour = SolteTor.Ui.Drawing.StxColourTypes.Background;
            this.numDegrees.Font = new System.Drawing.Font("Arial", 9F);
            this.numDegrees.FontType = SolteTor.Ui.Drawing.StxFontTypes.Content;
            this.numDegrees.ForeColor = System.Drawing.Color.Black;
            this.numDegrees.Location = new System.Drawing.Point(55, 13);
            this.numDegrees.MaxValue = 90D;
            this.numDegrees.MinValue = 0D;
            this.numDegrees.Name = "numDegrees";
            this.numDegrees.Size = new System.Drawing.Size(25, 21);
            this.numDegrees.TabIndex = 0;
            this.numDegrees.Text = "90";
            this.numDegrees.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numDegrees.Value = 90D;
            this.numDegrees.TextChanged += new System.EventHandler(this.NumericField_TextChanged);
            // 
            // numInteger
            // 
            this.numInteger.BackColor = System.Drawing.Color.White;
            this.numInteger.BackgroundColour = SolteTor.Ui.Drawing.StxColourTypes.Background;
            this.numInteger.Font = new System.Drawing.Font("Arial", 9F);
            this.numInteger.FontType = SolteTor.Ui.Drawing.StxFontTypes.Content;
            this.numInteger.ForeColor = System.Drawing.Color.Black;
            this.numInteger.Location = new System.Drawing.Point(97, 13);
            this.numInteger.MaxValue = 59D;
            this.numInteger.MinValue = 0D;
            this.numInteger.Name = "numInteger";
            this.numInteger.Size = new System.Drawing.Size(25, 21);
            this.numInteger.TabIndex = 1;
            this.numInteger.Text = "33";
            this.numInteger.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numInteger.Value = 33D;
            this.numInteger.TextChanged += new System.EventHandler(this.NumericField_TextChanged);
            // 
            // numDecimal
            // 
            this.numDecimal.BackColor = System.Drawing.Color.White;
            this.numDecimal.BackgroundColour = SolteTor.Ui.Drawing.StxColourTypes.Background;
            this.numDecimal.DecimalNumber = true;
            this.numDecimal.Font = new System.Drawing.Font("Arial", 9F);
            this.numDecimal.FontType = SolteTor.Ui.Drawing.StxFontTypes.Content;
            this.numDecimal.ForeColor = System.Drawing.Color.Black;
            this.numDecimal.Location = new System.Drawing.Point(140, 13);
            this.numDecimal.MaxValue = 59.9999D;
            this.numDecimal.MinValue = 0D;
            this.numDecimal.Name = "numDecimal";
            this.numDecimal.NumberFormat = "0.00##";
            this.numDecimal.Size = new System.Drawing.Size(57, 21);
            this.numDecimal.TabIndex = 2;
            this.numDecimal.Text = "53.3456";
            this.numDecimal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numDecimal.Value = 53.3456D;
            this.numDecimal.TextChanged += new System.EventHandler(this.NumericField_TextChanged);
            // 
            // chkDecSec
            // 
            this.chkDecSec.AutoSize = true;
            this.chkDecSec.Checked = true;
            this.chkDecSec.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDecSec.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkDecSec.FontType = SolteTor.Ui.Drawing.StxFontTypes.Content;
            this.chkDecSec.Location = new System.Drawing.Point(215, 16);
            this.chkDecSec.Name = "chkDecSec";
            this.chkDecSec.Size = new System.Drawing.Size(119, 15);
            this.chkDecSec.TabIndex = 3;
            this.chkDecSec.Text = "Decimal seconds";
            this.chkDecSec.UseVisualStyleBackColor = true;
            this.chkDecSec.CheckedChanged += new System.EventHandler(this.chkDecSec_CheckedChanged);
            // 
            // lblDegrees
            // 
            this.lblDegrees.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Button;
            this.lblDegrees.FontType = SolteTor.Ui.Drawing.StxFontTypes.Content;
            this.lblDegrees.ForeColor = System.Drawing.Color.Black;
            this.lblDegrees.Location = new System.Drawing.Point(83, 16);
            this.lblDegrees.Name = "lblDegrees";
            this.lblDegrees.Size = new System.Drawing.Size(9, 15);
            this.lblDegrees.TabIndex = 4;
            this.lblDegrees.Text = "º";
            this.lblDegrees.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinutes
            // 
            this.lblMinutes.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Button;
            this.lblMinutes.FontType = SolteTor.Ui.Drawing.StxFontTypes.Content;
            this.lblMinutes.ForeColor = System.Drawing.Color.Black;
            this.lblMinutes.Location = new System.Drawing.Point(125, 16);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(9, 15);
            this.lblMinutes.TabIndex = 5;
            this.lblMinutes.Text = "\'";
            this.lblMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSeconds
            // 
            this.lblSeconds.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Button;
            this.lblSeconds.FontType = SolteTor.Ui.Drawing.StxFontTypes.Content;
            this.lblSeconds.ForeColor = System.Drawing.Color.Black;
            this.lblSeconds.Location = new System.Drawing.Point(200, 16);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(9, 15);
            this.lblSeconds.TabIndex = 6;
            this.lblSeconds.Text = "\"";
            this.lblSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbHemisphere
            // 
            this.cbHemisphere.BackColor = System.Drawing.Color.White;
            this.cbHemisphere.Font = new System.Drawing.Font("Arial", 9F);
            this.cbHemisphere.ForeColor = System.Drawing.Color.Black;
            this.cbHemisphere.FormattingEnabled = true;
            this.cbHemisphere.Items.AddRange(new object[] {
            "N",
            "S"});
            this.cbHemisphere.Location = new System.Drawing.Point(9, 12);
            this.cbHemisphere.Name = "cbHemisphere";
            this.cbHemisphere.Size = new System.Drawing.Size(38, 23);
            this.cbHemisphere.TabIndex = 7;
            this.cbHemisphere.Text = "N";
            this.cbHemisphere.SelectedIndexChanged += new System.EventHandler(this.NumericField_TextChanged);
            // 
            // SexagesimalEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbHemisphere);
            this.Controls.Add(this.lblSeconds);
            this.Controls.Add(this.lblMinutes);
            this.Controls.Add(this.lblDegrees);
            this.Controls.Add(this.chkDecSec);
            this.Controls.Add(this.numDecimal);
            this.Controls.Add(this.numInteger);
            this.Controls.Add(this.numDegrees);
            this.Name = "SexagesimalEditor";
            this.Size = new System.Drawing.Size(363, 48);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Taltezo.UI.WinForms.Controls.StxNumberTextBox numDegrees;
        private Taltezo.UI.WinForms.Controls.StxNumberTextBox numInteger;
        private Taltezo.UI.WinForms.Controls.StxNumberTextBox numDecimal;
        private Taltezo.UI.WinForms.Controls.StxCheckBox chkDecSec;
        private Taltezo.UI.WinForms.Controls.StxLabel lblDegrees;
        private Taltezo.UI.WinForms.Controls.StxLabel lblMinutes;
        private Taltezo.UI.WinForms.Controls.StxLabel lblSeconds;
        private Taltezo.UI.WinForms.Controls.StxComboBox cbHemisphere;
    }
}
