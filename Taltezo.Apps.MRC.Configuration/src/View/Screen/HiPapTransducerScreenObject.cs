using System.Drawing;
using System.Drawing.Text;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    /// <summary>
    /// Represents a HiPAP transmitter object.
    /// </summary>
    public class HiPapTransducerScreenObject : BaseEquipmentScreenObject
    {
        /// <summary>
        /// Head diameter is 95% of the height, e.g. height 2 gives 1.9 and a shaft of 0.95.
        /// </summary>
        private const float DiameterRatio = 0.95f;

        /// <summary>
        /// Initializes a new instance of the <see cref="HiPapTransducerScreenObject"/> class.
        /// </summary>
        /// <param name="viewObject">The associated <see cref="HiPapTransducerViewObject"/> value.</param>
        public HiPapTransducerScreenObject(HiPapTransducerViewObject viewObject)
            : base(viewObject)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance can be selected.
        /// </summary>
        public override bool Selectable => true;

        /// <summary>
        /// Gets the diameter of this HiPAP transmitter.
        /// </summary>
        private float TransponderDiameter
        {
            get
            {
                SizeF3D size = Size;

                // Note: _screenObject does not have height, as the _viewObject, eg when we transform a 3D view object to 2D view.
                // Thus, in order to draw the boundary of the transmitter, we should use _viewObject.Height instead.
                return (float.IsNaN(size.Height) ? size.Width : size.Height) * DiameterRatio;
            }
        }

        /// <summary>
        /// Gets the shaft diameter of this HidPAP transmitter.
        /// </summary>
        private float TransponderShaftDiameter
        {
            // The shaft is half the head diameter.
            get { return TransponderDiameter * 0.5f; }
        }

        /// <summary>
        /// Performs sizing by the specified delta.
        /// </summary>
        /// <param name="delta">The delta for sizing.</param>
        public override void PerformSizing(PointF3D delta)
        {
            SizeF3D newSize = ViewObject.Size;

            // Only the first non-NaN component of delta is used, and it is added to all three axes
            // so the transducer grows uniformly; (NaN, 3, NaN) adds 3 to each. With every
            // component NaN the view object's size is set back unchanged.
            float deltaValue = 0f;

            if (!float.IsNaN(delta.X))
            {
                deltaValue = delta.X;
            }
            else if (!float.IsNaN(delta.Y))
            {
                deltaValue = delta.Y;
            }
            else if (!float.IsNaN(delta.Z))
            {
                deltaValue = delta.Z;
            }

            newSize += new SizeF3D(deltaValue, deltaValue, deltaValue);
            Size = newSize;
        }

        /// <summary>
        /// Draws the side view.
        /// </summary>
        /// <param name="gSide">The <see cref="Graphics" /> object to draw on.</param>
        /// <param name="sideSize">The size of the side view used for projecting 3D to 2D.</param>
        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
        {
            float centerX = sideSize.Width / 2;
            // The shaft is about 5% of the side bitmap's height tall and starts at the top edge.
            float spindleWidthRatio = 0.050000012f;

            // Draw the shaft
            var shaftRectangle = new RectangleF(
                centerX - (TransponderShaftDiameter / 2),
                0F,
                TransponderShaftDiameter,
                sideSize.Height * spindleWidthRatio);

            gSide.FillRectangle(BackgroundBrush, shaftRectangle);
            gSide.DrawRectangle(
                ForegroundPen,
                shaftRectangle.X,
                shaftRectangle.Y,
                shaftRectangle.Width,
                shaftRectangle.Height);

            // draw the head of the transmitter
            float transponderDiameter = TransponderDiameter;
            // The head hangs directly below the shaft; the square bounding box keeps it circular.
            var headRectangle = new RectangleF(centerX - (transponderDiameter / 2), shaftRectangle.Bottom, transponderDiameter, transponderDiameter);

            gSide.FillEllipse(BackgroundBrush, headRectangle);
            gSide.DrawEllipse(ForegroundPen, headRectangle);

            if (DesignMode)
            {
                DrawNameLabelToSideBitmap(gSide, sideSize);
            }
        }

        /// <summary>
        /// Draws the top view.
        /// </summary>
        /// <param name="gTop">The <see cref="Graphics" /> object to draw on.</param>
        /// <param name="topSize">The size of the top view used for projecting 3D to 2D.</param>
        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
        {
            float diameter = TransponderDiameter;
            float shaftD = TransponderShaftDiameter;
            // Both circles are centred on the bitmap centre.
            float left = (topSize.Width / 2) - (diameter / 2);
            float top = (topSize.Height / 2) - (diameter / 2);

            // Draw outher Circle:
            gTop.FillEllipse(BackgroundBrush, left, top, diameter, diameter);
            gTop.DrawEllipse(ForegroundPen, left, top, diameter, diameter);

            // Draw inner shaft:
            left = (topSize.Width / 2) - (shaftD / 2);
            top = (topSize.Height / 2) - (shaftD / 2);
            // The shaft circle is filled after the head so it covers the head's centre.
            gTop.FillEllipse(BackgroundBrush, left, top, shaftD, shaftD);
            gTop.DrawEllipse(ForegroundPen, left, top, shaftD, shaftD);
        }
    }
}
