/*
 * Defines the shared base for configuration views that draw a vessel shape, a reference point and
 * named secondary layers in screen space. ResizeView drives the layout. It derives view and client
 * bounds from the control size and raises VesselScreenLayoutRecalculate so a subscriber fills in
 * the vessel bounds. It stores those bounds, which pushes them into the vessel shape and repaints,
 * then raises ReferencePointScreenLayoutRecalculate and moves the reference point. Replacing the
 * vessel shape calls the subclass's UpdateCache, and a change to the reference point's name or
 * location calls UpdateCache and also repaints. The view owns the vessel shape and disposes it
 * when it is replaced or when the view is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;

using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;
using static Taltezo.UI.WinForms.Drawing.Vessel.ConfigurationDelegates;
using Taltezo.UI.WinForms.Views;
using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.Apps.MRC.Configuration.View
{
    [TypeDescriptionProvider(typeof(DesignerBaseConfigurationViewProvider))]
    public abstract class BaseConfigurationView : ComponentBase, Common.IConfigurationEditorView, IVesselSpecification, IViewDelegates
    {

        #region Events

        public event EventHandler<CursorPositionEventArgs> CursorPositionChanged;
        public event EventHandler<VesselLayoutEventArgs> VesselScreenLayoutRecalculate;
        public event EventHandler<ReferencePointLayoutEventArgs> ReferencePointScreenLayoutRecalculate;

        #endregion

        #region Variables

        private BoxF _vesselBounds;
        private ReferencePoint _referencePoint;
        private IVesselShapeImplementation _vesselShape;
        private readonly Dictionary<string, IConfigurationLayer<IConfigurationScreenObject>> _secondaryLayers;

        #endregion

        #region Constructor

        protected BaseConfigurationView()
        {
            _vesselBounds = new BoxF(PointF3D.Default, SizeF3D.Default);
            ClientBounds = new BoxF(PointF3D.Default, SizeF3D.Default);
            ViewBounds = new BoxF(PointF3D.Default, SizeF3D.Default);
            // Assigned through the property rather than the field so the view subscribes to the
            // point's LocationChanged and NameChanged events from the start.
            ReferencePoint = new ReferencePoint();
            _secondaryLayers = new Dictionary<string, IConfigurationLayer<IConfigurationScreenObject>>();
        }

        #endregion

        #region Properties
        public BoxF ViewBounds { get; protected set; }
        public BoxF ClientBounds { get; protected set; }

        public BoxF VesselBounds
        {
            get => _vesselBounds;

            set
            {
                // reset bounds if not equal current
                if (!_vesselBounds.Equals(value))
                {
                    _vesselBounds = value;
                }

                // do nothing if Vessel shape being null or equals bounds 
                if (VesselShape == null || VesselShape.VesselScreenBounds.Equals(value))
                {
                    // The stored bounds are updated first either way. The shape is only touched,
                    // and the view only repainted, when a shape exists and its screen bounds
                    // actually differ, so an unchanged layout causes no repaint.
                    return;
                }

                // update the vessel shape's vessel bounds
                VesselShape.VesselScreenBounds = value;
                Refresh();

            }
        }

        public ReferencePoint ReferencePoint
        {
            get => _referencePoint;
            set
            {
                // Assigning the same point again returns early, so its handlers are not attached a
                // second time.
                if (Equals(_referencePoint, value)) return;
                _referencePoint = value;
                // From here on, any change to the point's location or name rebuilds the cache and
                // repaints through the handlers at the bottom of the class.
                _referencePoint.LocationChanged += OnReferencePointLocationChanged;
                _referencePoint.NameChanged += OnReferencePointNameChanged;
            }
        }

        /// <summary>
        /// Middle of the vessel box across its width, in screen units: a box at Y = 10 with Width =
        /// 40 gives 10 + 40 / 2 = 30.
        /// </summary>
        public float CenterLine => VesselBounds.Location.Y + VesselBounds.Size.Width / 2f;

        /// <summary>
        /// Far edge of the vessel box along Z: Z = 5 with Height = 20 gives 25.
        /// </summary>
        public float Keel => VesselBounds.Location.Z + VesselBounds.Size.Height;

        public IVesselShapeImplementation VesselShape
        {
            get => _vesselShape;

            set
            {
                // declare eventhandler
                EventHandler<VesselShapeOpacityChangedEventArgs> handler = OnVesselShapeOpacityChanged;

                // dispose current vessel shape
                if (_vesselShape != null)
                {
                    // Removal works even though handler is a fresh delegate, because delegates
                    // compare equal by target and method. The old shape is disposed here, so a
                    // caller must not keep using it after assigning a new one.
                    _vesselShape.VesselShapeOpacityChanged -= handler;
                    _vesselShape.Dispose();
                }

                // reset vessel shape
                _vesselShape = value;

                // update current vessel shape
                if (_vesselShape != null)
                {
                    _vesselShape.VesselShapeOpacityChanged += handler;
                }

                // invalidate the view
                UpdateCache();
            }
        }

        /// <summary>
        /// Exposes the current shape itself through its size-override interface; null while no
        /// shape is set.
        /// </summary>
        public IVesselSizeOverride VesselSizeOverride => _vesselShape;

        /// <summary>
        /// A live view of the dictionary's values, so it reflects layers added later or removed by
        /// Clear.
        /// </summary>
        public ICollection<IConfigurationLayer<IConfigurationScreenObject>> SecondaryLayers => _secondaryLayers.Values;

        public ItemPixelConversion ConvertItemMetersToPixels { get; set; }

        public ItemPixelConversion ConvertItemPixelsToMeters { get; set; }

        /// <summary>
        /// Falls back to the default point when no shape is set, so the layout events always
        /// receive an origin.
        /// </summary>
        protected PointF3D VesselOrigo => VesselShape?.VesselOrigo ?? PointF3D.Default;

        #endregion

        #region Public methods

        /// <summary>
        /// Only empties the layer dictionary, which frees the names for CreateSecondaryLayer;
        /// subclasses override to clear their own content.
        /// </summary>
        public virtual void Clear()
        {
            _secondaryLayers.Clear();
        }

        public IConfigurationLayer<IConfigurationScreenObject> CreateSecondaryLayer(string name, PixelConversion itemToScreen)
        {
            // A duplicate name yields null instead of an exception, so callers must check the
            // result or fetch the existing layer with GetSecondaryLayer. A null name throws from
            // the dictionary lookup.
            if (_secondaryLayers.ContainsKey(name))
            {
                return null;
            }

            IConfigurationLayer<IConfigurationScreenObject> layer = new ConfigurationLayer(name, this, itemToScreen);
            _secondaryLayers.Add(layer.Name, layer);

            // Item events from every layer are routed to the virtual handlers below, which do
            // nothing here and exist for subclasses.
            layer.ItemAdded += OnLayerItemAdded;
            layer.ItemChanged += OnLayerItemChanged;
            layer.ItemDeleted += OnLayerItemDeleted;

            return layer;
        }

        public IConfigurationLayer<IConfigurationScreenObject> GetSecondaryLayer(string name)
        {
            // Returns null for an unknown name rather than throwing.
            return _secondaryLayers.ContainsKey(name) ? _secondaryLayers[name] : null;
        }

        #endregion


        #region Family methods

        protected void OnCursorPositionChanged(CursorPositionEventArgs e)
        {
            CursorPositionChanged?.Invoke(this, e);
        }
        
        protected void OnVesselScreenLayoutRecalculate(VesselLayoutEventArgs e)
        {
            VesselScreenLayoutRecalculate?.Invoke(this, e);
        }

        protected void OnReferencePointScreenLayoutRecalculate(ReferencePointLayoutEventArgs e)
        {
            ReferencePointScreenLayoutRecalculate?.Invoke(this, e);
        }

        #endregion

        #region Private methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The view owns the shape, so it is disposed together with the view.
                _vesselShape?.Dispose();
            }
            base.Dispose(disposing);
        }

        protected BoxF ConvertItemMetersToPixelsForwarder(PointF3D location, SizeF3D size)
        {
            // The delegate receives the current vessel box size and reference point, so results
            // depend on the last layout; with no delegate assigned, an empty box is returned
            // instead of throwing.
            return ConvertItemMetersToPixels?.Invoke(location, size, VesselBounds.Size, ReferencePoint) ?? new BoxF(PointF3D.Empty, SizeF3D.Empty);
        }

        protected BoxF ConvertItemPixelsToMetersForwarder(PointF3D location, SizeF3D size)
        {
            return ConvertItemPixelsToMeters?.Invoke(location, size, VesselBounds.Size, ReferencePoint) ?? new BoxF(PointF3D.Empty, SizeF3D.Empty);
        }

        /// <summary>
        /// Sizes the view and recomputes the layout; the steps run in this order because each
        /// event's arguments come from the bounds set just before it. Example: an 800 x 600 view
        /// with ratios 0.8 and 0.9 gives a 640 x 540 client area offset by dx = 400 - 320 = 80 and
        /// dy = 300 - 270 = 30, centred in the view.
        /// </summary>
        protected void ResizeView(System.Drawing.Size viewSize, float surroundingWidthRatio, float surroundingHeightRatio)
        {
            // setup the vessel coordinate system to match the size of the view.
            ViewBounds = new BoxF(new PointF3D(0, 0, 0), new SizeF3D(viewSize.Width, viewSize.Height, viewSize.Height));

            // define the client bounds as the view with a fixed multiplier
            float clientHeight = viewSize.Height * surroundingHeightRatio;
            float clientWidth = viewSize.Width * surroundingWidthRatio;
            // viewSize.Width / 2 is integer division, so for an odd width the half is rounded down
            // before the float subtraction.
            float dx = viewSize.Width / 2 - clientWidth / 2;
            float dy = viewSize.Height / 2 - clientHeight / 2;

            // Depth mirrors height as in ViewBounds, and the Z offset reuses dy.
            ClientBounds = new BoxF(new PointF3D(dx, dy, dy), new SizeF3D(clientWidth, clientHeight, clientHeight));

            // on receiving event vessel layout have changed  
            VesselLayoutEventArgs eVessel = new VesselLayoutEventArgs(ClientBounds, VesselOrigo);
            // Subscribers are expected to write the computed vessel box into eVessel.VesselBounds,
            // which is read back right after.
            OnVesselScreenLayoutRecalculate(eVessel);
            // update overall vessel bounds
            VesselBounds = eVessel.VesselBounds;

            // Built from the VesselBounds just assigned, so the vessel layout has to run first.
            ReferencePointLayoutEventArgs eReferencePoint =
                new ReferencePointLayoutEventArgs(VesselBounds, VesselOrigo);

            // on receiving event reference point layout have changed ... 
            OnReferencePointScreenLayoutRecalculate(eReferencePoint);
            // update reference point location
            ReferencePoint.Location = eReferencePoint.ReferencePoint;
        }
        #endregion

        #region helper methods

        protected virtual void OnLayerItemDeleted(object sender, ConfigurationLayerEventArgs<IConfigurationScreenObject> e)
        {
        }

        protected virtual void OnLayerItemChanged(object sender, ConfigurationLayerEventArgs<IConfigurationScreenObject> e)
        {

        }

        protected virtual void OnLayerItemAdded(object sender, ConfigurationLayerEventArgs<IConfigurationScreenObject> e)
        {

        }

        protected virtual void OnVesselShapeOpacityChanged(object sender, VesselShapeOpacityChangedEventArgs e)
        {
            // An opacity change only affects drawing, so a repaint without UpdateCache is enough.
            Refresh();
        }

        #endregion

        /// <summary>
        /// Rebuilds whatever the subclass caches for drawing. It is called whenever the vessel
        /// shape is replaced, including with null, and when the reference point's name or location
        /// changes.
        /// </summary>
        public abstract void UpdateCache();

        private void OnReferencePointNameChanged(object sender, EventArgs e)
        {
            UpdateCache();
            Refresh();
        }

        private void OnReferencePointLocationChanged(object sender, EventArgs e)
        {
            UpdateCache();
            Refresh();
        }
    }
}
