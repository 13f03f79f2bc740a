/*
 * Fills a sub-view slot with one docked label that shows a message, by default the not-available
 * text. Its ISubView members accept calls but do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View
{
    public partial class NotAvailableView : Taltezo.UI.WinForms.Controls.StxUserControl, ISubView
    {
        private const string DEFAULT_LABEL = "Feature not available for this product";
        public NotAvailableView()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which creates messageLabel; assigning
            // earlier would dereference null.
            Message = DEFAULT_LABEL;
        }

        /// <summary>
        /// Reads and writes the label text directly, so callers can replace the default message.
        /// </summary>
        public string Message
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }

        #region ISubView Members

        public event System.EventHandler DataChanged;

        public void ShowView()
        {

        }

        public void HideView()
        {

        }

        public TaltezoProduct Product { get; set; }


        public void SetControlProperties(string controlName, Point location, bool visible)
        {
            //Nothing
        }
        public void InitializeView(System.Collections.Generic.IDictionary<string, ConfigurationPanelSpecification> panels)
        {
            
        }

        #endregion

        /// <summary>
        /// Raises DataChanged with this view as sender; the null-conditional call does nothing when
        /// no handler is attached.
        /// </summary>
        protected virtual void OnDataChanged()
        {
            DataChanged?.Invoke(this, EventArgs.Empty);
        }

    }
}
