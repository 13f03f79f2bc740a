namespace Taltezo.Apps.MRC.Configuration.Windowed.View
{
    partial class MainView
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
            this.screenList = new Taltezo.UI.WinForms.Controls.StxListBox();
            this.subViewPanel = new System.Windows.Forms.Panel();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.lblAddress = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.txtAddress = new Taltezo.UI.WinForms.Controls.StxTextBox();
            this.lblStatus = new Taltezo.UI.WinForms.Controls.StxLabel();
            this.configurationSource = new Taltezo.Apps.MRC.Configuration.View.ConfigurationSource();
            this.statusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenList
            // 
            this.screenList.Dock = System.Windows.Forms.DockStyle.Left;
            this.screenList.IntegralHeight = false;
            this.screenList.Name = "screenList";
            this.screenList.Size = new System.Drawing.Size(190, 472);
            this.screenList.TabIndex = 0;
            this.screenList.SelectedIndexChanged += new System.EventHandler(this.OnScreenListSelectedIndexChanged);
            // 
            // subViewPanel
            // 
            this.subViewPanel.AutoScroll = true;
            this.subViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subViewPanel.Name = "subViewPanel";
            this.subViewPanel.TabIndex = 1;
            // 
            // statusPanel
            // 
            this.statusPanel.Controls.Add(this.lblAddress);
            this.statusPanel.Controls.Add(this.txtAddress);
            this.statusPanel.Controls.Add(this.lblStatus);
            this.statusPanel.Controls.Add(this.configurationSource);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(900, 28);
            this.statusPanel.TabIndex = 2;
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(3, 6);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(50, 17);
            this.lblAddress.Text = "Unit:";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(55, 3);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(130, 21);
            this.txtAddress.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.Location = new System.Drawing.Point(192, 6);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(494, 17);
            // 
            // configurationSource
            // 
            this.configurationSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.configurationSource.Location = new System.Drawing.Point(690, 0);
            this.configurationSource.Name = "configurationSource";
            this.configurationSource.Size = new System.Drawing.Size(207, 28);
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.subViewPanel);
            this.Controls.Add(this.screenList);
            this.Controls.Add(this.statusPanel);
            this.MinimumSize = new System.Drawing.Size(900, 600);
            this.Name = "MainView";
            this.Size = new System.Drawing.Size(900, 600);
            this.statusPanel.ResumeLayout(false);
            this.statusPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Taltezo.UI.WinForms.Controls.StxListBox screenList;
        private System.Windows.Forms.Panel subViewPanel;
        private System.Windows.Forms.Panel statusPanel;
        private Taltezo.UI.WinForms.Controls.StxLabel lblAddress;
        private Taltezo.UI.WinForms.Controls.StxTextBox txtAddress;
        private Taltezo.UI.WinForms.Controls.StxLabel lblStatus;
        private Taltezo.Apps.MRC.Configuration.View.ConfigurationSource configurationSource;
    }
}
