using System.Windows.Forms;

using SolteTor.Ui.Drawing;

namespace Taltezo.UI.WinForms.Controls
{
    public class StxLabel : Label
    {
        private StxColourTypes _fontColour = StxColourTypes.WindowText;
        private StxFontTypes _fontType = StxFontTypes.Normal;
        /// <summary>
        /// Starts true while Label's AutoEllipsis starts false, so the two agree before any set.
        /// </summary>
        private bool _wordWrap = true;

        public StxColourTypes FontColour
        {
            get { return _fontColour; }
            set
            {
                _fontColour = value;
                // ForeColor follows the colour type. Setting ForeColor directly leaves FontColour
                // unchanged.
                ForeColor = StxColours.GetColour(value);
            }
        }

        public StxFontTypes FontType
        {
            get { return _fontType; }
            set
            {
                _fontType = value;
                Font = StxFonts.GetFont(value);
            }
        }

        /// <summary>
        /// When false the text stays on one line and is cut with an ellipsis.
        /// </summary>
        public bool WordWrap
        {
            get { return _wordWrap; }
            set
            {
                _wordWrap = value;
                // Only AutoEllipsis changes here, always to the opposite of the value.
                AutoEllipsis = !value;
            }
        }
    }
}
