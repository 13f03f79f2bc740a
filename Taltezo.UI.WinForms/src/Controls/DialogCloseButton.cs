using System.Drawing;
using System.Windows.Forms;

using SolteTor.Ui.Drawing;

namespace Taltezo.UI.WinForms.Controls
{
    /// <summary>
    /// A drawn close button (a cross).
    /// </summary>
    public class DialogCloseButton : Control
    {
        public DialogCloseButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int w = ClientSize.Width;
            int h = ClientSize.Height;
            using (var pen = new Pen(StxColours.DarkDarkLine, 2))
            {
                e.Graphics.DrawLine(pen, w / 4, h / 4, 3 * w / 4, 3 * h / 4);
                e.Graphics.DrawLine(pen, 3 * w / 4, h / 4, w / 4, 3 * h / 4);
            }
        }
    }
}
