using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    partial class MruAlertHandlingView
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
            this.grpAlertHandling = new Taltezo.UI.WinForms.Controls.StxGroupBox();
            this.lblAlertMode = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.alertMode = new System.Windows.Forms.NumericUpDown();
            this.grpAlertHandling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alertMode)).BeginInit();
            this.SuspendLayout();
            // 
            // grpAlertHandling
            // 
            this.grpAlertHandling.Controls.Add(this.lblAlertMode);
            this.grpAlertHandling.Controls.Add(this.alertMode);
            this.grpAlertHandling.FontType = StxFontTypes.Normal;
            this.grpAlertHandling.Location = new System.Drawing.Point(3, 3);
            this.grpAlertHandling.Name = "grpAlertHandling";
            this.grpAlertHandling.Size = new System.Drawing.Size(300, 60);
            this.grpAlertHandling.TabIndex = 0;
            this.grpAlertHandling.TabStop = false;
            this.grpAlertHandling.Text = "Alert handling";
            // 
            // lblAlertMode
            // 
            this.lblAlertMode.AutoSize = true;
            this.lblAlertMode.FontColour = StxColourTypes.Black;
            this.lblAlertMode.FontType = StxFontTypes.Normal;
            this.lblAlertMode.Location = new System.Drawing.Point(15, 27);
            this.lblAlertMode.Name = "lblAlertMode";
            this.lblAlertMode.Size = new System.Drawing.Size(70, 15);
            this.lblAlertMode.TabIndex = 0;
            this.lblAlertMode.Text = "Alert mode";
            // 
            // alertMode
            // 
            this.alertMode.Location = new System.Drawing.Point(150, 23);
            this.alertMode.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.alertMode.Name = "alertMode";
            this.alertMode.Size = new System.Drawing.Size(120, 21);
            this.alertMode.TabIndex = 1;
            this.alertMode.ValueChanged += new System.EventHandler(this.OnAlertModeChanged);
            // 
            // MruAlertHandlingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpAlertHandling);
            this.Name = "MruAlertHandlingView";
            this.Size = new System.Drawing.Size(624, 70);
            this.grpAlertHandling.ResumeLayout(false);
            this.grpAlertHandling.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alertMode)).EndInit();
            this.ResumeLayout(false);
        }

        private Taltezo.UI.WinForms.Controls.StxGroupBox grpAlertHandling;
        private Taltezo.UI.WinForms.Controls.StxLabel lblAlertMode;
        private System.Windows.Forms.NumericUpDown alertMode;
    }
}
