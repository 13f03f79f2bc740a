namespace Taltezo.Apps.MRC.Configuration.Windowed.View
{
    partial class NotAvailableView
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
            this.messageLabel = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Enabled;
            this.messageLabel.FontType = SolteTor.Ui.Drawing.StxFontTypes.LargeFont;
            this.messageLabel.ForeColor = System.Drawing.Color.Black;
            this.messageLabel.Location = new System.Drawing.Point(0, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(422, 431);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "Feature not available for this product";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NotAvailableView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.messageLabel);
            this.Name = "NotAvailableView";
            this.Size = new System.Drawing.Size(422, 431);
            this.ResumeLayout(false);

        }

        #endregion

        private Taltezo.UI.WinForms.Controls.StxLabel messageLabel;



    }
}
