/*
 * Edits a free-text MRU annotation in a multiline box. Values set in code go in with events
 * suspended, and only user typing raises OnDataChanged.
 */
using System;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    public partial class MRUDescriptionView : BaseView, IMRUDescriptionView
    {
        public MRUDescriptionView()
            : base(TaltezoProduct.MRU)
        {
            InitializeComponent();
        }

        public string Annotation
        {
            get { return txtAnnotation.Text; }
            set
            {
                // Suspending events keeps a value loaded into the box from being reported as a
                // user change.
                SuspendEvents();
                txtAnnotation.Text = value;
                ResumeEvents();
            }
        }

        private void OnAnnotationChanged(object sender, EventArgs e)
        {
            if (!EventsSuspended)
            {
                OnDataChanged(e);
            }
        }
    }
}
