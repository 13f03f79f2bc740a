#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Taltezo.Apps.MRC.Configuration.Common;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Infrastructure;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Controls;
using Taltezo.UI.WinForms.Drawing.Vessel;

using SolteTor.Ui.Drawing;

#endregion

namespace Taltezo.Apps.MRC.Configuration.View
{
    /// <summary>
    /// Represents a ConfigurationEditor.
    /// </summary>
    /// <typeparam name="T">
    /// define the Type of item the Configuration Editor is dealing with.
    /// </typeparam>
    public partial class Configuration2DEditor<T> : StxUserControl, IConfiguration2DEditor<T> where T : IConfigurationScreenObject
    {
        #region Constants

        /// <summary>
        /// Define an Y-axis height for the Vessel Coordinates Label.
        /// </summary>
        private const float CoordinateSpace = 110f;

        #endregion

        #region Fields

        /// <summary>
        /// Where he vessel coordinates is to be plottet.
        /// </summary>
        private PointF3D _vesselCoords = PointF3D.Default;

        private bool _showCoordDirection;
        private bool _showVesselCoords;

        /// <summary>
        /// Location of the curser mouse.
        /// </summary>
        private PointF3D _mouseLocation = PointF3D.Default;

        /// <summary>
        /// Previos Location of the curser mouse.
        /// </summary>
        private PointF3D _previousMouseLocation = PointF3D.Empty;

        /// <summary>
        /// Indicates if the mouse button is down.
        /// </summary>
        private bool _mouseDown;

        /// <summary>
        /// Bitmap of the control.
        /// </summary>
        private Bitmap _bitmapCache;
        private bool _useBitmapCache;

        #endregion

        #region Construtors

        /// <summary>
        /// Constructor.
        /// </summary>
        public Configuration2DEditor()
            : base()
        {
            // UserPaint with AllPaintingInWmPaint and double buffering means both paint passes are
            // composed off-screen in WM_PAINT, which avoids flicker on the frequent Refresh calls.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer |
                     ControlStyles.OptimizedDoubleBuffer,
                     true);
            DrawMeasureLines = true;
            InitializeComponent();
            // Applies the styles set above to the created control.
            UpdateStyles();
            // The cache bitmap holds GDI resources that the designer Dispose does not know about.
            Disposed += OnDisposed;
            StxColours.SystemColoursChanged += OnSystemColoursChanged;
            UpdateBitmapCache();
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public IItemList<T> ItemList { protected get; set; }

        public IEnvironmentState<T> EnvironmentState { protected get; set; }

        [Browsable(false)]
        public CommonNG.VesselModels.Models.IVesselSpecification VesselSpecification { protected get; set; }

        public IVesselProjection VesselProjection { protected get; set; }

        /// <summary>
        /// Indicates if measure lines (Keel, CL) for the midship-section should be shown
        /// </summary>
        [DefaultValue(true)]
        public bool DrawMeasureLines { get; set; }

        /// <summary>
        /// Indicates if the cursor-lines should be showed or not.
        /// </summary>
        [Browsable(false)]
        public bool ShowCursorLines { get; set; }

        /// <summary>
        /// Gets or sets the label drawn with the cursor lines.
        /// </summary>
        [Browsable(false)]
        public string CursorLinesLabel { get; set; }

        /// <summary>
        /// Gets or sets a vessel coordinate
        /// </summary>
        [Browsable(false)]
        public PointF3D VesselCoords
        {
            get { return _vesselCoords; }
            set
            {
                _vesselCoords = value;
                // Refresh repaints synchronously, so every in-bounds mouse move that sets this
                // causes an immediate repaint.
                Refresh();
            }
        }

