/*
 * Draws a monitoring point as a crosshair with a small inner circle. The shape is built around the
 * origin of the Graphics it receives. Its base size of 20 is scaled by a magnification stored on
 * the view object. A toolbar to the right has a plus and a minus box, and clicks change the
 * magnification in steps of 0.5 between 0.5 and 4. Each real change is written to the view object
 * and raised as MagnificationChanged with this object's Id.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.View.MonitoringPoint;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public class MonitoringPointScreenObject :
        BaseConfigurationScreenObject,
        IMonitoringPointScreenObject
    {
        /// <summary>
        /// Raised only from the Magnification setter, and only when the value really changes.
        /// </summary>
        public event EventHandler<MonitoringPointMagnificationChangedEventArgs> MagnificationChanged;

        /// <summary>
        /// Alpha out of 255 for the outside-design-mode colour, which is mostly transparent.
        /// </summary>
        private const int ForegroundTransparency = 112;

        /// <summary>
        /// Orange used only in design mode.
        /// </summary>
        private readonly Color _foregroundColour = Color.FromArgb(255, 153, 00);
        /// <summary>
        /// Unscaled size; this class sets it only in the constructor.
        /// </summary>
        private SizeF3D _size;

        public MonitoringPointScreenObject(IMonitoringPointViewObject viewObject)
            : base(viewObject)
        {
            InternalViewObject = viewObject;
            _size = new SizeF3D(20f, 20f, 20f);
        }

        public MonitoringPointType MonitoringPointType
        {
            get { return InternalViewObject.MonitoringPointType; }
        }

        public override SizeF3D Size
        {
            get
            {
                // At magnification 1 the stored size is returned as is; otherwise each axis is
                // scaled, so 1.5 gives 30 × 30 × 30.
                if (Math.Abs(Magnification - 1f) < 1e-7)
                {
                    return _size;
                }

                return new SizeF3D(
                    _size.Length * Magnification,
                    _size.Width * Magnification,
                    _size.Height * Magnification);
            }
            protected set { }
        }

        /// <summary>
        /// Disposed along with this screen object.
        /// </summary>
        public ISensorScreenObject Sensor { get; set; }

        public float Magnification
        {
            get { return InternalViewObject.Magnification; }
            set
            {
                // Changes smaller than 1e-6 are ignored, so repeated writes of the same value
                // raise no event.
                if (Math.Abs(InternalViewObject.Magnification - value) > 1e-6f)
                {
                    InternalViewObject.Magnification = value;
                    OnMagnificationChanged(new MonitoringPointMagnificationChangedEventArgs(Id, InternalViewObject.Magnification));
                }
            }
        }

        protected IMonitoringPointViewObject InternalViewObject { get; }

        /// <summary>
        /// Half the smallest unscaled side, 10 for the default size; it does not grow with
        /// magnification.
        /// </summary>
        private float ToolBarItemSize
        {
            get { return Math.Min(Math.Min(_size.Length / 2, _size.Width / 2), _size.Height / 2); }
        }

        private Color ForegroundColour
        {
            get { return DesignMode ? StxColours.GetColour(_foregroundColour) : StxColours.GetColour(Color.FromArgb(ForegroundTransparency, StxColours.DarkDarkLine)); }
        }

        /// <summary>
        /// Runs the base update, then replaces the associated sensor.
        /// </summary>
        public void Update(PointF3D location, SizeF3D size, float direction, string name, ISensorScreenObject sensor)
        {
            Update(location, size, direction, name);
            Sensor = sensor;
        }

        protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
        {
            using (var pen = new Pen(ForegroundColour))
            {
                gSide.SmoothingMode = SmoothingMode.AntiAlias;
                gSide.TextRenderingHint = TextRenderingHint.AntiAlias;

                // The frame is centred on the origin. The inner circle is inset by 30% of the
                // width on each side, so a 20-wide frame gives an 8 × 8 circle, while the cross
                // arms span the full frame.
                var outerRect = new RectangleF(
                    -sideSize.Width / 2,
                    -sideSize.Height / 2,
                    sideSize.Width,
                    sideSize.Height);

                var innerRect = outerRect;
                float inflation = sideSize.Width * .3f;
                innerRect.Inflate(-inflation, -inflation);

                gSide.DrawEllipse(pen, innerRect);

                gSide.DrawLine(pen, outerRect.Left, 0, outerRect.Right, 0);
                gSide.DrawLine(pen, 0, outerRect.Top, 0, outerRect.Bottom);

                if (DesignMode)
                {
                    DrawNameLabel(gSide, outerRect);
                }
            }
        }

        /// <summary>
        /// Same drawing as the side view, sized from the top-view bitmap.
        /// </summary>
        protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
        {
            using (var pen = new Pen(ForegroundColour))
            {
                gTop.SmoothingMode = SmoothingMode.AntiAlias;
                gTop.TextRenderingHint = TextRenderingHint.AntiAlias;

                var outerRect = new RectangleF(
                    -topSize.Width / 2,
                    -topSize.Height / 2,
                    topSize.Width,
                    topSize.Height);

                var innerRect = outerRect;
                float inflation = topSize.Width * .3f;
                innerRect.Inflate(-inflation, -inflation);

                gTop.DrawEllipse(pen, innerRect);

                gTop.DrawLine(pen, outerRect.Left, 0, outerRect.Right, 0);
                gTop.DrawLine(pen, 0, outerRect.Top, 0, outerRect.Bottom);

                if (DesignMode)
                {
                    DrawNameLabel(gTop, outerRect);
                }
            }
        }

        /// <summary>
        /// Centres the name under the layout at 1.05 × its bottom edge, measured with at most 300
        /// units of width.
        /// </summary>
        protected void DrawNameLabel(Graphics graphics, RectangleF layout)
        {
            StringFormat format = StringFormat.GenericDefault;
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.Alignment = StringAlignment.Center;

            SizeF size = graphics.MeasureString(Name, StxFonts.SmallFont, 300, format);

            graphics.DrawString(
                Name,
                StxFonts.SmallFont,
                StxBrushes.ControlText,
                -size.Width / 2 + (layout.Left + (layout.Width / 2)),
                layout.Bottom * 1.05f);
        }

        /// <summary>
        /// The corner is relative to the object's centre at local scale. The plus box sits 5 units
        /// right of it, and the minus box is offset one item size in Y and Z, below the plus box.
        /// The side view uses the XZ plane and the top view uses XY.
        /// </summary>
        protected override void DrawToolBar(Graphics g, ViewMode viewMode)
        {
            SizeF3D size = Size;
            var upperRightCorner = new PointF3D(size.Length / 2, -(size.Width / 2), -(size.Height / 2));

            BoxF magnifyBounds = CalculateMagnifyBounds(upperRightCorner);
            BoxF reduceBounds = CalculateReduceBounds(upperRightCorner);

            RectangleF magnifyRect;
            RectangleF reduceRect;
            if (viewMode == ViewMode.Side)
            {
                magnifyRect = magnifyBounds.XZPlane;
                reduceRect = reduceBounds.XZPlane;
            }
            else
            {
                magnifyRect = magnifyBounds.XYPlane;
                reduceRect = reduceBounds.XYPlane;
            }

            var pen = new Pen(StxColours.GetColour(Color.Turquoise));

            g.DrawRectangle(pen, magnifyRect.Left, magnifyRect.Top, magnifyRect.Width, magnifyRect.Height);
            // Shrinking by 2 keeps the plus and minus signs 2 units inside their frames.
            magnifyRect.Inflate(-2, -2);

            g.DrawLine(pen, magnifyRect.Left, magnifyRect.Top + (magnifyRect.Height / 2), magnifyRect.Right, magnifyRect.Top + (magnifyRect.Height / 2));
            g.DrawLine(pen, magnifyRect.Left + (magnifyRect.Width / 2), magnifyRect.Top, magnifyRect.Left + (magnifyRect.Width / 2), magnifyRect.Bottom);

            g.DrawRectangle(pen, reduceRect.Left, reduceRect.Top, reduceRect.Width, reduceRect.Height);
            reduceRect.Inflate(-2, -2);

            g.DrawLine(pen, reduceRect.Left, reduceRect.Top + (magnifyRect.Height / 2), reduceRect.Right, reduceRect.Top + (magnifyRect.Height / 2));
            pen.Dispose();
        }

        /// <summary>
        /// A NaN Y marks a side-view point, which is tested in the XZ plane; otherwise XY is used.
        /// Only the plus box is hit-tested, and any other click counts as reduce. Magnification
        /// steps by 0.5, rises only while below 4 and falls only while above 0.5; from 3.5 a click
        /// goes to 4, and a further click does nothing.
        /// </summary>
        public override void PerformToolBarAction(PointF3D mousePoint, MouseButtons button)
        {
            var upperRightCorner = new PointF3D(
                Location.X + (Size.Length / 2),
                Location.Y - (Size.Width / 2),
                Location.Z - (Size.Height / 2));
            BoxF magnifyBounds = CalculateMagnifyBounds(upperRightCorner);

            if (double.IsNaN(mousePoint.Y))
            {
                if (magnifyBounds.XZPlane.Contains(mousePoint.XZPlane))
                {
                    if (Magnification < 4)
                    {
                        Magnification += .5f;
                    }
                }
                else
                {
                    if (Magnification > .5f)
                    {
                        Magnification -= .5f;
                    }
                }
            }
            else
            {
                if (magnifyBounds.XYPlane.Contains(mousePoint.XYPlane))
                {
                    if (Magnification < 4)
                    {
                        Magnification += .5f;
                    }
                }
                else
                {
                    if (Magnification > .5f)
                    {
                        Magnification -= .5f;
                    }
                }
            }
        }

        /// <summary>
        /// The toolbar region starts 5 units right of the shape. It is one item deep and two items
        /// tall in Y and Z, enough for both boxes.
        /// </summary>
        protected override void RecomputeToolBarBounds(Region3D currentBounds)
        {
            const float halfStepSeparation = 5f;

            var upperRightCorner = new PointF3D(
                Location.X + (Size.Length / 2) + halfStepSeparation,
                Location.Y - (Size.Width / 2),
                Location.Z - (Size.Height / 2));

            float itemSize = ToolBarItemSize;
            var toolBarSize = new SizeF3D(itemSize, itemSize * 2, itemSize * 2);
            currentBounds.Redefine(upperRightCorner, toolBarSize);
        }

        /// <summary>
        /// The base class is disposed first, then the owned sensor if there is one.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                Sensor?.Dispose();
            }
        }

        protected virtual void OnMagnificationChanged(MonitoringPointMagnificationChangedEventArgs e)
        {
            MagnificationChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Plus box: one item size cube, 5 units right of the corner.
        /// </summary>
        private BoxF CalculateMagnifyBounds(PointF3D upperRight)
        {
            const float halfStepSeparation = 5f;
            float itemSize = ToolBarItemSize;

            return new BoxF(upperRight.X + halfStepSeparation, upperRight.Y, upperRight.Z, itemSize, itemSize, itemSize);
        }

        /// <summary>
        /// Minus box: same offset in X, moved one item size along Y and Z so it sits below the plus
        /// box.
        /// </summary>
        private BoxF CalculateReduceBounds(PointF3D upperRight)
        {
            const float halfStepSeparation = 5f;
            float itemSize = ToolBarItemSize;

            return new BoxF(upperRight.X + halfStepSeparation, upperRight.Y + itemSize, upperRight.Z + itemSize, itemSize, itemSize, itemSize);
        }
    }
}
