using System;
using System.Drawing;
using System.Windows.Forms;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.Apps.MRC.Configuration.Common.Control
{
    /// <summary>
    /// Editing control of a DataGridViewTripleCell: three text boxes side by side, one per
    /// component. A changed value is checked against Mininum/Maximum and through
    /// TripleValueValidating when the grid reads it back; a rejected value is replaced by the
    /// handlers' ValidValue, or by the value the edit started with.
    /// </summary>
    public class DataGridViewTripleEditor : UserControl, IDataGridViewEditingControl
    {
        /// <summary>
        /// Always three boxes; OnLayout and ReadValue index them as 0, 1 and 2.
        /// </summary>
        private readonly TextBox[] _boxes;
        private DataGridViewTripleValue _value;
        /// <summary>
        /// True while ShowValue writes without notifying, so text set from code does not mark the
        /// cell dirty.
        /// </summary>
        private bool _suspendChanges;

        public DataGridViewTripleEditor()
        {
            _boxes = new[] {new TextBox(), new TextBox(), new TextBox()};
            foreach (var box in _boxes)
            {
                box.BorderStyle = BorderStyle.None;
                box.TextChanged += OnBoxTextChanged;
                Controls.Add(box);
            }
        }

        public event EventHandler<DataGridViewEditorValidationEventArgs> TripleValueValidating;

        public int Precision { get; set; } = 2;

        public DataGridViewTripleValue Mininum { get; set; }

        public DataGridViewTripleValue Maximum { get; set; }

        /// <summary>
        /// Setting Value shows it without marking the edit as changed. It also becomes the fallback
        /// restored when a later edit is rejected.
        /// </summary>
        public DataGridViewTripleValue Value
        {
            get { return _value; }
            set
            {
                _value = value;
                ShowValue(value, false);
            }
        }

        #region IDataGridViewEditingControl

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get { return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
            // Text from the grid is shown with notification, so the cell becomes dirty. A value
            // that is not a string is parsed as empty text.
            set { ShowValue(DataGridViewTripleValue.Parse(value as string ?? string.Empty), true); }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public Cursor EditingPanelCursor => Cursors.IBeam;

        public bool RepositionEditingControlOnValueChange => false;

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            BackColor = dataGridViewCellStyle.BackColor;
            foreach (var box in _boxes)
            {
                box.Font = dataGridViewCellStyle.Font;
                box.BackColor = dataGridViewCellStyle.BackColor;
                box.ForeColor = dataGridViewCellStyle.ForeColor;
            }
        }

        /// <summary>
        /// Caret and delete keys stay in the box, so they edit text instead of moving the grid's
        /// current cell. Other keys go to the grid whenever it asks for them.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Validation runs only after a box has changed; an untouched edit returns what the boxes
        /// show. A rejected value returns the restored value instead.
        /// </summary>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            var candidate = ReadValue();
            if (EditingControlValueChanged)
            {
                candidate = Validate(candidate);
            }

            return candidate.ToString(Precision);
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                _boxes[0].SelectAll();
            }
            _boxes[0].Focus();
        }

        #endregion

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // The first two boxes each get a third of the width, rounded down, and the last box
            // takes the rest. Example: width 100 gives 33, 33 and 34.
            int width = ClientSize.Width / 3;
            _boxes[0].Bounds = new Rectangle(0, 0, width, ClientSize.Height);
            _boxes[1].Bounds = new Rectangle(width, 0, width, ClientSize.Height);
            _boxes[2].Bounds = new Rectangle(2 * width, 0, ClientSize.Width - 2 * width, ClientSize.Height);
        }

        private DataGridViewTripleValue ReadValue()
        {
            return new DataGridViewTripleValue(
                ENFormat.StringToFloat(_boxes[0].Text),
                ENFormat.StringToFloat(_boxes[1].Text),
                ENFormat.StringToFloat(_boxes[2].Text));
        }

        private void ShowValue(DataGridViewTripleValue value, bool notifyChange)
        {
            // Precision 2 gives "0.00", so 1.5 shows as "1.50". Precision 0 or below gives "0".
            string format = Precision > 0 ? "0." + new string('0', Precision) : "0";
            // With notification, each box write raises the dirty flag. The flag is cleared
            // afterwards so later typing still notifies.
            _suspendChanges = !notifyChange;
            // A null value clears all three boxes.
            _boxes[0].Text = value == null ? string.Empty : ENFormat.FloatToString(value.First, format);
            _boxes[1].Text = value == null ? string.Empty : ENFormat.FloatToString(value.Second, format);
            _boxes[2].Text = value == null ? string.Empty : ENFormat.FloatToString(value.Third, format);
            _suspendChanges = false;
        }

        private DataGridViewTripleValue Validate(DataGridViewTripleValue candidate)
        {
            var e = new DataGridViewEditorValidationEventArgs(candidate);
            // An out-of-range value gets the range message without asking the handlers. Only
            // values within range reach TripleValueValidating.
            if (!InRange(candidate))
            {
                e.Message = $"Value must be within {Mininum} and {Maximum}";
            }
            else
            {
                TripleValueValidating?.Invoke(this, e);
            }

            // Rejected only when not Valid and there is a replacement value or a message. A value
            // that is not Valid but has neither is accepted.
            bool rejected = !e.Valid && (e.ValidValue != null || !string.IsNullOrEmpty(e.Message));
            if (EditingControlDataGridView?.CurrentCell != null)
            {
                // Cleared on acceptance, so a later good value removes an earlier error from the
                // cell.
                EditingControlDataGridView.CurrentCell.ErrorText = rejected ? e.Message ?? string.Empty : string.Empty;
            }

            if (!rejected)
            {
                _value = candidate;
                return candidate;
            }

            // Fallback order: the handlers' ValidValue, then the last accepted or set value, then
            // a default triple. Setting Value refreshes the boxes without marking them changed.
            var restored = e.ValidValue ?? _value ?? new DataGridViewTripleValue();
            Value = restored;
            return restored;
        }

        private bool InRange(DataGridViewTripleValue v)
        {
            // A NaN in any component fails, even when no limits are set.
            if (float.IsNaN(v.First) || float.IsNaN(v.Second) || float.IsNaN(v.Third))
            {
                return false;
            }

            // Limits are inclusive and checked per component; a null limit leaves that side open.
            return (Mininum == null || (v.First >= Mininum.First && v.Second >= Mininum.Second && v.Third >= Mininum.Third))
                && (Maximum == null || (v.First <= Maximum.First && v.Second <= Maximum.Second && v.Third <= Maximum.Third));
        }

        private void OnBoxTextChanged(object sender, EventArgs e)
        {
            if (_suspendChanges)
            {
                return;
            }

            // Marks the cell dirty so that the grid reads the value back, which runs validation.
            EditingControlValueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }
    }
}