        /// <summary>
        /// Indicates if the vessel coordinates should be showed or not.
        /// </summary>
        public bool ShowVesselCoords
        {
            get { return _showVesselCoords; }
            set
            {
                _showVesselCoords = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Indicates if the coordinate direction should be showed or not.
        /// </summary>
        [DisplayName("Show Coordinat Direction")]
        public bool ShowCoordDirection
        {
            get { return _showCoordDirection; }
            set
            {
                _showCoordDirection = value;
                UpdateBitmapCache();
            }
        }

        public bool InDesignMode { get; set; }

        [DefaultValue(false)]
        [DisplayName("Indicates if a bitmap cache should be used.")]
        public bool UseCache
        {
            protected get { return _useBitmapCache; }
            set
            {
                // Turning the cache off keeps the old bitmap, but OnPaintBackground ignores it
                // while UseCache is false. Turning it on rebuilds the bitmap so it matches the
                // current state.
                if (_useBitmapCache != value)
                {
                    _useBitmapCache = value;
                    if (_useBitmapCache)
                    {
                        UpdateBitmapCache();
                    }
                }
            }
        }

        /// <summary>
        /// This class never hit-tests on hover. Subclasses override this to get
        /// MouseOverHitTestPerformed raised.
        /// </summary>
        [Browsable(false)]
        public virtual bool PerformHitTest
        {
            get { return false; }
        }

        /// <summary>
        /// Proves if the control contains the cursor.
        /// </summary>
        [Browsable(false)]
        private bool ContainsCursor
        {
            get { return RectangleToScreen(ClientRectangle).Contains(Cursor.Position); }
        }

        #endregion

        #region Events

        /// <summary>
        /// When a new item is selected.
        /// </summary>
        public event EventHandler<ConfigurationItemEventArgs<T>> ItemSelected;

        /// <summary>
        /// When an item is deselected.
        /// </summary>
        public event EventHandler<ConfigurationItemEventArgs<T>> ItemDeselected;

        /// <summary>
        /// During the change of an item location.
        /// </summary>
        public event EventHandler<ConfigurationItemEventArgs<T>> ItemLocationChanging;

        /// <summary>
        /// When the change of an item location has been made.
        /// </summary>
        public event EventHandler<ConfigurationItemEventArgs<T>> ItemLocationChanged;

        /// <summary>
        /// During the change of an item size.
        /// </summary>
        public event EventHandler<ConfigurationItemEventArgs<T>> ItemSizeChanging;

        /// <summary>
        /// When the change of an item size has been made.
        /// </summary>
        public event EventHandler<ConfigurationItemEventArgs<T>> ItemSizeChanged;

        /// <summary>
        /// During the change of an item direction.
        /// </summary>
        public event EventHandler<ConfigurationItemEventArgs<T>> ItemDirectionChanging;

        /// <summary>
        /// When the change of an item direction has been made.
        /// </summary>
        public event EventHandler<ConfigurationItemEventArgs<T>> ItemDirectionChanged;

        /// <summary>
        /// When an new item is added.
        /// </summary>
        public event EventHandler<ConfigurationItemEventArgs<T>> AddedNewItem;

        /// <summary>
        /// When the change of an Item action is aborted.
        /// </summary>
        public event EventHandler<AbortActionEventArgs> AbortCurrentAction;

        /// <summary>
        /// When the cursor is changing position.
        /// </summary>
        public event EventHandler<CursorPositionEventArgs> CursorPositionChanged;

        /// <summary>
        /// When a mouse hit test over the items has been performed.
        /// </summary>
        public event EventHandler<MouseHitTestEventArgs<T>> MouseOverHitTestPerformed;

        /// <summary>
        /// When the screen area is resized.
        /// </summary>
        public event EventHandler Resized;

        #endregion

        #region Methods

        #region Drawing Related Methods

        /// <summary>
        /// Always skipped inside the Windows Forms designer. The cached bitmap stands in only for
        /// the secondary objects; the items in ItemList are drawn live on top every time, in
        /// view-depth order.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (!DesignMode)
            {
                if (UseCache && _bitmapCache != null)
                {
                    // Drawn unscaled at the origin, so the bitmap has to match the client size.
                    // OnResize rebuilds it for that reason.
                    g.DrawImageUnscaled(_bitmapCache, 0, 0);
                }
                else
                {
                    PaintSecondaryObjects(g);
                }
                if (ItemList != null)
                {
                    //Sortering for å presentere objektene i riktig rekkefølge
                    SortedList<PointF3D, T> depthOrderedlist = new SortedList<PointF3D, T>(VesselProjection.ViewDepthComparer);
                    foreach (var item in ItemList.Items)
                    {
                        // SortedList rejects duplicate keys. Two items whose locations compare
                        // equal under ViewDepthComparer make Add throw ArgumentException.
                        depthOrderedlist.Add(item.Location, item);
                    }

                    // The container restores the transform and clip state after the projection has
                    // drawn each item, so the items cannot disturb later drawing.
                    GraphicsContainer oldState = g.BeginContainer();
                    foreach (IConfigurationScreenObject item in depthOrderedlist.Values)
                    {
                        VesselProjection.DrawConfigurationScreenItem(item, g);
                    }
                    g.EndContainer(oldState);
                }
            }
        }

        /// <summary>
        /// Draws the vessel outline and, in InDesignMode, the measure lines and the reference
        /// point. Then it draws every visible secondary layer. The same routine paints the screen
        /// directly or fills the bitmap cache.
        /// </summary>
        private void PaintSecondaryObjects(Graphics g)
        {
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Clear fills the whole surface, so a cache bitmap built from this routine covers
            // every pixel.
            g.Clear(StxColours.WindowBackground);

            if (VesselSpecification != null && VesselProjection != null)
            {
                GraphicsContainer oldState = g.BeginContainer();

                if (VesselSpecification.VesselShape != null)
                {
                    VesselProjection.DrawVessel(VesselSpecification.VesselShape, g);
                }

                if (InDesignMode)
                {
                    // DrawMeasureLines draws Keel and CenterLine
                    if (DrawMeasureLines)
                    {
                        VesselProjection.DrawMeasureLines(VesselSpecification.CenterLine,
                                                          VesselSpecification.Keel, g);
                    }

                    VesselProjection.DrawReferencePoint(
                        VesselSpecification.ReferencePoint.Location,
                        VesselSpecification.ReferencePoint.Name,
                        VesselSpecification.ReferencePoint.Orientation, g);
                }
                g.EndContainer(oldState);
            }
            if (ItemList == null)
            {
                return;
            }

            GraphicsContainer oldState1 = g.BeginContainer();
            foreach (IConfigurationLayer<IConfigurationScreenObject> layer in ItemList.SecondaryLayers)
            {
                // Hidden layers are skipped, and so is everything when no projection is set,
                // because the comparer comes from the projection.
                if (!layer.Visible || VesselProjection == null)
                {
                    continue;
                }
                SortedList<PointF3D, IConfigurationScreenObject> depthOrderedlist = new SortedList<PointF3D, IConfigurationScreenObject>(VesselProjection.ViewDepthComparer);
                foreach (var item in layer.Items)
                {
                    // Same rule as for the primary items: a duplicate location under the comparer
                    // throws.
                    depthOrderedlist.Add(item.Location, item);
                }

                foreach (var item in depthOrderedlist.Values)
                {
                    VesselProjection.DrawConfigurationScreenItem(item, g);
                }
            }
            g.EndContainer(oldState1);
        }

        /// <summary>
        /// Initiates the Paint of the control, and update the whole screen related.
        /// </summary>
        /// <param name="e">
        /// Event argumenets.
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!DesignMode)
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                // The cursor lines are drawn on the foreground over the background and the items.
                // They follow _mouseLocation, which snaps to the item's location during a move.
                if (ShowCursorLines && VesselProjection != null)
                {
                    // draw the mouse lines etc.
                    if (ClientRectangle.Contains(PointToClient(Cursor.Position)))
                    {
                        VesselProjection.DrawCursor(_mouseLocation, g, CursorLinesLabel);
                    }
                }

