using System;
using System.Globalization;
using System.Windows.Forms;

namespace Taltezo.UI.WinForms.Controls
{
    /// <summary>
    /// A text box that takes a number between MinValue and MaxValue.
    /// </summary>
    public class StxNumberTextBox : StxTextBox
    {
        private double _value;

        public double MinValue { get; set; } = double.MinValue;

        public double MaxValue { get; set; } = double.MaxValue;

        /// <summary>
        /// When false only whole numbers are typed and shown.
        /// </summary>
        public bool DecimalNumber { get; set; }

        public string NumberFormat { get; set; } = "0.##";

        /// <summary>
        /// Setting the value writes it into Text, clamped to the limits, which raises TextChanged.
        /// Reading parses Text; text that is no number gives the last value.
        /// </summary>
        public double Value
        {
            get
            {
                double parsed;
                if (double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
                {
                    _value = Math.Max(MinValue, Math.Min(MaxValue, parsed));
                }
                return _value;
            }
            set
            {
                _value = Math.Max(MinValue, Math.Min(MaxValue, value));
                Text = DecimalNumber
                    ? _value.ToString(NumberFormat, CultureInfo.InvariantCulture)
                    : Math.Round(_value).ToString(CultureInfo.InvariantCulture);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            bool allowed = char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)
                || (e.KeyChar == '-' && MinValue < 0)
                || (e.KeyChar == '.' && DecimalNumber);
            e.Handled = !allowed;
            base.OnKeyPress(e);
        }
    }
}
