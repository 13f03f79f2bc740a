/*
 * A tooltip row that draws its text with its own Label. ScaleItem applies the font and colour and
 * measures the text, ResizeBounds places the label, and AttachToParent and RemoveFromParent add it
 * to or remove it from a parent's controls. Disposing the row disposes the label.
 */
using System.Drawing;
using System.Windows.Forms;

using SolteTor.Ui.Drawing;

namespace Taltezo.UI.WinForms.Forms
{
    /// <summary>
    /// A tooltip row showing a text.
    /// </summary>
    public class StxToolTipTextItem : StxToolTipItem
    {
        /// <summary>
        /// AutoSize is off so the label keeps exactly the bounds that ResizeBounds gives it.
        /// </summary>
        private readonly Label _label = new Label { AutoSize = false, BackColor = Color.Transparent };

        public StxToolTipTextItem(string identifier, string text) : base(identifier)
        {
            Text = text;
        }

        public virtual string Text
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }

        public override SizeF ScaleItem(float itemScale)
        {
            // The font is set before measuring because MeasureText is given the label's font.
            _label.Font = StxFonts.GetFont(FontType);
            _label.ForeColor = StxColours.GetColour(ForeColor);
            Size size = TextRenderer.MeasureText(_label.Text, _label.Font);
            // For example, a text measuring 40 by 12 with Margin 1.2 and itemScale 1 gives 48 by
            // 14.4.
            return new SizeF(size.Width * Margin * itemScale, size.Height * Margin * itemScale);
        }

        public override void ResizeBounds(Rectangle newBounds)
        {
            _label.Bounds = newBounds;
        }

        public override void AttachToParent(Control parent)
        {
            parent.Controls.Add(_label);
        }

        public override void RemoveFromParent(Control parent)
        {
            parent.Controls.Remove(_label);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _label.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
