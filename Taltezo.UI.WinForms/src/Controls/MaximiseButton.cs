using System.Drawing;
using System.Windows.Forms;

using SolteTor.Ui.Drawing;

namespace Taltezo.UI.WinForms.Controls
{
    /// <summary>
    /// A drawn caption button: an arrow while the window is normal, two arrows while maximised.
    /// </summary>
    public class MaximiseButton : Control
    {
        private bool _maximized;
        private bool _pointingLeft;
        private bool _pointingRight = true;

        public MaximiseButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public bool Maximized
        {
            get { return _maximized; }
            set
            {
                _maximized = value;
                Invalidate();
            }
        }

        public bool PointingLeft
        {
            get { return _pointingLeft; }
            set
            {
                _pointingLeft = value;
                Invalidate();
            }
        }

        public bool PointingRight
        {
            get { return _pointingRight; }
            set
            {
                _pointingRight = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int w = ClientSize.Width;
            int h = ClientSize.Height;
            using (var brush = new SolidBrush(StxColours.DarkDarkLine))
            {
                if (_pointingRight || _maximized)
                {
                    e.Graphics.FillPolygon(brush, new[] { new Point(w / 4, h / 4), new Point(3 * w / 4, h / 2), new Point(w / 4, 3 * h / 4) });
                }
                if (_pointingLeft || _maximized)
                {
                    e.Graphics.FillPolygon(brush, new[] { new Point(3 * w / 4, h / 4), new Point(w / 4, h / 2), new Point(3 * w / 4, 3 * h / 4) });
                }
            }
        }
    }
}
