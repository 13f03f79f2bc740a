/*
 * Base user control that raises configuration and height change events to subscribers, with a
 * nesting counter that lets derived controls mute both events. Derived code pairs SuspendEvents
 * with ResumeEvents around its own changes, and events fire again only once every suspend has been
 * resumed.
 */
using System;
using System.Windows.Forms;

using Taltezo.UI.WinForms.Controls;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Common
{
    public class CommunicationBaseControl : StxUserControl
    {
        /// <summary>
        /// Depth of unmatched SuspendEvents calls; both events are dropped while it is above zero.
        /// </summary>
        private int _disableEventCounter;

        public event EventHandler ConfigurationChanged;
        public event EventHandler HeightChanged;

        protected bool EventsSuspended => this._disableEventCounter > 0;

        /// <summary>
        /// Passes the caller's sender through unchanged, while OnHeightChanged always reports this
        /// control as sender.
        /// </summary>
        protected void OnConfigurationChanged(object sender, EventArgs e)
        {
            if (this.EventsSuspended)
            {
                return;
            }

            this.ConfigurationChanged?.Invoke(sender, e);
        }

        protected void OnHeightChanged(EventArgs e)
        {
            if (this.EventsSuspended)
            {
                return;
            }

            this.HeightChanged?.Invoke(this, e);
        }

        protected void SuspendEvents()
        {
            // Example: two suspends followed by one resume leave the counter at 1, so events stay
            // muted until the second resume.
            ++this._disableEventCounter;
        }

        protected void ResumeEvents()
        {
            // Extra resumes are ignored, so the counter never goes below zero.
            if (this._disableEventCounter > 0)
            {
                --this._disableEventCounter;
            }
        }

        protected static BindingSource DataSourceFromObject(object source)
        {
            return new BindingSource { DataSource = source };
        }
    }
}
