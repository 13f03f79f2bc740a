using Taltezo.UI.WinForms.Controls;
using Taltezo.UI.WinForms.Forms;
using Taltezo.UI.WinForms.Properties;
using System.ComponentModel;

using SolteTor.Ui.Drawing;

namespace Taltezo.UI.WinForms.Forms
{

    public class ShutdownMessage : DialogBox
    {
        private System.ComponentModel.IContainer components;
        private Taltezo.UI.WinForms.Controls.StxLabel lblMessage;
        private System.Windows.Forms.PictureBox picShutdown;

        public ShutdownMessage()
        {
            InitializeComponent();
        }


        public void RestartMode()
        {            
            this.picShutdown.Image =  StxImages.GetImage(Resources.Restart96x96);
            this.lblMessage.Text = "Please wait while the system is restarting...";
            this.Title = "Restarting";
        }

        public void ShutdownMode()
        {
            this.picShutdown.Image = StxImages.GetImage(Resources.Shutdown96x96);
            this.lblMessage.Text = "Please wait while the system is shutting down...";
            this.Title = "Shutting down";
        }

        public void LoggOffMode()
        {
            this.picShutdown.Image = StxImages.GetImage(Resources.Shutdown96x96);
            this.lblMessage.Text = "Please wait while the system loggs you off...";
            this.Title = "Logging off";
        }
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.picShutdown = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picShutdown)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Highlight;
            this.lblMessage.FontType = SolteTor.Ui.Drawing.StxFontTypes._12Bold;
            this.lblMessage.ForeColor = System.Drawing.Color.Black;
            this.lblMessage.Location = new System.Drawing.Point(114, 44);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(292, 96);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Please wait while the system is shutting down...";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picShutdown
            // 
            this.picShutdown.Image = global::Taltezo.UI.WinForms.Properties.Resources.Restart96x96;
            this.picShutdown.Location = new System.Drawing.Point(12, 44);
            this.picShutdown.Name = "picShutdown";
            this.picShutdown.Size = new System.Drawing.Size(96, 96);
            this.picShutdown.TabIndex = 2;
            this.picShutdown.TabStop = false;
            // 
            // ShutdownMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 155);
            this.Controls.Add(this.picShutdown);
            this.Controls.Add(this.lblMessage);
            this.Name = "ShutdownMessage";
            this.ShowStatusBar = false;
            this.Sizable = false;
            this.Text = "ShutdownMessage";
            this.Title = "System is shutting down";
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.Controls.SetChildIndex(this.picShutdown, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picShutdown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
