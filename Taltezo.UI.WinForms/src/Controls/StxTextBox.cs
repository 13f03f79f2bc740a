/*
 * A TextBox whose font and background colour are set by named type; each setter stores the type
 * and applies the matching Font or BackColor at once. The initial field values are only recorded
 * until a setter runs.
 */
using System.Windows.Forms;

using SolteTor.Ui.Drawing;

namespace Taltezo.UI.WinForms.Controls
{
    public class StxTextBox : TextBox
    {
        private StxFontTypes _fontType = StxFontTypes.Normal;
        private StxColourTypes _backgroundColour = StxColourTypes.TextBoxBackground;

        public StxFontTypes FontType
        {
            get { return _fontType; }
            set
            {
                _fontType = value;
                Font = StxFonts.GetFont(value);
            }
        }

        public StxColourTypes BackgroundColour
        {
            get { return _backgroundColour; }
            set
            {
                _backgroundColour = value;
                BackColor = StxColours.GetColour(value);
            }
        }
    }
}
