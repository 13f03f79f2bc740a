/*
 * Decodes the picture once at construction into a Bitmap it owns, then draws one half of it into
 * the vessel's screen bounds for each view. Failures to read surface as
 * VesselSpecificationException, and the Bitmap lives until Dispose.
 */
using System;
using System.Drawing;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Vessel;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// Draws a vessel picture (any format GDI+ reads) whose upper half shows the vessel from the
    /// side and lower half from above, each half stretched into its plane of the screen bounds.
    /// </summary>
    public class ImageBasedVesselShapeImplementation : VesselShapeImplementation
    {
        private readonly Bitmap _image;

        public ImageBasedVesselShapeImplementation(IVesselShapeSpecification specification, IExternalSource externalSource)
            : base(specification)
        {
            // A null source fails here rather than at the first draw.
            if (externalSource == null)
            {
                throw new VesselSpecificationException("No vessel picture given");
            }

            try
            {
                using (var stream = externalSource.Stream)
                using (var picture = Image.FromStream(stream))
                {
                    // GDI+ needs the stream of Image.FromStream kept open for the image's
                    // lifetime; copying into a new Bitmap lets both be disposed here.
                    _image = new Bitmap(picture);
                }
            }
            catch (ArgumentException ex)
            {
                // Image.FromStream throws ArgumentException for data it cannot decode.
                throw new VesselSpecificationException("The vessel picture cannot be read: " + ex.Message, ex);
            }
        }

        public override void DrawTopView(Graphics g)
        {
            // For a 400 x 300 picture the source is the 400 x 150 strip starting at y = 150.
            var lowerHalf = new RectangleF(0, _image.Height / 2f, _image.Width, _image.Height / 2f);
            g.DrawImage(_image, VesselScreenBounds.XYPlane, lowerHalf, GraphicsUnit.Pixel);
        }

        public override void DrawSideView(Graphics g)
        {
            var upperHalf = new RectangleF(0, 0, _image.Width, _image.Height / 2f);
            g.DrawImage(_image, VesselScreenBounds.XZPlane, upperHalf, GraphicsUnit.Pixel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _image.Dispose();
            }
        }
    }
}
