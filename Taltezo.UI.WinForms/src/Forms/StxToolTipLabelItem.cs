/*
 * Shows a value in a tooltip row by passing it through the formatter and appending the unit. The
 * result becomes the base row's text, and the raw value is kept for reading back.
 */
using System;

namespace Taltezo.UI.WinForms.Forms
{
    /// <summary>
    /// A tooltip row showing a label text through a formatter, followed by a unit.
    /// </summary>
    public class StxToolTipLabelItem : StxToolTipTextItem
    {
        private readonly Func<object, string> _formatter;
        private readonly string _unit;
        private string _labelText;

        public StxToolTipLabelItem(string identifier, Func<object, string> formatter, string labelText, string unit, double labelRatio)
            : base(identifier, string.Empty)
        {
            _formatter = formatter;
            _unit = unit ?? string.Empty;
            LabelRatio = labelRatio;
            // This is assigned last because the setter reads _formatter and _unit, so both must
            // already be set.
            LabelText = labelText;
        }

        public string LabelText
        {
            get { return _labelText; }
            set
            {
                _labelText = value;
                Text = _formatter(value) + _unit;
            }
        }
    }
}
