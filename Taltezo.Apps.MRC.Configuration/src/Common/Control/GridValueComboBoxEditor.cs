/*
 * Drop-down-only combo box that serves as a grid value editor: once validation completes, it
 * passes the selected item's text and its assigned view object to a registered callback, and
 * pressing Return moves focus to the parent so that this happens.
 */
using System.Windows.Forms;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.Common.Control
{
    public class GridValueComboBoxEditor : ComboBox, IGridValueEditor
    {
        private EditorSuccess _callback;
        private IConfigurationViewObject _viewObject;

        public GridValueComboBoxEditor()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public EditorSuccess Callback
        {
            set { _callback = value; }
        }
        public IConfigurationViewObject ViewObject
        {
            protected get { return _viewObject; }
            set { _viewObject = value; }
        }

        protected override void OnValidated(System.EventArgs e)
        {
            if (_callback != null && SelectedItem != null)
            {
                _callback.Invoke(SelectedItem.ToString(), ViewObject);
            }
            base.OnValidated(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if(e.KeyCode == Keys.Return)
            {
                // Moving focus away raises the validation events, and OnValidated then delivers
                // the selection to the callback.
                Parent.Focus();
            }
        }
    }
}
