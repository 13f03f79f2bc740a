/*
 * Edits the MRU alert handling value with a spin box limited to 0–65535, the range of ushort.
 * Values set in code are written with events suspended, and only user changes raise OnDataChanged.
 */
using System;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    public partial class MruAlertHandlingView : BaseView, IMruAlertHandlingView
    {
        public MruAlertHandlingView(TaltezoProduct p)
            : base(p)
        {
            InitializeComponent();
        }

        public ushort AlertHandlingValue
        {
            // The designer limits the spin box to 0–65535, so the cast to ushort stays within
            // range.
            get { return (ushort)alertMode.Value; }
            set
            {
                SuspendEvents();
                alertMode.Value = value;
                ResumeEvents();
            }
        }

        private void OnAlertModeChanged(object sender, EventArgs e)
        {
            if (!EventsSuspended)
            {
                OnDataChanged(e);
            }
        }
    }
}
