/*
 * Shows fixed help text on bracket offset angles and hands Close button clicks to the CloseView
 * event, so the host decides how to dismiss it.
 */
using System;
using System.Windows.Forms;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Wizards
{
    public partial class MisalignmentHelp : Taltezo.UI.WinForms.Controls.StxUserControl
    {
        private readonly TaltezoProduct _product;
        public event System.EventHandler CloseView;
        public MisalignmentHelp(TaltezoProduct product)
        {
            InitializeComponent();
            _product = product;
        }

        private void stxButton1_Click(object sender, EventArgs e)
        {
            // Passes the clicked button, not this control, as the sender.
            CloseView?.Invoke(sender, e);
        }

    }
}
