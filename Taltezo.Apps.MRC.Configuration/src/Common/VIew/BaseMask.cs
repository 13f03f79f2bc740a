/*
 * Turns a TextBox into an editor for one value of a configuration view object. The constructor
 * subscribes to the box's key, text and validation events, and private handlers forward each event
 * to a protected virtual hook. Subclasses override those hooks and UpdateConfigurationItem, while
 * FetchData hands the edited values back on a clone.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.Common.VIew
{
    public abstract class BaseMask
    {
        /// <summary>
        /// Returns whether the value is acceptable for the given change type, with the explanation
        /// in message.
        /// </summary>
        public delegate bool ItemValueValidator(IConfigurationViewObject viewObject, ItemChangeType changeType, out string message);

        protected TextBox _target;

        /// <summary>
        /// With a null target nothing is subscribed, and Target stays null for the subclass.
        /// </summary>
        protected BaseMask(TextBox target)
        {
            if (target != null)
            {
                _target = target;
                target.KeyDown += OnTargetKeyDown;
                target.KeyUp += OnTargetKeyUp;
                target.TextChanged += OnTargetTextChanged;
                target.Validating += OnTargetValidating;
            }
        }
        public virtual ItemValueValidator ValueValidator { get; set; }

        public abstract ItemChangeType ChangeType { get; }

        protected TextBox Target
        {
            get { return _target; }
        }

        protected void SupressEvents() { IsEventsSupressed = true; }

        protected void ResumeEvents() { IsEventsSupressed = false; }

        /// <summary>
        /// Only set and cleared here. Each subclass decides in its hooks whether to ignore events
        /// while it is true.
        /// </summary>
        protected bool IsEventsSupressed { get; private set; }

        /// <summary>
        /// The original item is left untouched, because the subclass writes its values into the
        /// clone that is returned.
        /// </summary>
        public IConfigurationViewObject FetchData(IConfigurationViewObject item)
        {
            var clonedItem = (IConfigurationViewObject)item.Clone();

            UpdateConfigurationItem(clonedItem);

            return clonedItem;
        }

        private void OnTargetValidating(object sender, CancelEventArgs e)
        {
            OnTargetValidating(e);
        }

        private void OnTargetTextChanged(object sender, System.EventArgs e)
        {
            OnTargetTextChanged(e);
        }

        private void OnTargetKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnTargetKeyDown(e);
        }

        private void OnTargetKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnTargetKeyUp(e);
        }

        protected virtual void UpdateConfigurationItem(IConfigurationViewObject item) { }
        protected virtual void OnTargetValidating(CancelEventArgs e) { }
        protected virtual void OnTargetTextChanged(System.EventArgs e) { }
        protected virtual void OnTargetKeyDown(System.Windows.Forms.KeyEventArgs e) { }
        protected virtual void OnTargetKeyUp(System.Windows.Forms.KeyEventArgs e) { }
    }
}
