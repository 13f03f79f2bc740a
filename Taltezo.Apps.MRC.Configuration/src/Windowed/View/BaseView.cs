using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.WinForms.Controls;
using SolteTor.Ui.Drawing;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using System.Collections.Generic;
using System.Drawing;
using Taltezo.Apps.MRC.Configuration.Windowed.Model;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View {
    /// <summary>
    /// Provides a base class for sub views.
    /// </summary>
    /// <remarks>
    /// The base view contains an event for changed data.
    /// </remarks>
    public class BaseView : StxUserControl, ISubView {
        /// <summary>
        /// Parameterless constructor, as the Windows Forms designer needs one; it uses the MRC
        /// product.
        /// </summary>
        public BaseView()
            : this(TaltezoProduct.MRC) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseView"/> class.
        /// </summary>
        /// <param name="p">
        /// The product.
        /// </param>
        public BaseView(TaltezoProduct p) {
            // Product is set before InitializeComponent, so it is already available during
            // initialisation.
            Product = p;
            InitializeComponent();

            // I have no idea of what's so private about Visible. The property is described as follows:
            //
            // "Gets or sets a value indicating whether the control and all its child controls are displayed.
            // true if the control and all its child controls are displayed; otherwise, false. "
            Visible = false;

            StxColours.SystemColoursChanged += OnSystemColoursChanged;
        }

        /// <summary>
        /// Gets or sets the product this view belongs to.
        /// </summary>
        public TaltezoProduct Product { get; protected set; }

        /// <summary>
        /// The find control recursive is a recursive search through child controls of the control (named container),
        /// </summary>
        /// <param name="container">
        /// The container.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <returns>
        /// Control.
        /// </returns>
        protected Control FindControlRecursive(Control container, string name) {
            // Depth-first and case-insensitive: the container itself is checked first, then each
            // child's subtree in order, matching either Text or Name. The first hit wins, and null
            // comes back when nothing matches.
            if (string.Equals(container.Text, name, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(container.Name, name, StringComparison.OrdinalIgnoreCase))
                return container;
            // FirstOrDefault stops the lazy Select at the first match, so later subtrees are not
            // searched.
            return container.Controls.Cast<Control>().Select(ctrl => FindControlRecursive(ctrl, name))
                .FirstOrDefault(foundCtrl => foundCtrl != null);
        }

        #region ISubView Members

        /// <summary>
        /// Event that is raised when the view's data has changed.
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// Method for raising <see cref="DataChanged"/>.
        /// </summary>
        public virtual void RaiseDataChangedEvent() {
            // DataChanged fires only between ShowView and HideView; at other times the call does
            // nothing.
            if (EnableDataChangedEvent && DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        /// <summary>
        /// Shows the view.
        /// </summary>
        public virtual void ShowView() {
            // The flag is set before the view becomes visible, so DataChanged raised by
            // VisibleChanged handlers is delivered.
            EnableDataChangedEvent = true;
            Visible = true;
        }

        /// <summary>
        /// Hides the view.
        /// </summary>
        public virtual void HideView() {
            // The flag is cleared before hiding, so DataChanged raised while the view hides is
            // dropped.
            EnableDataChangedEvent = false;
            Visible = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this panel may be moved or not.
        /// </summary>
        public bool Fixed { get; set; }

        /// <summary>
        /// The set control properties.
        /// </summary>
        /// <param name="controlName">
        /// The control name.
        /// </param>
        /// <param name="location">
        /// The new location 
        /// </param>
        /// <param name="visible"></param>
        public void SetControlProperties(string controlName, Point location, bool visible) {
            // A name that matches no control is ignored without error.
            Control ctrlToBeMoved = FindControlRecursive(this, controlName);
            if (ctrlToBeMoved != null) {
                ctrlToBeMoved.Visible = visible;
                ctrlToBeMoved.Location = location;
            }
        }

        /// <summary>
        /// The initialize control panel specifications.
        /// </summary>
        public void InitializeView(IDictionary<string,ConfigurationPanelSpecification> panels) {
            // A null or empty dictionary leaves every control as it is. Keys are not used; each
            // spec's own Name picks the control.
            if (panels != null && panels.Count > 0){
                foreach (ConfigurationPanelSpecification spec in panels.Values) {
                    SetControlProperties(spec.Name, spec.Location, spec.Visible);
                }
            }
        }

        #endregion

        /// <summary>
        /// Number of times <see cref="SuspendEvents"/> has been called without calling <see cref="ResumeEvents"/>.
        /// </summary>
        private int _eventsSuspendedCount;

        /// <summary>
        /// Gets a value indicating whether events are suspended.
        /// </summary>
        protected bool EventsSuspended {
            get { return _eventsSuspendedCount > 0; }
        }

        /// <summary>
        /// False until ShowView is called. Only ShowView and HideView change it.
        /// </summary>
        protected bool EnableDataChangedEvent { get; private set; }

        /// <summary>
        /// Suspends event notification. This means that none of the events that this view provides will be triggered.
        /// </summary>
        /// <seealso cref="ResumeEvents"/>
        protected void SuspendEvents() {
            _eventsSuspendedCount++;
        }

        /// <summary>
        /// Resumes event notification.
        /// </summary>
        /// <seealso cref="SuspendEvents"/>
        protected void ResumeEvents() {
            // The count never goes below zero, so a surplus ResumeEvents is ignored. Nested
            // Suspend/Resume pairs must balance before EventsSuspended turns false.
            if (_eventsSuspendedCount > 0)
                _eventsSuspendedCount--;
        }

        /// <summary>
        /// Raises the <see cref="DataChanged"/> event.
        /// </summary>
        /// <param name="e">Arguments for the event.</param>
        protected void OnDataChanged(EventArgs e) {
            // Same gate as RaiseDataChangedEvent, but the caller's event arguments are passed
            // through.
            if (DataChanged != null && EnableDataChangedEvent)
                DataChanged(this, e);
        }

        /// <summary>
        /// Event handler for system colour changes. When system colours change, we update our colours.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnSystemColoursChanged(object sender, EventArgs e) {
            UpdateColours();
        }

        /// <summary>
        /// Utility function for creating a BindingSource that is bound to another data source.
        /// </summary>
        /// <param name="source">Source of the data.</param>
        /// <returns>Binding source.</returns>
        protected static BindingSource DataSourceFromObject(Object source) {
            return new BindingSource {DataSource = source};
        }

        /// <summary>
        /// Called when control should be created.
        /// </summary>
        protected override void OnCreateControl() {
            base.OnCreateControl();

            // Colours are applied once the control is created and again on every system colour
            // change.
            UpdateColours();
        }

        /// <summary>
        /// Update colours.
        /// </summary>
        protected virtual void UpdateColours() {}

        /// <summary>
        /// Clean-up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing) {
            if (disposing)
                StxColours.SystemColoursChanged -= OnSystemColoursChanged;
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
