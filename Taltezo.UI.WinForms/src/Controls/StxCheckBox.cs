using System.Windows.Forms;

using SolteTor.Ui.Drawing;

namespace Taltezo.UI.WinForms.Controls
{
    public class StxCheckBox : CheckBox
    {
        private StxFontTypes _fontType = StxFontTypes.Normal;

        public StxFontTypes FontType
        {
            get { return _fontType; }
            set
            {
                _fontType = value;
                // The font comes from the type. Setting Font directly leaves FontType unchanged.
                Font = StxFonts.GetFont(value);
            }
        }
    }
}
