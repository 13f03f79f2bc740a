/*
 * Wraps a configuration view object so it can be drawn in top or side view, selected and dragged
 * on screen. Location and size live on the view object in meters. The getters convert them to
 * pixels through optional delegates, and the setters take meters and then resync a lazily created
 * selection box. Paint hands the body to the subclass's top or side drawing, then adds the toolbar
 * and selection box when selected. Bounds reuse two Region3D instances that are recomputed on each
 * read and released on Dispose.
 */
using System;
using System.Drawing;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;
using MouseButtons = System.Windows.Forms.MouseButtons;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public abstract class BaseConfigurationScreenObject : IConfigurationScreenObject, IDisposable
    {
        /// <summary>
        /// Each dimension must be strictly greater than this, so a size of exactly 1 is rejected.
        /// </summary>
        private const float MinSize = 1f;
        private bool _disposed;
        private bool _designMode;
        private ISelectionBox _selection;

        /// <summary>
        /// Recomputed in place on every read of Bounds, so a caller holding this reference sees
        /// later recomputations.
        /// </summary>
        private readonly Region3D _bounds;
        private readonly Region3D _toolBarBounds;

        protected BaseConfigurationScreenObject(IConfigurationViewObject viewObject)
        {
            ViewObject = viewObject;
            _bounds = new Region3D();
            _toolBarBounds = new Region3D();
        }

        ~BaseConfigurationScreenObject()
        {
            Dispose(false);
        }

        #region Properties

        public virtual PointF3D Location
        {
            get { return ConvertMetersToPixelsForwarder(ViewObject.Location, ViewObject.Size).Location; }
            protected set
            {
                // A NaN component keeps the current value: setting (NaN, 2, 3) over a current (5,
                // 0, 0) stores (5, 2, 3).
                if (!ViewObject.Location.Equals(value))
                {
                    ViewObject.Location = new PointF3D(
                        ValidateValue(value.X, ViewObject.Location.X),
                        ValidateValue(value.Y, ViewObject.Location.Y),
                        ValidateValue(value.Z, ViewObject.Location.Z));

                    SelectionBox.Location = ConvertMetersToPixelsForwarder(ViewObject.Location, ViewObject.Size).Location;
                }
            }
        }

        public virtual SizeF3D Size
        {
            get { return ConvertMetersToPixelsForwarder(ViewObject.Location, ViewObject.Size).Size; }
            protected set
            {
                // Unlike Location, there is no NaN substitution. A NaN dimension fails the
                // greater-than check in ValidateSize, so such a size is dropped.
                if (ViewObject.Size.Equals(value))
                {
                    return;
                }

                if (!ValidateSize(value))
                {
                    return;
                }

                ViewObject.Size = value;

                SelectionBox.Size = ConvertMetersToPixelsForwarder(ViewObject.Location, ViewObject.Size).Size;
            }
        }

        public float Direction
        {
            get { return 0; }
        }

        public bool Selected { get; set; }

        public ISelectionBoxEvents Selection
        {
            get { return SelectionBox; }
        }

        public bool Selectable
        {
            get { return true; }
        }

        public string Name
        {
            get { return ViewObject.Name; }
            set { ViewObject.Name = value; }
        }

        public int Id
        {
            get { return ViewObject.Id; }
        }

        public IConfigurationViewObject ViewObject { get; }

        /// <summary>
        /// Recomputed from the current pixel Location and Size on every get rather than cached.
        /// </summary>
        public Region3D Bounds
        {
            get
            {
                RecomputeBounds(_bounds);
                return _bounds;
            }
        }

        public Region3D ToolBarBounds
        {
            get
            {
                RecomputeToolBarBounds(_toolBarBounds);
                return _toolBarBounds;
            }
        }

        public ConfigurationDelegates.PixelConversion ConvertMetersToPixels { get; set; }
        public ConfigurationDelegates.PixelConversion ConvertPixelsToMeters { get; set; }

        public bool DesignMode
        {
            get { return _designMode; }
            set
            {
                if (_designMode == value)
                {
                    return;
                }

                _designMode = value;
                UpdateCache();
            }
        }

        public bool ShowToolBar { get; set; }

        public bool UseCache
        {
            get { return false; }
            set { }
        }

        #endregion

        public void UpdateCache()
        {
        }

        /// <summary>
        /// Top view draws length by width and side view draws length by height. Any other mode
        /// draws no body but still draws the selection box when selected.
        /// </summary>
        public void Paint(ViewMode viewMode, Graphics g)
        {
            SizeF3D size = this.Size;

            if (viewMode == ViewMode.Top)
            {
                SizeF s = new SizeF(size.Length, size.Width);
                DrawTopViewToBitmap(g, s);
            }
            else if (viewMode == ViewMode.Side)
            {
                SizeF s = new SizeF(size.Length, size.Height);
                DrawSideViewToBitmap(g, s);
            }

            if (Selected)
            {
                if (ShowToolBar)
                {
                    DrawToolBar(g, viewMode);
                }

                SelectionBox.Draw(g, viewMode);
            }
        }

        /// <summary>
        /// Both location and size are in meters, and location is applied before size. The direction
        /// argument is not used, and a null name keeps the current one.
        /// </summary>
        public void Update(PointF3D location, SizeF3D size, float direction, string name)
        {
            Location = location;
            Size = size;

            if (name != null)
            {
                Name = name;
            }
        }

        /// <summary>
        /// The delta is in pixels and is added to the pixel location. For example, (100, 50, 0)
        /// plus (10, 0, 0) gives (110, 50, 0), which is converted back to meters with a default
        /// size before being stored.
        /// </summary>
        public void PerformMove(PointF3D delta)
        {
            PointF3D loc = Location + delta;
            Location = ConvertPixelsToMetersForwarder(loc, SizeF3D.Default).Location;
        }

        public void PerformSizing(PointF3D delta) { }

        public void PerformRotation(PointF3D delta) { }

        /// <summary>
        /// An unselected object never reports a hit, even when the point lies inside its box.
        /// </summary>
        public bool MouseHitTest(PointF3D mousePoint)
        {
            return Selected && SelectionBox.ContainsMouse(mousePoint);
        }

        public void CheckMouseOver(PointF3D mousePoint, MouseButtons button)
        {
            if (Selected)
            {
                SelectionBox.MouseOver(mousePoint);
            }
        }

        public virtual void PerformToolBarAction(PointF3D mousePoint, MouseButtons button)
        {
        }

        public override string ToString()
        {
            return Name;
        }

        protected abstract void DrawTopViewToBitmap(Graphics gTop, SizeF topSize);
        protected abstract void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize);

        protected virtual void DrawToolBar(Graphics g, ViewMode viewMode) { }


        #region SelectionBox

        /// <summary>
        /// The box is created on first access and resynced to the pixel location and size on every
        /// later read. The move, sizing and rotation flags are copied from the view object each
        /// time, so capability changes show on the next access.
        /// </summary>
        protected virtual ISelectionBox SelectionBox
        {
            get
            {
                if (_selection == null)
                {
                    _selection = new SelectionBox(this, Location, Size);
                }
                else
                {
                    _selection.Location = Location;
                    _selection.Size = Size;
                }


                _selection.SupportsMove = ViewObject.CanRelocate;
                _selection.SupportsSizing = ViewObject.CanResize;
                _selection.SupportsRotation = ViewObject.CanRotate;

                return _selection;
            }
        }

        #endregion


        /// <summary>
        /// Used only by the Location setter to replace a NaN component with the existing one.
        /// </summary>
        private static float ValidateValue(float value, float defaultValue)
        {
            if (float.IsNaN(value))
            {
                return defaultValue;
            }

            return value;
        }

        /// <summary>
        /// All three dimensions must pass; one dimension at or below MinSize rejects the whole
        /// size.
        /// </summary>
        private static bool ValidateSize(SizeF3D size)
        {
            if (size.Length > MinSize && size.Width > MinSize && size.Height > MinSize)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// With no delegate set, the values pass through unchanged, so meters and pixels map one to
        /// one.
        /// </summary>
        protected BoxF ConvertMetersToPixelsForwarder(PointF3D location, SizeF3D size)
        {
            if (ConvertMetersToPixels != null)
            {
                return ConvertMetersToPixels(location, size);
            }

            return new BoxF(location, size);
        }

        protected BoxF ConvertPixelsToMetersForwarder(PointF3D location, SizeF3D size)
        {
            if (ConvertPixelsToMeters != null)
            {
                return ConvertPixelsToMeters(location, size);
            }

            return new BoxF(location, size);
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// The regions are released only on an explicit Dispose call. The finalizer path just sets
        /// the flag, and repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _bounds?.Dispose();
                    _toolBarBounds?.Dispose();
                }

                _disposed = true;
            }
        }

        /// <summary>
        /// Location is treated as the center of the box, and the origin is the center minus half of
        /// each extent. For example, location (10, 20, 0) with size (4, 2, 6) gives origin (8, 19,
        /// -3).
        /// </summary>
        protected virtual void RecomputeBounds(Region3D currentBounds)
        {
            PointF3D location = Location;
            SizeF3D size = Size;
            PointF3D origin = new PointF3D(location.X - size.Length / 2f, location.Y - size.Width / 2f, location.Z - size.Height / 2f);

            currentBounds.Redefine(origin, size);
        }

        /// <summary>
        /// By default the toolbar region is left untouched; subclasses that draw a toolbar set it
        /// here.
        /// </summary>
        protected virtual void RecomputeToolBarBounds(Region3D currentBounds)
        {
        }
    }
}
