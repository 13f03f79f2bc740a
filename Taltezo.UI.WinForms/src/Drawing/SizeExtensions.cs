using System.Drawing;

namespace Taltezo.UI.WinForms.Drawing
{
    public static class SizeExtensions
    {
        /// <summary>
        /// The offset, relative to the rectangle, at which an item of this size sits centred in it.
        /// </summary>
        public static Point CenterRectangle(this Size size, Rectangle rectangle)
        {
            return new Point((rectangle.Width - size.Width) / 2, (rectangle.Height - size.Height) / 2);
        }
    }
}
