using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Taltezo.UI.WinForms.Controls
{
    /// <summary>
    /// A text column whose editor takes only characters matching RegexPattern, and whose cells
    /// refuse a number outside Minimum..Maximum.
    /// </summary>
    public class DataGridViewLimitedTextBoxColumn : DataGridViewTextBoxColumn
    {
        private DataGridView _grid;

        public string RegexPattern { get; set; } = ".";

        public float Minimum { get; set; } = float.MinValue;

        public float Maximum { get; set; } = float.MaxValue;

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            if (_grid != null)
            {
                _grid.EditingControlShowing -= OnEditingControlShowing;
                _grid.CellValidating -= OnCellValidating;
            }
            _grid = DataGridView;
            if (_grid != null)
            {
                _grid.EditingControlShowing += OnEditingControlShowing;
                _grid.CellValidating += OnCellValidating;
            }
        }

        private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= OnEditorKeyPress;
            if (_grid.CurrentCell != null && _grid.CurrentCell.OwningColumn == this)
            {
                e.Control.KeyPress += OnEditorKeyPress;
            }
        }

        private void OnEditorKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !Regex.IsMatch(e.KeyChar.ToString(), RegexPattern))
            {
                e.Handled = true;
            }
        }

        private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != Index)
            {
                return;
            }
            float value;
            IFormatProvider provider = DefaultCellStyle.FormatProvider ?? CultureInfo.CurrentCulture;
            if (float.TryParse(Convert.ToString(e.FormattedValue, provider), NumberStyles.Float, provider, out value) && (value < Minimum || value > Maximum))
            {
                _grid.Rows[e.RowIndex].ErrorText = string.Format(CultureInfo.InvariantCulture, "{0} must lie between {1} and {2}", HeaderText, Minimum, Maximum);
                e.Cancel = true;
            }
            else
            {
                _grid.Rows[e.RowIndex].ErrorText = string.Empty;
            }
        }
    }
}
