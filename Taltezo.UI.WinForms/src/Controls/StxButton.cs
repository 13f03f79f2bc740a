using System;
using System.Windows.Forms;

using SolteTor.Ui.Drawing;

namespace Taltezo.UI.WinForms.Controls
{
    public class StxButton : Button
    {
        private StxColourTypes _fontColour = StxColourTypes.WindowText;
        private StxFontTypes _fontType = StxFontTypes.Normal;
        private bool _pushed;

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
        /// A toggle button changes Pushed on each click.
        /// </summary>
        public bool ToggleButton { get; set; }

        public bool Pushed
        {
            get { return _pushed; }
            set
            {
                _pushed = value;
                // Pushed is shown only through the flat style. Clearing it restores the standard
                // style.
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (ToggleButton)
            {
                // Toggled before base.OnClick, so Click handlers already see the new Pushed value.
                Pushed = !Pushed;
            }
            base.OnClick(e);
        }
    }
}
