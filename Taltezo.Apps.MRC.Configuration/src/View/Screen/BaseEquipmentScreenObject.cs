using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Conversion;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms;
using Taltezo.UI.WinForms.Drawing.Vessel;
using static Taltezo.UI.WinForms.Drawing.Vessel.ConfigurationDelegates;

using SolteTor.Ui.Drawing;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using SolteTor;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    /// <summary>
    /// Base class for all the equipment screen objects that visually represents the equipment in the configuration view.
    /// </summary>
    public abstract class BaseEquipmentScreenObject : IEquipmentScreenObject
    {
        private Bitmap _topBitmap;
        private Bitmap _sideBitmap;

        private PointF _locationOnTopBitmap;
        private PointF _locationOnSideBitmap;

        private const float MinSize = 0;
        private readonly IEquipmentViewObject _viewObject;
        private bool _disposed;

        private bool _designMode;
        private Brush _foregroundBrush;
        private Pen _foregroundPen;
        private Brush _backgroundBrush;
        private Pen _backgroundPen;
        private const int ForegroundTransparency = 112;
        private const int BackgroundTransparency = 75;
        private ISelectionBox _selection;

        private readonly Region3D _bounds;
        private readonly Region3D _toolBarBounds;
        private bool _useCache = true;

        /// <summary>
        /// Gets a value indicating whether this instance can be selected.
        /// </summary>
        public abstract bool Selectable { get; }

        /// <summary>
        /// Draws the side view of the equipment.
        /// </summary>
        /// <param name="gSide">The graphics.</param>
        /// <param name="sideSize">The size of the side view.</param>
        protected abstract void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize);

        /// <summary>
        /// Draws the top view of the equipment.
        /// </summary>
        /// <param name="gTop">The graphics.</param>
        /// <param name="topSize">The size of the top view.</param>
        protected abstract void DrawTopViewToBitmap(Graphics gTop, SizeF topSize);

        protected BaseEquipmentScreenObject(IEquipmentViewObject viewObject)
        {
            _viewObject = viewObject;

            var foreground = StxColours.GetColour(Color.FromArgb(ForegroundTransparency, StxColours.DarkDarkLine));
            var background = StxColours.GetColour(Color.FromArgb(BackgroundTransparency, StxColours.DarkBackground));

            _foregroundPen = new Pen(foreground);
            _backgroundPen = new Pen(background);
            _foregroundBrush = new SolidBrush(foreground);
            _backgroundBrush = new SolidBrush(background);
            _bounds = new Region3D();
            _toolBarBounds = new Region3D();

            // The conversion delegates are not set yet, so Size here is the view object's size
            // unconverted. UpdateCache rebuilds the bitmaps at the converted size. Resized is
            // virtual, so an override runs before the derived constructor body.
            Resized(true);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="BaseEquipmentScreenObject"/> class.
        /// C# destructor (finalizer) implicitly overrides Finalize.
        /// </summary>
        ~BaseEquipmentScreenObject()
        {
            Dispose(false);
        }

        public float Direction
        {
            get { return _viewObject.Direction; }
            protected set
            {
                // The heading is normalised before comparing, so an equivalent angle does not
                // trigger a redraw.
                var direction = Convert.ToSingle(Units.NormalizeHeading(value));
                if (Math.Abs(_viewObject.Direction - direction) < float.Epsilon)
                    return;

                _viewObject.Direction = direction;
                // The drawings depend on direction, so the cache is redrawn straight away.
                Refresh(Size);
            }
        }

        /// <summary>
        /// Gets the equipment type.
        /// </summary>
        public EquipmentType EquipmentType
        {
            get { return _viewObject.EquipmentType; }
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        public PointF3D Location
        {
            // The getter returns pixels, but the setter below stores the value in the view object
            // unconverted, so values set here are metres.
            get { return ConvertMetersToPixelsForwarder(_viewObject.Location, _viewObject.Size).Location; }
            set
            {
                if (_viewObject.Location.Equals(value))
                    return;

                // A NaN component keeps the current value. This lets a caller change only some
                // axes.
                var location = new PointF3D(
                    ValidateValue(value.X, _viewObject.Location.X),
                    ValidateValue(value.Y, _viewObject.Location.Y),
                    ValidateValue(value.Z, _viewObject.Location.Z));

                _viewObject.Location = location;
                SelectionBox.Location = ConvertMetersToPixelsForwarder(_viewObject.Location, _viewObject.Size).Location;
            }
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        public virtual SizeF3D Size
        {
            get { return ConvertMetersToPixelsForwarder(_viewObject.Location, _viewObject.Size).Size; }
            protected set
            {
                // Like Location, a value set here is stored as metres, while the getter returns
                // pixels.
                var size = value;
                if (_viewObject.Size.Equals(size))
                    return;

                // A size that is invalid or has any dimension at or below zero is silently
                // ignored.
                if (!ValidateSize(size))
                    return;

                _viewObject.Size = size;

                // The bitmaps are rebuilt only when the new size no longer fits. Resized still
                // runs, so the offsets and drawings follow the new size.
                var refreshBitmaps = !CheckFitsOnBitmaps();

                Resized(refreshBitmaps);

                SelectionBox.Size = ConvertMetersToPixelsForwarder(_viewObject.Location, _viewObject.Size).Size;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the this instance is selected.
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get { return _viewObject.Name; }
            set
            {
                // An ordinal compare skips writing a value that is already there.
                if (string.CompareOrdinal(value, _viewObject.Name) != 0)
                {
                    _viewObject.Name = value;
                }
            }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public int Id => _viewObject.Id;

        /// <summary>
        /// Gets the view object.
        /// </summary>
        public IConfigurationViewObject ViewObject => _viewObject;

        /// <summary>
        /// Gets the bounding box of this instance.
        /// </summary>
        public Region3D Bounds
        {
            get
            {
                // The same Region3D instance is redefined on every read, so a caller holding it
                // sees later changes.
                RecomputeBounds(_bounds);

                return _bounds;
            }
        }

        /// <summary>
        /// Gets the pixel bounding box of the tool bar.
        /// </summary>
        public virtual Region3D ToolBarBounds
        {
            get
            {
                RecomputeToolBarBounds(_toolBarBounds);

                return _toolBarBounds;
            }
        }


        public PixelConversion ConvertMetersToPixels { get; set; }

        public PixelConversion ConvertPixelsToMeters { get; set; }

        public bool DesignMode
        {
            get { return _designMode; }
            set
            {
                if (_designMode != value)
                {
                    _designMode = value;

                    // Design mode changes the bitmap scale and the colours, so the cache is
                    // rebuilt.
                    UpdateCache();
                }
            }
        }

        public bool ShowToolBar { get; set; }

        public bool UseCache
        {
            get { return _useCache; }

            set
            {
                if (_useCache != value)
                {
                    _useCache = value;

                    if (value)
                        UpdateCache();
                }
            }
        }

        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Reviewed. Suppression is OK here.")]
        protected SizeF3D CacheSize
        {
            get
            {
                if (UseCache == false)
                    return SizeF3D.Empty;

                if (_sideBitmap == null || _topBitmap == null)
                    return SizeF3D.Empty;

                // Each bitmap is built two pixels larger than the longest side, so subtracting 2
                // gives the drawable extent back. Example: length 40.3 and width 12 give a 42 px
                // bitmap and a cache size of 40. In design mode the bitmap is five times larger,
                // so the result is 208, not 40.
                return new SizeF3D(_sideBitmap.Width - 2, _topBitmap.Height - 2, _sideBitmap.Height - 2);
            }
        }

        public void UpdateCache()
        {
            Resized(true);
        }


        /// <summary>
        /// Paint the item.
        /// </summary>
        /// <param name="g">The graphics.</param>
        public void Paint(ViewMode viewMode, Graphics g)
        {
            // Nothing is painted until both bitmaps exist, even when caching is off.
            if (_topBitmap == null || _sideBitmap == null)
                return;

            switch (viewMode)
            {
                case ViewMode.Top:
                    if (UseCache)
                    {
                        // The cached image is centred on the current origin, in the same way as
                        // the uncached path below.
                        g.DrawImageUnscaled(_topBitmap, -(int)Math.Round(_topBitmap.Width / 2.0),
                            -(int)Math.Round(_topBitmap.Height / 2.0));
                    }
                    else
                    {
                        var gc = g.BeginContainer();

                        // This moves the origin to the top-left corner, so the subclass draws with
                        // the same coordinates it gets when drawing into the cache.
                        g.TranslateTransform(-Size.Length / 2, -Size.Width / 2);
                        DrawTopViewToBitmap(g, Size.XYPlane);

                        g.EndContainer(gc);
                    }
                    break;
                case ViewMode.Side:

                    if (UseCache)
                    {
                        g.DrawImageUnscaled(_sideBitmap, -(int)Math.Round(_sideBitmap.Width / 2.0), -(int)Math.Round(_sideBitmap.Height / 2.0));
                    }
                    else
                    {

                        var gc = g.BeginContainer();

                        g.TranslateTransform(-Size.Length / 2, -Size.Height / 2);
                        DrawSideViewToBitmap(g, Size.XZPlane);

                        g.EndContainer(gc);
                    }
                    break;
            }

            if (Selected)
                SelectionBox.Draw(g, viewMode);
        }

        /// <summary>
        /// Called when the size of the instance changes.
        /// </summary>
        protected virtual void Resized(bool recreateBitmaps)
        {
            // While caching is off the bitmaps are left as they are. Turning UseCache back on
            // rebuilds them.
            if (UseCache == false)
                return;

            if (recreateBitmaps)
                UpdateBitmapCache(SizeOnBitmap);

            // Without bitmaps there is nothing to draw into, and Refresh needs both to exist.
            if (_topBitmap == null || _sideBitmap == null)
                return;

            // This centres the drawing in the square bitmap. Example: a 42 px bitmap and a length
            // of 40 put the drawing origin at x = 1.
            _locationOnTopBitmap = new PointF(_topBitmap.Width / 2f - Size.Length / 2, _topBitmap.Height / 2f - Size.Width / 2);
            _locationOnSideBitmap = new PointF(_sideBitmap.Width / 2f - Size.Length / 2, _sideBitmap.Height / 2f - Size.Height / 2);

            Refresh(Size);
        }

        /// <summary>
        /// Updates the visual appearance of the equipment screen.
        /// </summary>
        /// <param name="location">The location on screen.</param>
        /// <param name="size">The size on screen.</param>
        /// <param name="direction">The direction on screen.</param>
        /// <param name="name">The name on screen.</param>
        public void Update(PointF3D location, SizeF3D size, float direction, string name)
        {
            //Perform the metrics changes.
            Location = location;
            // Location, size and direction are assigned through their setters, so values passed to
            // Update are taken as metres, the same as those setters take.
            Size = size;
            Direction = direction;

            //Perform the view object changes.
            if (name != null)
                Name = name;
        }

        /// <summary>
        /// Lets the instance perform a move.
        /// </summary>
        /// <param name="delta">The relative movement.</param>
        public virtual void PerformMove(PointF3D delta)
        {
            if (ViewObject.CanRelocate == false)
                return;

            //Find the new location.
            var newLocation = Location + delta;

            //Move on the screen and adjust the equip view object accordingly.
            Location = ConvertPixelsToMetersForwarder(newLocation, SizeF3D.Default).Location;
        }


        /// <summary>
        /// Lets the instance perform a resizing.
        /// </summary>
        /// <param name="delta">The relative resizing.</param>
        public virtual void PerformSizing(PointF3D delta)
        {
            if (!ViewObject.CanResize)
                return;

            // A NaN delta component leaves that dimension unchanged. A result at or below zero is
            // later rejected by the Size setter.
            var length = float.IsNaN(delta.X) ? Size.Length : Size.Length + delta.X;
            var width = float.IsNaN(delta.Y) ? Size.Width : Size.Width + delta.Y;
            var height = float.IsNaN(delta.Z) ? Size.Height : Size.Height + delta.Z;

            // Only the size of the converted box is used, so the location argument is a
            // placeholder.
            Size = ConvertPixelsToMetersForwarder(PointF3D.Default, new SizeF3D(length, width, height)).Size;
        }

        /// <summary>
        /// Lets the instance perform a rotation.
        /// </summary>
        /// <param name="delta">The relative rotation.</param>
        public virtual void PerformRotation(PointF3D delta)
        {
            if (ViewObject.CanRotate == false)
                return;

            // Only delta.X carries the angle.
            var direction = Convert.ToSingle(Units.NormalizeHeading(_viewObject.Direction + delta.X));
            //Rotate on the screen.
            Direction = direction;
        }

        /// <summary>
        /// Finds out if the mouse point is hitting this instance.
        /// </summary>
        /// <param name="mousePoint">The mouse position.</param>
        /// <returns>
        /// True if the mouse is on this instance, false otherwise.
        /// </returns>
        public bool MouseHitTest(PointF3D mousePoint)
        {
            // Only a selected object can be hit, and only inside its selection box.
            return Selected && SelectionBox.ContainsMouse(mousePoint);
        }

        /// <summary>
        /// Lets this instance know that the mouse cursor is over it.
        /// </summary>
        /// <param name="mousePoint">The mouse position.</param>
        /// <param name="button">The mouse button (if any) that is pressed.</param>
        public void CheckMouseOver(PointF3D mousePoint, MouseButtons button)
        {
            if (!Selected)
                return;

            SelectionBox.MouseOver(mousePoint);
        }

        /// <summary>
        /// Performs the selected tool bar action.
        /// </summary>
        public virtual void PerformToolBarAction(PointF3D mousePoint, MouseButtons button)
        {
        }

        /// <summary>
        /// Gets the selection (pixel) and events representing the interaction surface.
        /// </summary>
        public ISelectionBoxEvents Selection => SelectionBox;

        /// <summary>
        /// Gets the foreground pen.
        /// </summary>
        protected Pen ForegroundPen
        {
            get
            {
                // In design mode shared pens and brushes are returned, so callers must not dispose
                // them.
                if (DesignMode)
                    return StxPens.DarkDarkLine;

                // Each read disposes the instance handed out by the previous read. A caller must
                // read the property again instead of keeping an earlier pen or brush.
                _foregroundPen.Dispose();
                var foreground = StxColours.GetColour(Color.FromArgb(ForegroundTransparency, StxColours.DarkDarkLine));
                _foregroundPen = new Pen(foreground);

                return _foregroundPen;
            }
        }

        /// <summary>
        /// Gets the foreground brush.
        /// </summary>
        protected Brush ForegroundBrush
        {
            get
            {
                if (DesignMode)
                    return StxBrushes.DarkDarkLine;

                _foregroundBrush.Dispose();
                var foreground = StxColours.GetColour(Color.FromArgb(ForegroundTransparency, StxColours.DarkDarkLine));
                _foregroundBrush = new SolidBrush(foreground);

                return _foregroundBrush;
            }
        }

        /// <summary>
        /// Gets the background pen.
        /// </summary>
        protected Pen BackgroundPen
        {
            get
            {
                if (DesignMode)
                    return StxPens.DarkBackground;

                _backgroundPen.Dispose();
                var background = StxColours.GetColour(Color.FromArgb(BackgroundTransparency, StxColours.DarkBackground));
                _backgroundPen = new Pen(background);

                return _backgroundPen;
            }
        }

        /// <summary>
        /// Gets the background brush.
        /// </summary>
        protected Brush BackgroundBrush
        {
            get
            {
                if (DesignMode)
                    return StxBrushes.DarkBackground;

                _backgroundBrush.Dispose();
                var background = StxColours.GetColour(Color.FromArgb(BackgroundTransparency, StxColours.DarkBackground));
                _backgroundBrush = new SolidBrush(background);

                return _backgroundBrush;
            }
        }

        /// <summary>
        /// Gets the text brush.
        /// </summary>
        protected Brush TextBrush
        {
            get
            {
                return DesignMode ? StxBrushes.ControlText : StxBrushes.LabelText;
            }
        }

        /// <summary>
        /// Updates the bitmap cache.
        /// Both bitmaps are square. The top one is sized by the longest of the equipment's length and width,
        /// and the side one is also large enough for the equipment's height.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Reviewed. Suppression is OK here.")]
        private void UpdateBitmapCache(SizeF3D size)
        {
            // The old bitmaps are disposed before new ones are built.
            _topBitmap?.Dispose();
            _sideBitmap?.Dispose();

            var topSize = BitmapSize(size, DesignMode);
            var sideSize = Math.Max(topSize, BitmapSize(new SizeF3D(size.Length, size.Height, size.Width), DesignMode));
            if (topSize <= 0 || sideSize <= 0)
                return;

            _topBitmap = new Bitmap(topSize, topSize);
            _sideBitmap = new Bitmap(sideSize, sideSize);
        }


        private static int BitmapSize(SizeF3D size, bool designMode)
        {
            // Both NaN sizes and tiny sizes end up with a 5 px bitmap, so the bitmaps are never
            // empty.
            if (float.IsNaN(size.Length) || float.IsNaN(size.Width))
            {
                return 5;
            }

            // The extra 1 + 1 keeps a pixel of margin on each side for anti-aliased edges.
            // Example: length 40.3 and width 12 round to 40, giving 42, or 210 in design mode.
            var topSize = (int)Math.Round(Math.Max(size.Length, size.Width)) + 1 + 1;


            if (designMode)
            {
                topSize *= 5; //Multiply by 5 for a crisper drawing.
            }
            return Math.Max(topSize, 5);
        }

        /// <summary>
        /// Ensures that the value is valid.
        /// </summary>
        /// <param name="value">The new value.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>
        /// The validated value.
        /// </returns>
        private static float ValidateValue(float value, float defaultValue)
        {
            if (float.IsNaN(value))
                return defaultValue;

            return (value);
        }

        /// <summary>
        /// Ensures that the size is valid.
        /// </summary>
        /// <param name="size">The new size.</param>
        /// <returns></returns>
        private static bool ValidateSize(SizeF3D size)
        {
            //All sizes must be declared valid.
            if (size.IsValid == false)
                return false;

            //Checks on length, width or height.
            if (size.Length <= MinSize || size.Width <= MinSize || size.Height <= MinSize)
                return false;

            return true;
        }

        /// <summary>
        /// Refresh the cached bitmaps.
        /// </summary>
        /// <param name="size">The size.</param>
        private void Refresh(SizeF3D size)
        {
            //These drawings should only occur when a real change on dimensions occur.
            //We would like to draw the view based on the dimensions - but the most
            //importants dimensions for the cached images are length and width giving us
            //the top view cached. The side view is in fact another top view which is rotated.
            //These drawings should be cached upon initialisation and upon size change.
            using (var gTop = Graphics.FromImage(_topBitmap))
            {
                gTop.SmoothingMode = SmoothingMode.AntiAlias;
                gTop.TextRenderingHint = TextRenderingHint.AntiAlias;
                gTop.Clear(Color.Transparent);

                //Make sure a valid size should be able to be drawn.
                var topSize = new SizeF(size.Length, size.Width);
                if (!float.IsNaN(topSize.Width) && !float.IsNaN(topSize.Height))
                {
                    gTop.TranslateTransform(_locationOnTopBitmap.X, _locationOnTopBitmap.Y);
                    DrawTopViewToBitmap(gTop, topSize);
                }
            }

            //An empty image - to enable all drawings to the cache later.
            using (var gSide = Graphics.FromImage(_sideBitmap))
            {
                gSide.SmoothingMode = SmoothingMode.AntiAlias;
                gSide.TextRenderingHint = TextRenderingHint.AntiAlias;
                gSide.Clear(Color.Transparent);

                //Make sure a valid size should be able to be drawn.
                var sideSize = new SizeF(size.Length, size.Height);
                if (!float.IsNaN(sideSize.Width) && !float.IsNaN(sideSize.Height))
                {
                    gSide.TranslateTransform(_locationOnSideBitmap.X, _locationOnSideBitmap.Y);
                    DrawSideViewToBitmap(gSide, sideSize);
                }
            }
        }

        protected void DrawNameLabelToSideBitmap(Graphics gSide, SizeF sideSize)
        {
            var formatFlags = StringFormat.GenericDefault;
            formatFlags.Trimming = StringTrimming.EllipsisCharacter;
            formatFlags.Alignment = StringAlignment.Center;

            // Without a cache, the label is centred on the origin using its measured width,
            // limited to 300. In both branches the label sits 5% of the side height below the
            // body.
            if (CacheSize.IsEmpty)
            {
                var size = gSide.MeasureString(Name, StxFonts.SmallFont, 300, formatFlags);
                gSide.DrawString(Name, StxFonts.SmallFont, TextBrush, -size.Width / 2, sideSize.Height + sideSize.Height * 0.05F);
            }

            else
            {
                // With a cache, the label gets a rectangle as wide as the cache and 12 high,
                // centred on the body. Example: cache width 40 and body width 30 give x = -5.
                var rect = new RectangleF(-(CacheSize.Width / 2) + (sideSize.Width / 2), sideSize.Height + sideSize.Height * 0.05F, CacheSize.Width, 12);

                gSide.DrawString(Name, StxFonts.SmallFont, TextBrush, rect, formatFlags);

            }
        }

        /// <summary>
        /// Gets this instances selection box.
        /// </summary>
        /// <value>The selection box.</value>
        protected virtual ISelectionBox SelectionBox
        {
            get
            {
                if (_selection == null)
                {
                    // The box is created lazily on first access. After that it is resynced with
                    // the pixel location, size and the view object's capabilities on every access.
                    _selection = new SelectionBox(this, Location, Size);
                }
                else
                {
                    //Update location and size
                    _selection.Location = Location;
                    _selection.Size = Size;
                }

                _selection.SupportsMove = ViewObject.CanRelocate;
                _selection.SupportsSizing = ViewObject.CanResize;
                _selection.SupportsRotation = ViewObject.CanRotate;

                return _selection;
            }
        }

        /// <summary>
        /// Determins if the size of the equipment fits the bitmaps
        /// </summary>
        /// <returns>
        /// True if equipment size fits bitmaps
        /// </returns>
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Reviewed. Suppression is OK here.")]
        protected bool CheckFitsOnBitmaps()
        {
            var size = SizeOnBitmap;

            //Check if the dimensions are more than one of the cached values
            if (_topBitmap != null && _sideBitmap != null)
            {
                //Check longest plane
                if (size.Length > _topBitmap.Width || size.Width > _topBitmap.Height)
                {
                    return false;
                }
                //Check longest plane
                if (size.Length > _sideBitmap.Width || size.Height > _sideBitmap.Height)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the size on the bitmap.
        /// </summary>
        protected virtual SizeF3D SizeOnBitmap
        {
            get { return Size; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs the actual clean up called by <see  cref="Dispose()"/> and the destructor <see cref="BaseEquipmentScreenObject"/>.
        /// </summary>
        /// <param name="disposing">True if disposing, false if the method has been called by the runtime from inside the destructor.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing. A call from the finalizer only sets the flag and leaves
            // managed objects alone.
            if (_disposed)
                return;

            if (disposing)
            {
                _topBitmap?.Dispose();
                _sideBitmap?.Dispose();
                _backgroundBrush?.Dispose();
                _backgroundPen?.Dispose();
                _foregroundPen?.Dispose();
                _bounds?.Dispose();
            }

            _disposed = true;
        }

        protected BoxF ConvertMetersToPixelsForwarder(PointF3D location, SizeF3D size)
        {
            // Without a delegate, the values pass through unchanged, so metres and pixels are
            // treated as equal.
            return ConvertMetersToPixels != null ? ConvertMetersToPixels(location, size) : new BoxF(location, size);
        }

        protected BoxF ConvertPixelsToMetersForwarder(PointF3D location, SizeF3D size)
        {
            return ConvertPixelsToMeters != null ? ConvertPixelsToMeters(location, size) : new BoxF(location, size);

        }

        protected virtual void RecomputeBounds(Region3D currentBounds)
        {
            var loc = Location;
            var size = Size;
            // This is the corner found by subtracting half the size from the centre. Example:
            // centre (100, 50, 0) and size 40 x 20 x 10 give (80, 40, -5).
            var topLeft = new PointF3D(loc.X - size.Length / 2f, loc.Y - size.Width / 2f, loc.Z - size.Height / 2f);
            currentBounds.Redefine(topLeft, size);
            // The box is turned about its centre using the current direction.
            currentBounds.RotateAt(0, _viewObject.Direction, loc);
        }

        protected virtual void RecomputeToolBarBounds(Region3D currentBounds)
        {

        }
    }
}