                // The label needs InDesignMode and the cursor over the control. InDesignMode is
                // this control's own flag and is separate from the Windows Forms DesignMode.
                if (ShowVesselCoords && InDesignMode && ContainsCursor && VesselProjection != null)
                {
                    // lag vessel coordinat etiketten her som et punkt langs x-aksen og så videre sånn at det
                    // blir tegnet på riktig sted og så videre, og med riktig størrelse
                    PointF3D vesselCoordXLocation = new PointF3D(
                        ClientRectangle.Width - CoordinateSpace,
                        ClientRectangle.Height - StxFonts.MediumFont.Height,
                        ClientRectangle.Height - StxFonts.MediumFont.Height);
                    VesselProjection.DrawCursorPositionLabel(vesselCoordXLocation, _vesselCoords,
                                                             g);
                }
            }
        }

        /// <summary>
        /// Notifies the visualizer if the surface has been resized
        /// </summary>
        /// <param name="e">eventargs</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Raised before the cache is rebuilt, so bounds that handlers change are already in
            // place when UpdateBitmapCache reads them.
            if (Resized != null)
            {
                Resized(this, EventArgs.Empty);
            }
            UpdateBitmapCache();
        }

        #endregion
        #region Background Colours for the Vessel and the Projection

        /// <summary>
        /// Event system colours has been changed.
        /// </summary>
        /// <param name="sender">
        /// sender of the event.
        /// </param>
        /// <param name="e">
        /// Event argumenets.
        /// </param>
        private void OnSystemColoursChanged(object sender, EventArgs e)
        {
            // This only recolours the vessel shape, and does nothing while there is no
            // specification or shape.
            if (VesselSpecification == null || VesselSpecification.VesselShape == null)
            {
                return;
            }
            VesselSpecification.VesselShape.BackgroundColour = StxColours.DarkBackground;
            VesselSpecification.VesselShape.ForegroundColour = StxColours.DarkDarkLine;
        }
        #endregion

        #region Bitmap Cache Related Methods

        /// <summary>
        /// Event the control is referred for disposal.
        /// </summary>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// Event argumenets.
        /// </param>
        private void OnDisposed(object sender, EventArgs e)
        {
            StxColours.SystemColoursChanged -= OnSystemColoursChanged;
            _bitmapCache?.Dispose();
        }

        /// <summary>
        /// Refreshes the projection background and the per-object caches. When UseCache is on, it
        /// also re-renders the secondary objects into a bitmap the size of the client.
        /// </summary>
        private void UpdateBitmapCache()
        {
            // With the null-conditional, the arguments are evaluated only when VesselProjection is
            // set. EnvironmentState therefore has to be set before VesselProjection. The
            // constructor call reaches this line with neither set.
            VesselProjection?.UpdateBackground(EnvironmentState.ViewBounds, EnvironmentState.ClientBounds);

            VesselSpecification?.VesselShape?.UpdateCache();

            if (ItemList != null)
            {
                foreach (IConfigurationLayer<IConfigurationScreenObject> layer in ItemList.SecondaryLayers)
                {
                    foreach (IConfigurationScreenObject item in layer.Items)
                    {
                        item.UpdateCache();
                    }
                }
                foreach (T item in ItemList.Items)
                {
                    item.UpdateCache();
                }
            }

            if (UseCache && ClientSize.Width > 0 && ClientSize.Height > 0)
            {
                _bitmapCache?.Dispose();
                // Bitmap requires a width and height above zero. The previous bitmap is disposed
                // first so each rebuild does not leave a GDI handle behind.
                _bitmapCache = new Bitmap(ClientSize.Width, ClientSize.Height);
                using (Graphics g = Graphics.FromImage(_bitmapCache))
                {
                    PaintSecondaryObjects(g);
                }
            }
        }

        /// <summary>
        /// Call this after the vessel, layers or items change. Rebuilding alone does not repaint.
        /// </summary>
        public void RefreshCache()
        {
            UpdateBitmapCache();
            Invalidate();
        }

        #endregion
        #region Mouse Events

        #region On Method for Mouse move, mouse leave, mouse down and mouse up

        /// <summary>
        /// Excecute on mouse move.
        /// </summary>
        /// <param name="e">
        /// Event Arguments.
        /// </param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Without a projection, nothing is tracked, including the previous location.
            base.OnMouseMove(e);
            if (VesselProjection == null)
                return;
 
            if (ClientRectangle.Contains(e.Location))
            {
                // Mouse positions are converted to vessel space, so every delta below is in
                // projection units, not pixels.
                _mouseLocation = VesselProjection.Point2dToPoint3d(e.Location);
                var mouseDelta = CalculateMouseDelta(_previousMouseLocation, _mouseLocation);

                // Objektet blir flyttet eller figuren blir endret på.
                if (ItemList.CurrentItem != null && _mouseDown)
                {
                    // This runs only while a button is held with an item selected. The action
                    // comes from EnvironmentState and is not decided here.
                    switch (EnvironmentState.CurrentAction)
                    {
                        case ConfigurationEditorItemAction.SizeTopLeft:
                        case ConfigurationEditorItemAction.SizeTopRight:
                        case ConfigurationEditorItemAction.SizeLowerLeft:
                        case ConfigurationEditorItemAction.SizeLowerRight:
                            // The sign of each axis is flipped by the corner being dragged, so
                            // that dragging outward grows the item from any corner.
                            mouseDelta = ProcessDelta(mouseDelta, EnvironmentState.CurrentAction);

                            ItemList.CurrentItem.PerformSizing(mouseDelta);
                            if (ItemSizeChanging != null)
                                ItemSizeChanging(this, new ConfigurationItemEventArgs<T>(ItemList.CurrentItem));
                            Refresh();
                            break;

                        case ConfigurationEditorItemAction.RotateCenter:
                            // Scaled down by 50. A delta of (100, 50, 0) rotates by (2, 1, 0).
                            var rotatedegrees = new PointF3D(mouseDelta.X / 50.0f, mouseDelta.Y / 50.0f, mouseDelta.Z / 50.0f);

                            ItemList.CurrentItem.PerformRotation(rotatedegrees);
                            if (ItemDirectionChanging != null)
                                ItemDirectionChanging(this, new ConfigurationItemEventArgs<T>(ItemList.CurrentItem));
                            Refresh();
                            break;

                        case ConfigurationEditorItemAction.Move:
                            ItemList.CurrentItem.PerformMove(mouseDelta);
                            // Snapping to the moved item makes the next delta start from the
                            // item's new location rather than from the raw cursor.
                            _mouseLocation = ItemList.CurrentItem.Location;
                            if (ItemLocationChanging != null)
                                ItemLocationChanging(this, new ConfigurationItemEventArgs<T>(ItemList.CurrentItem));
                            Refresh();
                            break;
                    }
                }
                else if (EnvironmentState.CurrentAction == ConfigurationEditorItemAction.AddNewItem)
                {
                    // While an addition is in progress, the cursor is locked by the addition
                    // state, and the clicks in OnMouseDown store this locked location.
                    _mouseLocation = EnvironmentState.ConfigurationItemAddition.AddLocking(_mouseLocation);
                }
                else
                {
                    if(PerformHitTest)
                    {
                        ICollection<T> hittestHits = new List<T>();
                        foreach (var item in ItemList.Items)
                        {
                            if (item.MouseHitTest(_mouseLocation))
                            {
                                hittestHits.Add(item);
                            }

                        }
                        var eventArgs = new MouseHitTestEventArgs<T>(hittestHits);
                        OnMouseOverHitTestPerformed(eventArgs);
                    }

                    // The button is passed along so that items can react to a hover with a button
                    // pressed.
                    foreach (T item in ItemList.Items)
                    {
                        item.CheckMouseOver(_mouseLocation, e.Button);
                    }
                }
                // Updated on every handled move, so each delta covers only one move event.
                _previousMouseLocation = _mouseLocation;

                // hvis på, tegner den på nytt for å vise linjene som er aktuelle
                if (ShowCursorLines)
                {
                    Refresh();
                }

                // prøver å regne ut vessel koordinatene
                using (var screenbounds = new Region3D(EnvironmentState.ClientBounds))
                {
                    // Outside the client bounds in vessel space, neither CursorPositionChanged nor
                    // VesselCoords is updated.
                    if (!VesselProjection.BoundsContainsPoint(screenbounds, _mouseLocation))
                        return;
                    // During an action with a selected item, the item's location is reported
                    // instead of the cursor.
                    var args = new CursorPositionEventArgs(DetermineCursorLocation(), VesselSpecification.ReferencePoint, VesselSpecification.VesselBounds.Size);
                    if (CursorPositionChanged != null)
                    {
                        CursorPositionChanged(this, args);
                    }

                    VesselCoords = new PointF3D(args.CursorPosition.X, args.CursorPosition.Y, args.CursorPosition.Z);
                }
            }
        }

        /// <summary>
        /// Excecute on mouse leave.
        /// </summary>
        /// <param name="e">
        /// Event Arguments.
        /// </param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (ShowCursorLines)
            {
                // X and Z are kept. Only Y is replaced before the repaint.
                _mouseLocation = new PointF3D(_mouseLocation.X, -1, _mouseLocation.Z);
                Invalidate();
            }
        }

        /// <summary>
        /// Excecute on mouse down.
        /// </summary>
        /// <param name="e">
        /// Event Arguments.
        /// </param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // This is set for every button, including a right-click that aborts.
            _mouseDown = true;

            // A right-click during an action only raises the abort. The action itself is cleared
            // by whoever handles the event.
            if (e.Button == MouseButtons.Right && EnvironmentState.CurrentAction != ConfigurationEditorItemAction.None)
            {
                if (AbortCurrentAction != null)
                {
                    AbortCurrentAction(this,new AbortActionEventArgs(EnvironmentState.CurrentAction));
                }
            }
            else if (EnvironmentState.CurrentAction == ConfigurationEditorItemAction.AddNewItem)
            {
                // Ingen ting annen skjer, ev legge til nytt element.
                switch (EnvironmentState.ConfigurationItemAddition.Stage)
                {
                    // The first click stores the start location and advances the stage.
                    case AddEquipmentStage.StartAddition:
                        EnvironmentState.ConfigurationItemAddition.UpdateLocation(_mouseLocation);
                        EnvironmentState.ConfigurationItemAddition.NextStage();
                        break;
                    case AddEquipmentStage.MidAddition:
                        // A second click on the location already stored is ignored, so a double
                        // click cannot finish an item with no extent.
                        if (EnvironmentState.ConfigurationItemAddition.LocationStored(_mouseLocation))
                        {
                            break;
                        }
                        EnvironmentState.ConfigurationItemAddition.UpdateLocation(_mouseLocation);
                        EnvironmentState.ConfigurationItemAddition.NextStage();

                        if (AddedNewItem != null)
                        {
                            AddedNewItem(this, EnvironmentState.ConfigurationItemAddition.ToEventArgs() );
                        }
                        break;
                }
            }
            else if (EnvironmentState.CurrentAction == ConfigurationEditorItemAction.None)
            {
                // Handling faller på musen, finn hvilken figur / operasjon som skal utføres.
                T oldItem = ItemList.CurrentItem;
                ItemList.CurrentItem = default(T);

                // Velg operasjon
                var mousePoint = VesselProjection.Point2dToPoint3d(e.Location);
                HandleMouseClick(mousePoint, e.Button);


                if (oldItem != null && !oldItem.Equals(ItemList.CurrentItem) && ItemDeselected != null)
                {
                    ItemDeselected(this, new ConfigurationItemEventArgs<T>(oldItem));
                }
                if (ItemList.CurrentItem != null && (!ItemList.CurrentItem.Equals(oldItem) && ItemSelected != null))
                {
                    ItemSelected(this, new ConfigurationItemEventArgs<T>(ItemList.CurrentItem));
                }

                Invalidate();
            }
        }
        /// <summary>
        /// Expects CurrentItem to be cleared first. The first selectable item hit becomes current
        /// and selected. An already selected item that is hit later gets the toolbar action and
        /// becomes current. Every other item is deselected.
        /// </summary>
        protected virtual void HandleMouseClick(PointF3D mousePoint, MouseButtons button)
        {
            foreach (T item in ItemList.Items)
            {
                if(ItemList.CurrentItem == null && item.Selectable && VesselProjection.BoundsContainsPoint(item.Bounds, mousePoint))
                {
                    ItemList.CurrentItem = item;
                    ItemList.CurrentItem.Selected = true;
                }
                else if(item.Selected && VesselProjection.BoundsContainsPoint(item.Bounds, mousePoint))
                {
                    item.PerformToolBarAction(mousePoint, button);
                    ItemList.CurrentItem = item;
                }                    
                else
                {
                    item.Selected = false;
                }
            }
        }
        /// <summary>
        /// Excecute on mouse up.
        /// </summary>
        /// <param name="e">
        /// Event Arguments.
        /// </param>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // The completed events carry CurrentItem even when it is null.
            ConfigurationItemEventArgs<T> args = new ConfigurationItemEventArgs<T>(ItemList.CurrentItem);

            switch (EnvironmentState.CurrentAction)
            {
                case ConfigurationEditorItemAction.Move:
                    if (ItemLocationChanged != null)
                        ItemLocationChanged(this, args);
                    break;
                case ConfigurationEditorItemAction.SizeTopLeft:
                case ConfigurationEditorItemAction.SizeTopRight:
                case ConfigurationEditorItemAction.SizeLowerLeft:
                case ConfigurationEditorItemAction.SizeLowerRight:
                    if (ItemSizeChanged != null)
                        ItemSizeChanged(this, args);
                    break;
                case ConfigurationEditorItemAction.RotateCenter:
                    if (ItemDirectionChanged != null)
                        ItemDirectionChanged(this, args);
                    break;
            }
            // _mouseDown is cleared only after base raises MouseUp, so handlers still see the
            // button as down.
            base.OnMouseUp(e);
            _mouseDown = false;
        }

        #endregion

        #region Extra Mouse Events Methods

        /// <summary>
        /// Determine the location of the cursor.
        /// </summary>
        /// <returns>
        /// Returns the location of the cursor as a Point3D.
        /// </returns>
        private PointF3D DetermineCursorLocation()
        {
            // With no action, the raw cursor is reported. During an action, the selected item's
            // location is reported when there is one.
            if (EnvironmentState.CurrentAction == ConfigurationEditorItemAction.None)
            {
                return _mouseLocation;
            }

            if (ItemList.CurrentItem != null)
            {
                return ItemList.CurrentItem.Location;
            }

            return _mouseLocation;
        }

        /// <summary>
        /// Calculate the mouse cursor position changed.
        /// </summary>
        /// <param name="previousMouseLocation">
        /// Mouse cursor's position previously.
        /// </param>
        /// <param name="mouseLocation">
        /// Current mouse Cursor's position.
        /// </param>
        /// <returns>
        /// Returns the position of the change of position as an PointF3D.
        /// </returns>
        private static PointF3D CalculateMouseDelta(PointF3D previousMouseLocation, PointF3D mouseLocation)
        {
            return mouseLocation - previousMouseLocation;
        }

        /// <summary>
        /// Process the delta of the Mouse changing.
        /// </summary>
        /// <param name="delta">
        /// The delta of the Mouse cursor changing.
        /// </param>
        /// <param name="action">
        /// The Item Action.
        /// </param>
        /// <returns>
        /// Returns the location of the Mouse position change as a PointF3D.
        /// </returns>
        private static PointF3D ProcessDelta(PointF3D delta, ConfigurationEditorItemAction action)
        {
            // SizeTopLeft turns (3, -2, 1) into (-3, 2, -1). SizeLowerRight and any other action
            // pass the delta through unchanged.
            PointF3D e = new PointF3D(delta);
            switch (action)
            {
                case ConfigurationEditorItemAction.SizeTopLeft:
                    e = new PointF3D( -e.X, -e.Y, -e.Z);
                    break;
                case ConfigurationEditorItemAction.SizeTopRight:
                    e = new PointF3D(e.X, -e.Y, -e.Z);
                    break;
                case ConfigurationEditorItemAction.SizeLowerLeft:
                    e = new PointF3D(-e.X, e.Y, e.Z);
                    break;
            }
            return e;
        }

        /// <summary>
        /// Invoke the MouseOverHitTestPerformed event.
        /// </summary>
        /// <param name="e">
        /// Arguments of the Mouse Hit Test Event.
        /// </param>
        private void OnMouseOverHitTestPerformed(MouseHitTestEventArgs<T> e)
        {
            if (MouseOverHitTestPerformed != null)
            {
                MouseOverHitTestPerformed(this, e);
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
