/*
 * Single-line text editor for a property grid cell. When focus leaves it, an optional mask
 * validator checks the value. If the check fails, the validator's message is shown through the
 * error provider. If it passes, the error is cleared, the text and view object go to the callback,
 * and MaskValidated is raised. Enter commits by moving focus to the parent, and Escape first
 * restores the first non-empty text that was assigned.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Taltezo.UI.WinForms.Drawing.Vessel;
using Taltezo.Apps.MRC.Configuration.Common.VIew;

namespace Taltezo.Apps.MRC.Configuration.Common.Control
{
    /// <summary>
    /// Inline <see cref="TextBox"/> for PropertyGrid cells, used for editing.
    /// The callback is called when editing is finished succesfully.
    /// </summary>
    public class GridValueTextboxEditor : TextBox, IGridValueEditor
    {
        /// <summary>
        /// Receives the final text and view object after validation succeeds; null means nobody is
        /// notified.
        /// </summary>
        private EditorSuccess _callback;
        private ErrorProvider _errorProvider;
        /// <summary>
        /// Holds the first non-empty text assigned through Text; Escape restores it.
        /// </summary>
        private string _originalText;

        public event EventHandler MaskValidated;

        public GridValueTextboxEditor()
        {
            Multiline = false;
            AcceptsReturn = true;
        }

        /// <summary>
        /// Sealed so a derived class cannot change the behaviour of the assignment made in the
        /// constructor.
        /// </summary>
        public sealed override bool Multiline
        {
            get { return base.Multiline; }
            set { base.Multiline = value; }
        }

        public BaseMask Mask { get; set; }

        public EditorSuccess Callback
        {
            set { _callback = value; }
        }

        public IConfigurationViewObject ViewObject { get; set; }

        public ErrorProvider ErrorProvider
        {
            set { _errorProvider = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Only the first non-empty value is kept: setting "5" and then "7" leaves
                // _originalText as "5".
                if (string.IsNullOrEmpty(_originalText))
                {
                    _originalText = value;
                }
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);

            // Without a mask validator, this handler accepts any text.
            if (Mask?.ValueValidator == null)
                return;

            IConfigurationViewObject view = Mask.FetchData(ViewObject);
            string errorMessage;

            // A true result from the validator means the value is invalid; OR-ing keeps a cancel
            // already set by base handlers.
            e.Cancel |= Mask.ValueValidator(view, Mask.ChangeType, out errorMessage);

            if (!e.Cancel)
                return;

            // The message is shown only on failure, and cancelling Validating keeps focus in the
            // box.
            if (_errorProvider != null)
            {
                _errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleRight);
                _errorProvider.SetError(this, errorMessage);
            }
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);

            // Reached only when Validating was not cancelled, so any earlier error icon is removed
            // here.
            _errorProvider?.SetError(this, string.Empty);

            // The callback runs before MaskValidated subscribers are notified.
            _callback?.Invoke(Text, ViewObject);

            OnMaskValidated(e);
        }

        protected virtual void OnMaskValidated(EventArgs e)
        {
            MaskValidated?.Invoke(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Enforce focus change when enter is pressed for these fields. This will focus the cell editor itself.
            if (e.KeyCode == Keys.Return)
            {
                // Moving focus to the parent raises Validating and Validated, which commit the
                // value.
                Parent.Focus();
                return;
            }

            // If Escape is pressed reset to origial text, and focus the cell editor without changing the value.
            if (e.KeyCode == Keys.Escape)
            {
                // The restored text then goes through the same validation and callback when focus
                // moves away.
                Text = _originalText;
                Parent.Focus();
                e.Handled = true;
            }
        }
    }
}
