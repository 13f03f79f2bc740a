/*
 * Shows a loading message and, once the form is shown, runs a model-loading callback and then a
 * view-loading callback, closing itself right after. The result is OK only when the model callback
 * returns true and the view callback is unset or also returns true; otherwise it is Abort. Both
 * delegates are read only in OnShown, so they must be set before the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.View
{
    public class InitialLoadDialog : Taltezo.UI.WinForms.Forms.DialogBox
    {
        private System.ComponentModel.IContainer components;
        private Taltezo.UI.WinForms.Controls.StxLabel stxLabel1;
        private PictureBox iconBox;

        public LoadDelegate LoadModelDelegate
        { 
            get; 
            set; 
        }

        public LoadDelegate LoadViewDelegate
        { 
            get; 
            set; 
        }

        public InitialLoadDialog()
        {
            InitializeComponent();
            // These must follow InitializeComponent, which sets both flags to true.
            ShowCloseButton = false;
            ShowStatusBar= false; 
            iconBox.Image = StxImages.GetImage(iconBox.Image);
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            
            // Abort is the default, so an unset or failing model callback closes with Abort, and
            // the view callback is then never run.
            DialogResult = DialogResult.Abort;

            if (LoadModelDelegate != null && LoadModelDelegate())
            {
                if (LoadViewDelegate != null)
                {
                    DialogResult = LoadViewDelegate() ? DialogResult.OK : DialogResult.Abort;
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
            }

            CloseDialog();
        }

        public void CloseDialog()
        {
            // A call from another thread is re-sent to the UI thread before Close runs.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CloseDialog));
                return;
            }
            Close();
        }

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
            stxLabel1 = new Taltezo.UI.WinForms.Controls.StxLabel();
            iconBox = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)iconBox).BeginInit();
            SuspendLayout();
            // 
            // cbClose
            // 
            cbClose.Location = new Point(391, 5);
            // 
            // stxLabel1
            // 
            stxLabel1.BackColor = Color.FromArgb(239, 239, 239);
            stxLabel1.FontColour = StxColourTypes.Black;
            stxLabel1.FontType = StxFontTypes.Normal;
            stxLabel1.ForeColor = Color.Black;
            stxLabel1.Location = new Point(134, 43);
            stxLabel1.Name = "stxLabel1";
            stxLabel1.Size = new Size(272, 97);
            stxLabel1.TabIndex = 2;
            stxLabel1.Text = "Loading configuration...";
            stxLabel1.TextAlign = ContentAlignment.MiddleLeft;
            stxLabel1.WordWrap = true;
            // 
            // iconBox
            // 
            iconBox.Location = new Point(12, 43);
            iconBox.Name = "iconBox";
            iconBox.Size = new Size(100, 97);
            iconBox.TabIndex = 3;
            iconBox.TabStop = false;
            // 
            // InitialLoadDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(418, 154);
            Controls.Add(iconBox);
            Controls.Add(stxLabel1);
            Name = "InitialLoadDialog";
            ShowCloseButton = true;
            ShowStatusBar = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "InitialLoadDialog";
            Title = "Loading...";
            Controls.SetChildIndex(stxLabel1, 0);
            Controls.SetChildIndex(iconBox, 0);
            ((System.ComponentModel.ISupportInitialize)iconBox).EndInit();
            ResumeLayout(false);
        }

        public delegate bool LoadDelegate();
    }
}
