/*
 * Draws and edits a grid cell whose value holds three floats. The cell's width is split into three
 * side-by-side sections, each with its own border and number. Painting formats each number with a
 * zero-padded pattern built from Precision and fills the background with SolidBrushes kept in a
 * per-cell cache; that cache is emptied when the system colours change and its brushes are
 * disposed with the cell. When editing starts, the cell copies Precision and the limits into a
 * DataGridViewTripleEditor. If Validating has subscribers, the editor's validation runs through
 * this cell's Validating event and the outcome is copied back onto the editor's arguments, until
 * DetachEditingControl unhooks it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Taltezo.Infrastructure.i18n;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Common.Control
{
    public class DataGridViewTripleCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Holds one SolidBrush per colour, so repeated paints with the same back colour reuse a
        /// brush. Entries are added only by GetBrush and dropped only when the system colours
        /// change.
        /// </summary>
        private readonly Dictionary<Color, Brush> _brushCache;

        public DataGridViewTripleCell()
        {
            _brushCache = new Dictionary<Color, Brush>();
            // The static event holds a reference to this cell until Dispose unsubscribes. The
            // handler empties the brush cache so brushes for outdated colours are not reused.
            StxColours.SystemColoursChanged += OnSystemColoursChanged;
        }

        /// <summary>
        /// When true and the cell state is read-only, Paint draws the numbers in
        /// StxColours.LabelText instead of the style's fore colour.
        /// </summary>
        public bool IndicateReadOnly { get; set; }

        /// <summary>
        /// Sets the number of decimals drawn. 2 gives the format "0.00", and 0 or a negative value
        /// gives "0" (see FormatString). InitializeEditingControl also hands it to the editor.
        /// </summary>
        public int Precision { get; set; } = 2;

        /// <summary>
        /// This limit is passed unchanged to the editor in InitializeEditingControl; the cell never
        /// compares values against it.
        /// </summary>
        public DataGridViewTripleValue Mininum { get; set; }

        public DataGridViewTripleValue Maximum { get; set; }

        /// <summary>
        /// Copies the cell-specific settings onto the base clone; the limits are shared by
        /// reference. The clone's Validating is hooked to this cell's forwarding handler, so
        /// validation raised on the clone reaches this cell's Validating subscribers with the clone
        /// as sender.
        /// </summary>
        public override object Clone()
        {
            DataGridViewTripleCell clone = base.Clone() as DataGridViewTripleCell;

            if (clone == null)
            {
                throw new InvalidOperationException("Incompatible base type");
            }

            clone.IndicateReadOnly = IndicateReadOnly;
            clone.Precision = Precision;
            clone.Mininum = Mininum;
            clone.Maximum = Maximum;
            clone.Validating += OnValidating;
            return clone;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder(64);
            stringBuilder.Append("DataGridViewDividedCell { ColumnIndex=");
            stringBuilder.Append(ColumnIndex.ToString(ENFormat.FrameworkCulture));
            stringBuilder.Append(", RowIndex=");
            stringBuilder.Append(RowIndex.ToString(ENFormat.FrameworkCulture));
            stringBuilder.Append(" }");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Only a DataGridViewTripleValue gets the three-part drawing; any other value, including
        /// null, is painted by the ordinary text-box cell. On the custom path paintParts is not
        /// consulted, so background, borders and text are drawn together.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            DataGridViewTripleValue validValue = value as DataGridViewTripleValue;

            if (validValue != null)
            {
                bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
                bool readOnly = (cellState & DataGridViewElementStates.ReadOnly) != 0;

                // A selected cell uses the selection back colour, otherwise the style's back
                // colour; the brush comes from the per-cell cache.
                Brush background = GetBrush((selected) ? cellStyle.SelectionBackColor : cellStyle.BackColor);

                // BorderWidths packs left, top, right and bottom into X, Y, Width and Height. The
                // rectangle's Right and Bottom are therefore left+right and top+bottom, which is
                // what each text area shrinks by below; for example left 0 and right 1 give Right
                // 1.
                Rectangle borderWidths = BorderWidths(advancedBorderStyle);

                // draw the background
                graphics.FillRectangle(background, cellBounds);

                // get the bounds
                Rectangle firstCellBounds = new Rectangle(cellBounds.Left, cellBounds.Top, cellBounds.Width / 3, cellBounds.Height);
                // The first two sections get a third of the width each, rounded down by integer
                // division.
                Rectangle secondCellBounds = new Rectangle(firstCellBounds.Right, cellBounds.Top, cellBounds.Width / 3, cellBounds.Height);
                // The third section takes the remainder so no pixels are lost: a width of 100
                // gives 33, 33 and 34.
                Rectangle thirdCellBounds = new Rectangle(secondCellBounds.Right, cellBounds.Top, cellBounds.Width - firstCellBounds.Width - secondCellBounds.Width, cellBounds.Height);

                // draw the borders
                PaintBorder(graphics, clipBounds, firstCellBounds, cellStyle, advancedBorderStyle);
                PaintBorder(graphics, clipBounds, secondCellBounds, cellStyle, advancedBorderStyle);
                PaintBorder(graphics, clipBounds, thirdCellBounds, cellStyle, advancedBorderStyle);

                // get the bounds for the values
                Rectangle firstTextBounds = firstCellBounds;
                // Moves the text start inside the left and top border, then shrinks the size by
                // both borders on each axis.
                firstTextBounds.Offset(borderWidths.X, borderWidths.Y);
                firstTextBounds.Width -= borderWidths.Right;
                firstTextBounds.Height -= borderWidths.Bottom;

                Rectangle secondTextBounds = secondCellBounds;
                secondTextBounds.Offset(borderWidths.X, borderWidths.Y);
                secondTextBounds.Width -= borderWidths.Right;
                secondTextBounds.Height -= borderWidths.Bottom;

                Rectangle thirdTextBounds = thirdCellBounds;
                thirdTextBounds.Offset(borderWidths.X, borderWidths.Y);
                thirdTextBounds.Width -= borderWidths.Right;
                thirdTextBounds.Height -= borderWidths.Bottom;

                // set the style paddings
                if (cellStyle.Padding != Padding.Empty)
                {
                    // In right-to-left layout the right padding is the leading edge, so it shifts
                    // the text instead of the left padding. In both layouts the size then shrinks
                    // by both sides.
                    if (DataGridView.RightToLeft == RightToLeft.Yes)
                    {
                        firstTextBounds.Offset(cellStyle.Padding.Right, cellStyle.Padding.Top);
                        secondTextBounds.Offset(cellStyle.Padding.Right, cellStyle.Padding.Top);
                        thirdTextBounds.Offset(cellStyle.Padding.Right, cellStyle.Padding.Top);
                    }
                    else
                    {
                        firstTextBounds.Offset(cellStyle.Padding.Left, cellStyle.Padding.Top);
                        secondTextBounds.Offset(cellStyle.Padding.Left, cellStyle.Padding.Top);
                        thirdTextBounds.Offset(cellStyle.Padding.Left, cellStyle.Padding.Top);
                    }
                    // Padding.Horizontal is left plus right and Vertical is top plus bottom.
                    firstTextBounds.Width -= cellStyle.Padding.Horizontal;
                    firstTextBounds.Height -= cellStyle.Padding.Vertical;

                    secondTextBounds.Width -= cellStyle.Padding.Horizontal;
                    secondTextBounds.Height -= cellStyle.Padding.Vertical;

                    thirdTextBounds.Width -= cellStyle.Padding.Horizontal;
                    thirdTextBounds.Height -= cellStyle.Padding.Vertical;
                }

                //Paint the text
                if (firstTextBounds.Width > 0 && firstTextBounds.Height > 0 && secondTextBounds.Width > 0 && secondTextBounds.Height > 0 && thirdTextBounds.Width > 0 && thirdTextBounds.Height > 0)
                {
                    // draw the text
                    string format = FormatString;
                    // Reached only when every section still has a positive width and height after
                    // borders and padding; otherwise the cell shows only background and borders.
                    // All three numbers use the same format from Precision.
                    string firstText = ENFormat.DoubleToString(validValue.First, format);
                    string secondText = ENFormat.DoubleToString(validValue.Second, format);
                    string thirdText = ENFormat.DoubleToString(validValue.Third, format);
                    Color foreColor = (selected) ? cellStyle.SelectionForeColor : cellStyle.ForeColor;
                    
                    // The read-only colour overrides the selection fore colour as well.
                    if (readOnly && IndicateReadOnly)
                    {
                        foreColor = StxColours.LabelText;
                    }

                    // EndEllipsis trims a number that does not fit with an ellipsis, and NoPrefix
                    // stops '&' from being treated as a mnemonic marker.
                    TextFormatFlags formatFlags = FromCellStyle(cellStyle) | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
                    TextRenderer.DrawText(graphics, firstText, cellStyle.Font, firstTextBounds, foreColor, formatFlags);
                    TextRenderer.DrawText(graphics, secondText, cellStyle.Font, secondTextBounds, foreColor, formatFlags);
                    TextRenderer.DrawText(graphics, thirdText, cellStyle.Font, thirdTextBounds, foreColor, formatFlags);
                }
            }
            else
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
        }

        public override Type ValueType => typeof(DataGridViewTripleValue);

        /// <summary>
        /// The grid creates a DataGridViewTripleEditor as the editing control for this cell.
        /// </summary>
        public override Type EditType => typeof(DataGridViewTripleEditor);

        /// <summary>
        /// A new row starts with a default value, which is NaN in all three parts.
        /// </summary>
        public override object DefaultNewRowValue => new DataGridViewTripleValue();

        /// <summary>
        /// Maps the cell alignment onto TextRenderer flags. Left and Top are the renderer's
        /// defaults, so they need no flag. NotSet and any unlisted value fall back to middle-left.
        /// </summary>
        private static TextFormatFlags FromCellStyle(DataGridViewCellStyle cellStyle)
        {
            switch (cellStyle.Alignment)
            {
                case DataGridViewContentAlignment.BottomCenter:
                    return TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                case DataGridViewContentAlignment.BottomLeft:
                    return TextFormatFlags.Bottom;
                case DataGridViewContentAlignment.BottomRight:
                    return TextFormatFlags.Bottom | TextFormatFlags.Right;
                case DataGridViewContentAlignment.MiddleCenter:
                    return TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                case DataGridViewContentAlignment.MiddleLeft:
                    return TextFormatFlags.VerticalCenter;
                case DataGridViewContentAlignment.MiddleRight:
                    return TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                case DataGridViewContentAlignment.NotSet:
                    return TextFormatFlags.VerticalCenter;
                case DataGridViewContentAlignment.TopCenter:
                    return TextFormatFlags.HorizontalCenter;
                case DataGridViewContentAlignment.TopLeft:
                    return TextFormatFlags.Default;
                case DataGridViewContentAlignment.TopRight:
                    return TextFormatFlags.Right;
                default:
                    return TextFormatFlags.VerticalCenter;
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The base initialisation runs only when there is no editing control or it has no
            // parent. An editor that is already hosted skips it and only receives the settings
            // below.
            if (DataGridView.EditingControl?.Parent == null)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            }

            // An editing control of any other type is left as it is.
            DataGridViewTripleEditor editor = DataGridView.EditingControl as DataGridViewTripleEditor;
            if (editor == null)
            {
                return;
            }

            editor.Precision = Precision;
            editor.Mininum = Mininum;
            editor.Maximum = Maximum;

            // This direct cast throws InvalidCastException if Value is anything other than a
            // DataGridViewTripleValue or null.
            editor.Value = (DataGridViewTripleValue)Value;
            // The editor is hooked only if Validating has subscribers when editing starts;
            // handlers added later take effect from the next edit.
            if (Validating != null)
            {
                editor.TripleValueValidating += OnEditorValueValidating;
            }
        }

        public override void DetachEditingControl()
        {
            // Unhooks before the base detach, so the editor, which the grid may reuse for another
            // cell, stops reporting to this one. Removing a handler that was never added has no
            // effect.
            DataGridViewTripleEditor editor = DataGridView.EditingControl as DataGridViewTripleEditor;
            if (editor != null)
            {
                editor.TripleValueValidating -= OnEditorValueValidating;
            }

            base.DetachEditingControl();
        }

        /// <summary>
        /// Builds the format from Precision: 3 gives "0.000", and 0 or less gives "0".
        /// </summary>
        private string FormatString
        {
            get
            {
                if (Precision > 0)
                {
                    return "0." + new string('0', Precision);
                }

                return "0";
            }
        }

        public event EventHandler<DataGridViewTripleValueValidationEventArgs> Validating;

        /// <summary>
        /// When disposing, the cell leaves the static colour event and disposes each cached brush.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                StxColours.SystemColoursChanged -= OnSystemColoursChanged;
                foreach (Brush brush in _brushCache.Values)
                {
                    brush.Dispose();
                }
            }
        }

        /// <summary>
        /// Clearing after disposing makes GetBrush create fresh brushes instead of returning
        /// disposed ones.
        /// </summary>
        private void OnSystemColoursChanged(object sender, EventArgs e)
        {
            // Dispose every element in the cache and clear it.
            foreach (Brush brush in _brushCache.Values)
            {
                brush.Dispose();
            }

            _brushCache.Clear();
        }

        /// <summary>
        /// Creates a brush the first time a colour is requested and returns the cached one
        /// afterwards. The cache owns the brush, so callers must not dispose it.
        /// </summary>
        private Brush GetBrush(Color color)
        {
            if (!_brushCache.ContainsKey(color))
            {
                _brushCache.Add(color, new SolidBrush(color));
            }

            return _brushCache[color];
        }

        /// <summary>
        /// Raises Validating with this cell as sender; subclasses can override it to intercept
        /// editor validation.
        /// </summary>
        protected virtual void OnValidating(DataGridViewTripleValueValidationEventArgs e)
        {
            Validating?.Invoke(this, e);
        }

        /// <summary>
        /// This is the handler that Clone attaches to copies; it relays their validation to this
        /// cell's subscribers with the original sender kept.
        /// </summary>
        private void OnValidating(object sender, DataGridViewTripleValueValidationEventArgs e)
        {
            Validating?.Invoke(sender, e);
        }

        /// <summary>
        /// Wraps the editor's value with this cell's RowIndex and raises Validating. Afterwards it
        /// copies Valid, Message and ValidValue back, so the editor acts on the subscribers'
        /// decision.
        /// </summary>
        private void OnEditorValueValidating(object sender, DataGridViewEditorValidationEventArgs e)
        {
            DataGridViewTripleValueValidationEventArgs args = new DataGridViewTripleValueValidationEventArgs(e.Value, RowIndex);
            OnValidating(args);
            e.Valid = args.Valid;
            e.Message = args.Message;
            e.ValidValue = args.ValidValue;
        }
    }
}
