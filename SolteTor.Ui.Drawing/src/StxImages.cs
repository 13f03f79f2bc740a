using System.Drawing;
using System.Drawing.Imaging;

namespace SolteTor.Ui.Drawing
{
    /// <summary>
    /// Images as shown in the current colour mode.
    /// </summary>
    public static class StxImages
    {
        /// <summary>
        /// Returns the image itself in day mode, otherwise a copy dimmed like StxColours.GetColour.
        /// </summary>
        public static Image GetImage(this Image image)
        {
            if (image == null || StxColours.ColourMode == ColourMode.Day)
            {
                return image;
            }
            float factor = StxColours.GetColour(Color.White).R / 255f;
            var matrix = new ColorMatrix { Matrix00 = factor, Matrix11 = factor, Matrix22 = factor };
            var copy = new Bitmap(image.Width, image.Height);
            using (var attributes = new ImageAttributes())
            using (Graphics g = Graphics.FromImage(copy))
            {
                attributes.SetColorMatrix(matrix);
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return copy;
        }
    }
}
