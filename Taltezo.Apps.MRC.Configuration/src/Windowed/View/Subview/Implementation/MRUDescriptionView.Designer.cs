using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    partial class MRUDescriptionView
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
            this.grpAnnotation = new Taltezo.UI.WinForms.Controls.StxGroupBox();
            this.txtAnnotation = new Taltezo.UI.WinForms.Controls.StxTextBox();
            this.grpAnnotation.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAnnotation
            // 
            this.grpAnnotation.Controls.Add(this.txtAnnotation);
            this.grpAnnotation.FontType = StxFontTypes.Normal;
            this.grpAnnotation.Location = new System.Drawing.Point(3, 3);
            this.grpAnnotation.Name = "grpAnnotation";
            this.grpAnnotation.Size = new System.Drawing.Size(420, 140);
            this.grpAnnotation.TabIndex = 0;
            this.grpAnnotation.TabStop = false;
            this.grpAnnotation.Text = "MRU annotation";
            // 
            // txtAnnotation
            // 
            this.txtAnnotation.BackgroundColour = StxColourTypes.White;
            this.txtAnnotation.FontType = StxFontTypes.Normal;
            this.txtAnnotation.Location = new System.Drawing.Point(15, 22);
            this.txtAnnotation.Multiline = true;
            this.txtAnnotation.Name = "txtAnnotation";
            this.txtAnnotation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAnnotation.Size = new System.Drawing.Size(390, 100);
            this.txtAnnotation.TabIndex = 0;
            this.txtAnnotation.TextChanged += new System.EventHandler(this.OnAnnotationChanged);
            // 
            // MRUDescriptionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpAnnotation);
            this.Name = "MRUDescriptionView";
            this.Size = new System.Drawing.Size(624, 150);
            this.grpAnnotation.ResumeLayout(false);
            this.grpAnnotation.PerformLayout();
            this.ResumeLayout(false);
        }

        private Taltezo.UI.WinForms.Controls.StxGroupBox grpAnnotation;
        private Taltezo.UI.WinForms.Controls.StxTextBox txtAnnotation;
    }
}
