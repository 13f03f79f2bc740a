/*
 * Reports the pixel width and height of the primary screen's full bounds, which include any
 * taskbar area, as read at the moment of each call.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Taltezo.UI.WinForms.Drawing
{
    /// <summary>
    /// Screen measures, read from the primary screen.
    /// </summary>
    public static class Gdi32
    {
        public static int GetWidthOfScreen(Graphics graphics)
        {
            return Screen.PrimaryScreen.Bounds.Width;
        }

        public static int GetHeightOfScreen(Graphics graphics)
        {
            return Screen.PrimaryScreen.Bounds.Height;
        }
    }
}
