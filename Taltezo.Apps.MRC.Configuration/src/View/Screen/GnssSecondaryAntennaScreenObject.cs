/*
 * Draws a GNSS secondary antenna as a circle crossed by two lines, in both side and top views, at
 * three times the view object's size. While the antenna is beam-mounted, each view also draws a
 * line from the antenna towards the primary antenna, found from both locations converted to
 * pixels. Caching is on only while the antenna is not beam-mounted. BeamMountedChanged on the view
 * object resets that flag and rebuilds the cache on each change.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    /// <summary>
    /// Represents a GNSS Secondary Antenna.
    /// </summary>
    public class GnssSecondaryAntennaScreenObject : BaseEquipmentScreenObject
    {
        /// <summary>
        /// Factor applied to every axis of the view object's size; for example, a view size of 1 ×
        /// 1 × 0.5 becomes 3 × 3 × 1.5 on screen.
        /// </summary>
        private const float SIZE_SCALING = 3.0f;

        /// <summary>
        /// Initializes a new instance of the <see cref="GnssSecondaryAntennaScreenObject"/> class.
        /// </summary>
        /// <param name="viewObject">The associated <see cref="GnssSecondaryAntennaViewObject"/> value.</param>
        public GnssSecondaryAntennaScreenObject(GnssSecondaryAntennaViewObject viewObject)
            : base(viewObject)
        {
            // The cache flag is set once here and then kept in step by OnBeamMountedChanged.
            UseCache = !viewObject.BeamMounted;
            // The view object's event now holds a reference to this screen object through the
            // handler.
            viewObject.BeamMountedChanged += OnBeamMountedChanged;
        }

        /// <summary>
        /// Gets a value indicating whether this instance can be selected.
        /// </summary>
        public override bool Selectable => true;

        /// <summary>
        /// Computed from ViewObject.Size on every read, so it always follows the view object scaled
        /// by SIZE_SCALING.
        /// </summary>
        public override SizeF3D Size
        {
            get
            {
                SizeF3D baseSize = ViewObject.Size;

                return new SizeF3D(
                    baseSize.Length * SIZE_SCALING,
                    baseSize.Width * SIZE_SCALING,
                    baseSize.Height * SIZE_SCALING);
            }
            // Assignments are discarded, so sizing code in the base class cannot change the drawn
            // size.
            protected set
            {
            }
        }

        /// <summary>
        /// Gets the pen used for drawing cross symbol.
        /// </summary>
        /// <value>
        /// The pen for drawing cross symbol.
        /// </value>
        protected virtual Pen CrossPen
        {
            // In design mode the circle and cross use the wind colour pen; otherwise they share
            // the foreground pen with the outer circle.
            get { return DesignMode ? StxPens.WindColour : ForegroundPen; }
        }

        /// <summary>
        /// Performs sizing by the specified delta.
        /// </summary>
        /// <param name="delta">The delta for sizing.</param>
        public override void PerformSizing(PointF3D delta)
        {
        }

        /// <summary>
        /// Creates a cross Symbol.
        /// </summary>
        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
        {
            // The side rectangle covers the whole bitmap and is the outline of the outer circle.
            var sideRectangle = new RectangleF(0, 0, sideSize.Width, sideSize.Height);

            PointF3D beamVector = BeamVector;
            // BeamVector returns PointF3D.Empty when not beam-mounted or when no pixel converter
            // is set; the line is drawn only for a valid vector.
            if (beamVector.IsValid)
            {
                // The container confines the translation and render settings to the beam line, so
                // the circle below is drawn in untranslated bitmap coordinates.
                var state = gSide.BeginContainer();
                gSide.SmoothingMode = SmoothingMode.AntiAlias;
                gSide.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                // The line starts at the bottom centre of the side bitmap and runs along the
                // vector's X and Z components.
                gSide.TranslateTransform(
                    sideRectangle.Width / 2, sideRectangle.Bottom);

                gSide.DrawLine(ForegroundPen, 0, 0, beamVector.X, beamVector.Z);

                gSide.EndContainer(state);
            }

            // Set again because EndContainer restores the earlier settings, and when there is no
            // beam they were never set.
            gSide.SmoothingMode = SmoothingMode.AntiAlias;
            gSide.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            gSide.DrawEllipse(ForegroundPen, sideRectangle);

            // The cross circle uses the larger side as its diameter and is centred vertically on
            // the side rectangle; for width 30 and height 10 the diameter is 30 and the top is
            // -10, so it spans -10 to 20 around the centre line at 5.
            float diameter = Math.Max(sideRectangle.Width, sideRectangle.Height);
            var crossEllipse = new RectangleF(
                0,
                -(diameter - sideRectangle.Height) / 2,
                diameter,
                diameter);

            gSide.DrawEllipse(CrossPen, crossEllipse);

            // The cross outline grows by 30% of the diameter on every side, so the arms reach past
            // the circle; a 30-wide circle gives an inflation of 9 and arms spanning -9 to 39.
            float crossWindowInflation = crossEllipse.Width * 0.30f;
            crossEllipse.Inflate(crossWindowInflation, crossWindowInflation);
            DrawCross(gSide, CrossPen, crossEllipse);
        }

        /// <summary>
        /// Same layout as the side view, but the beam line starts at the bitmap centre and uses the
        /// vector's X and Y components.
        /// </summary>
        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
        {
            var topRectangle = new RectangleF(0, 0, topSize.Width, topSize.Height);

            PointF3D beamVector = BeamVector;
            if (beamVector.IsValid)
            {
                GraphicsContainer state = gTop.BeginContainer();
                gTop.SmoothingMode = SmoothingMode.AntiAlias;
                gTop.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                gTop.TranslateTransform(topRectangle.Width / 2, topRectangle.Height / 2);

                gTop.DrawLine(ForegroundPen, 0, 0, beamVector.X, beamVector.Y);

                gTop.EndContainer(state);
            }

            gTop.SmoothingMode = SmoothingMode.AntiAlias;
            gTop.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // RectangleF is a struct, so inflating this copy leaves topRectangle unchanged.
            var crossEllipse = topRectangle;
            gTop.DrawEllipse(CrossPen, crossEllipse);

            float crossWindowInflation = crossEllipse.Width * 0.30f;
            crossEllipse.Inflate(crossWindowInflation, crossWindowInflation);
            DrawCross(gTop, CrossPen, crossEllipse);
        }

        /// <summary>
        /// Draws one horizontal and one vertical line through the centre of the outline, each
        /// spanning its full width or height.
        /// </summary>
        protected static void DrawCross(Graphics g, Pen pen, RectangleF outline)
        {
            g.DrawLine(
                pen,
                outline.Left,
                outline.Top + (outline.Height / 2),
                outline.Right,
                outline.Top + (outline.Height / 2));

            g.DrawLine(
                pen,
                outline.Left + (outline.Width / 2),
                outline.Top,
                outline.Left + (outline.Width / 2),
                outline.Bottom);
        }

        /// <summary>
        /// Pixel vector from this antenna's location to the primary antenna's location, found by
        /// converting both with ConvertMetersToPixels. Only the converted Location is used, so an
        /// empty size is passed.
        /// </summary>
        private PointF3D BeamVector
        {
            get
            {
                var viewObject = ViewObject as GnssSecondaryAntennaViewObject;

                if (viewObject.BeamMounted && ConvertMetersToPixels != null)
                {
                    PointF3D primaryAntennaLocation = ConvertMetersToPixels(viewObject.PrimaryAntennaLocation, SizeF3D.Empty).Location;
                    PointF3D beamLocation = ConvertMetersToPixels(viewObject.Location, SizeF3D.Empty).Location;

                    return primaryAntennaLocation - beamLocation;
                }

                return PointF3D.Empty;
            }
        }

        /// <summary>
        /// Switches caching to match the new mount state and rebuilds the cache so the beam line
        /// appears or disappears at once.
        /// </summary>
        private void OnBeamMountedChanged(object sender, EventArgs e)
        {
            var viewObject = sender as GnssSecondaryAntennaViewObject;

            UseCache = !viewObject.BeamMounted;

            UpdateCache();
        }
    }
}
