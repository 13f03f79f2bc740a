using System;
using System.Drawing;
using System.Windows.Forms;

using SolteTor.Ui.Drawing;

namespace Taltezo.UI.WinForms.Controls
{
    /// <summary>
    /// A group box that collapses to its caption when the caption is clicked.
    /// </summary>
    public class StxExpandableGroupBox : GroupBox
    {
        private StxFontTypes _fontType = StxFontTypes.Normal;
        private bool _expanded = true;
        /// <summary>
        /// The height restored on expanding. It stays 0 until ExpandedHeight is set.
        /// </summary>
        private int _expandedHeight;

        public event EventHandler ControlCollapsed;

        public event EventHandler ControlExpanded;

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
        /// When true the height changes in steps instead of at once.
        /// </summary>
        public bool AnimateControl { get; set; }

        public int ExpandedHeight
        {
            get { return _expandedHeight; }
            set
            {
                _expandedHeight = value;
                if (_expanded)
                {
                    // While collapsed, the value is only stored and applied on the next expand.
                    Height = value;
                }
            }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                // Setting the current state does nothing and raises no event.
                if (_expanded == value)
                {
                    return;
                }
                _expanded = value;
                int target = value ? _expandedHeight : CaptionHeight;
                if (AnimateControl)
                {
                    // Three quarter-steps, then the final set covers any remainder. For example,
                    // 24 to 200 gives a step of 44 and heights 68, 112, 156, then 200.
                    int step = (target - Height) / 4;
                    for (int i = 0; i < 3 && step != 0; i++)
                    {
                        Height += step;
                        Refresh();
                    }
                }
                Height = target;
                foreach (Control control in Controls)
                {
                    // Child visibility follows the state, so a child hidden by hand becomes
                    // visible again on expand.
                    control.Visible = value;
                }
                if (value)
                {
                    ControlExpanded?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    ControlCollapsed?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The caption band is the font height plus 4 pixels. It is both the collapsed height and
        /// the clickable area.
        /// </summary>
        private int CaptionHeight => Font.Height + 4;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Only clicks inside the caption band toggle.
            if (e.Y < CaptionHeight)
            {
                Expanded = !Expanded;
            }
        }
    }
}
