/*
 * Connects a vessel configuration view to a vessel data model. It subscribes to the view's events,
 * converts edited positions back into the model's reference frame, writes them into the model, and
 * raises ConfigurationModified only when the model accepts a change. PopulateView fills named
 * secondary layers with equipment, the CG, sensors and monitoring points, converting each model
 * location into the currently displayed reference frame. Layout events from the view are answered
 * by sizing a boundary around the hull and every shown item, then fitting it to the client area.
 * The reference point comes from optional vessel geometry; otherwise it comes from the model,
 * unless a PrismObjectRequestEvent handler replaces it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Taltezo.Apps.MRC.Configuration.Common.Utility;
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.View.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.View.Screen;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.Geometry.Enums;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.WinForms.Drawing.Vessel;
using static Taltezo.UI.WinForms.Drawing.Vessel.ConfigurationDelegates;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller
{
    public abstract partial class BaseVesselController<TModel,TView> : BaseController
        where TModel : IBaseVesselModel
        where TView : class,IBaseVesselView
    {
        #region Private Fields

        /// <summary>
        /// Backing fields are assigned only through the DataModel and View setters, which also
        /// attach the event handlers.
        /// </summary>
        private TModel _model;
        private TView _view;

        /// <summary>
        /// Layer names are keys for GetSecondaryLayer and CreateSecondaryLayer, so every populate
        /// and show/hide handler that uses the same name reaches the same layer.
        /// </summary>
        private const string SensorLayerName = "SensorLayer";
        private const string EquipmentLayerName = "EquipmentLayer";
        protected const string MonitoringPointLayerName = "MonitoringPointLayer";


        protected const string VesselGeometryKey = "VesselGeometry";
        protected const string SensorGeometryKey = "SensorGeometry";
        protected const string MruGeometryKey = "MruGeometry";
        protected const string MPGeometryKey = "MonitoringPointsGeometry";
        #endregion

        #region Constructors

        /// <summary>
        /// Both arguments are dereferenced when their products are compared, so neither may be
        /// null; the handlers are attached by the setters before the check runs.
        /// </summary>
        protected BaseVesselController(TView view, TModel model)
        {
            View = view;
            DataModel = model;

            // The view and the model must report the same product, otherwise construction fails
            // with ArgumentException.
            if (view.Product != model.Product)
            {
                throw new ArgumentException($"Product mismatch: view is {view.Product}, model is {model.Product}");
            }

            // Taken from the model after the check, so it equals the view's product.
            Product = model.Product;
        }

        /// <summary>
        /// When a geometry model is supplied, it provides the reference point, hull shape,
        /// dimensions and survey origin used by PopulateView and the coordinate conversions.
        /// </summary>
        protected BaseVesselController(TView view, TModel model, IVesselGeometryModel vesselGeometryModel) : this(view, model)
        {
            VesselGeometry = vesselGeometryModel;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Also carries the model's own requests, which are forwarded with this controller as
        /// sender; a handler may answer a read request by filling Data.
        /// </summary>
        public event EventHandler<PrismObjectEventArgs> PrismObjectRequestEvent;

        /// <summary>
        /// Raised after the model reports that an add, update or delete succeeded, and after every
        /// shape or definition change.
        /// </summary>
        public event EventHandler ConfigurationModified;

        public string Identifier { get; protected set; }
        public TaltezoProduct Product { get; protected set; }
        public abstract ISubView PrepareForView(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals,
            IDictionary<string, ConfigurationPanelSpecification> panels);

        public abstract bool PrepareForSave(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, Subcontroller.Implementation.SaveReason reason);

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets and sets the concrete view. The type implements the base vessel view.
        /// It ia required that the implementing view implements IVesselEditor which is sensors on the screen.
        /// </summary>
        public TView View
        {
            get => _view;
            // Handlers are added on each non-null assignment and never removed from an earlier
            // view, so assigning the same view twice makes every handler run twice per event.
            set
            {
                // A null value leaves the current view in place.
                if (value != null)
                {
                    _view = value;

                    _view.EquipmentChanged += OnEquipmentChanged;
                    _view.EquipmentAdded += OnEquipmentAdded;
                    _view.EquipmentDeleted += OnEquipmentDeleted;
                    _view.VesselValidating += OnVesselValidating;
                    _view.VesselShapeChanged += OnVesselShapeChanged;
                    _view.VesselDefinitionChanged += OnVesselDefinitionChanged;
                    _view.VesselScreenLayoutRecalculate += OnVesselLayoutRecalculate;
                    _view.ReferencePointScreenLayoutRecalculate += OnReferencePointRecalculate;
                    _view.NavReferencePointLayoutRecalculate += OnNavRefLayoutRecalculate;
                    _view.CursorPositionChanged += OnCursorPositionChanged;

                    _view.ShowHideEquipment += OnShowHideEquipment;
                    _view.ShowHideMonitoringPoints += OnShowHideMonitoringPoints;
                    _view.ShowHideSensors += OnShowHideSensors;

                    // These delegates let the view convert item boxes between meters and pixels
                    // using this controller's VesselSize and reference point handling.
                    _view.ConvertItemMetersToPixels = ConvertItemMetersToPixels;
                    _view.ConvertItemPixelsToMeters = ConvertItemPixelsToMeters;
                }
            }
        }

        /// <summary>
        /// Gets and sets the data model. The type should implement the base vessesl data model.
        /// </summary>
        public TModel DataModel
        {
            get => _model;
            // A null model is ignored; each non-null assignment adds one more subscription to the
            // model's request event.
            set
            {
                if (value == null)
                {
                    return;
                }

                _model = value;
                _model.PrismObjectRequestEvent += OnDataModelPrismObjectRequestEvent;
            }
        }

        /// <summary>
        /// Optional. When null, ReferencePoint falls back to the model and PopulateView skips the
        /// hull specification and survey origin updates.
        /// </summary>
        protected IVesselGeometryModel VesselGeometry { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Order matters: the hull and reference point go to the view first, equipment is placed
        /// before the CG, and the CG is added to the equipment layer that PopulateViewWithEquipment
        /// has just created or reused.
        /// </summary>
        public virtual void PopulateView()
        {
            // Read once here, but every item conversion below reads the property again, so without
            // geometry the request event is raised for each item.
            var referencePoint = ReferencePoint;

            if (VesselGeometry != null)
            {
                var shape = VesselGeometry.VesselShape;

                // The shape is passed by reference to a local copy, so any replacement made by the
                // view is not written back into the geometry model.
                View.UpdateVesselSpecification(VesselGeometry.LOA, VesselGeometry.Beam, VesselGeometry.Height, ref shape);
            }

            View.UpdateReferencePoint(referencePoint.Location, referencePoint.Name, referencePoint.Orientation);

            PopulateViewWithEquipment();
            PopulateViewWithNavigationReferencePoint();
            PopulateViewWithSensors();
            PopulateViewWithMonitoringPoints();

            if (VesselGeometry != null)
            {
                View.SurveyOrigin = VesselGeometry.SurveyOrigin;
            }
        }

        /// <summary>
        /// PopulateView only adds items to layers, so the view is cleared first.
        /// </summary>
        public void RepopulateView()
        {
            View.Clear();
            PopulateView();
        }


        /// <summary>
        /// A valid size override from the view takes precedence over the model's dimensions. For
        /// example, an override of LOA 100, Beam 20 and Depth 10 yields (100, 20, 10) whatever the
        /// model holds. Default is returned only when there is no model.
        /// </summary>
        private SizeF3D VesselSize
        {
            get
            {
                if (_model != null)
                {
                    if (_view.VesselSizeOverride != null && _view.VesselSizeOverride.IsValid)
                    {
                        return new SizeF3D(_view.VesselSizeOverride.LOA, _view.VesselSizeOverride.Beam, _view.VesselSizeOverride.Depth);
                    }
                    return new SizeF3D(_model.LOA, _model.Beam, _model.Height);
                }

                return SizeF3D.Default;
            }
        }

        /// <summary>
        /// Geometry wins when present. Otherwise the model's reference point is used, replaced by
        /// whatever ReferencePoint a handler of the read request puts into Data. The event is
        /// raised on every read.
        /// </summary>
        protected virtual ReferencePoint ReferencePoint
        {
            get
            {
                if (VesselGeometry != null)
                {
                    return VesselGeometry.ReferencePoint;
                }
                var referencePoint = DataModel.ReferencePoint;

                var request = new PrismObjectEventArgs("ReferencePoint") { AccessMode = PrismObjectEventArgs.Access.Read };

                OnPrismObjectRequestEvent(request);

                if (request.Data is ReferencePoint rp)
                {
                    referencePoint = rp;
                }

                return referencePoint;
            }
        }

        public virtual void ShowView() { View.ShowView(); }

        public virtual void HideView() { View.HideView(); }

        /// <summary>
        /// Disposes the view, so the controller must not use View after shutting down.
        /// </summary>
        public virtual void ShutDown() { View.Dispose(); }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The view reports locations in the displayed frame, so they are converted to the model's
        /// frame before storing. Items that are neither equipment nor monitoring points are
        /// ignored.
        /// </summary>
        protected virtual void OnEquipmentAdded(object sender, ConfigurationItemEventArgs<IConfigurationViewObject> e)
        {
            PointF3D userReferencedPosition = PointToVesselReferencePointSystem(e.Item.Location); // Need to transform back first
            if (e.Item is IEquipmentViewObject)
            {
                // ConfigurationModified is raised only when the model returns true for the add.
                if (_model.AddNewEquipment(Product, e.Item.Id, ((IEquipmentViewObject)e.Item).EquipmentType, userReferencedPosition, e.Item.Size, ((IEquipmentViewObject)e.Item).Direction, ((IEquipmentViewObject)e.Item).Name))
                {
                    OnConfigurationModified(EventArgs.Empty);
                }
            }
            else if (e.Item is IMonitoringPointViewObject)
            {
                if (_model.AddNewMonitoringPoint(e.Item.Id, userReferencedPosition, e.Item.Name))
                {
                    OnConfigurationModified(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// VerifiedItem is set only when the model accepts the update, so the view can tell an
        /// accepted edit from a rejected one; non-equipment items leave the arguments untouched.
        /// </summary>
        protected virtual void OnEquipmentChanged(object sender, VerifiableConfigurationItemEventArgs<IConfigurationViewObject> e)
        {
            if (e.Item is IEquipmentViewObject equipment
                && _model.UpdateEquipment(e.Item.Id, PointToVesselReferencePointSystem(e.Item.Location), e.Item.Size, equipment.Direction, equipment.Name))
            {
                e.VerifiedItem = e.Item;
                OnConfigurationModified(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The id is released in the factory only after the model has deleted the item, so a failed
        /// delete keeps the id reserved.
        /// </summary>
        protected virtual void OnEquipmentDeleted(object sender, ItemIdEventArgs e)
        {
            if (_model.DeleteEquipment(e.Id))
            {
                EquipmentViewObjectFactory.Instance.FreeEquipmentId(e.Id);
                OnConfigurationModified(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Empty hook that derived controllers can override to validate the vessel.
        /// </summary>
        protected virtual void OnVesselValidating(object sender, VesselValidationEventArgs e)
        {
        }

        /// <summary>
        /// Copies the new shape, dimensions and checksum into the model without redrawing the view,
        /// and always reports a modification.
        /// </summary>
        protected virtual void OnVesselShapeChanged(object sender, VesselShapeChangedEventArgs e)
        {
            _model.VesselShape = e.VesselShapeSpecification;
            _model.LOA = e.LOA;
            _model.Beam = e.Beam;
            _model.Height = e.Height;
            _model.VesselModelChecksum = e.ModelChecksum;

            OnConfigurationModified(EventArgs.Empty);
        }

        /// <summary>
        /// Copies the edited dimensions into the model, with Depth stored as Height, then pushes
        /// the hull, reference point and CG back to the view so it shows the stored values.
        /// </summary>
        protected virtual void OnVesselDefinitionChanged(object sender, VesselDefinitionEventArgs e)
        {
            _model.LOA = e.LOA;
            _model.Beam = e.Beam;
            _model.Height = e.Depth;

            if (_model.CG != null)
            {
                // The CG is moved only when a CG exists and the reported navigation reference
                // point is valid; the point arrives in the displayed frame and is stored in the
                // model's frame.
                if (e.NavigationReferencePoint.IsValid)
                {
                    _model.CG.Location = PointToVesselReferencePointSystem(e.NavigationReferencePoint);
                }
            }
            ReferencePoint referencePoint = ReferencePoint;

            IVesselShapeSpecification shape = _model.VesselShape;
            View.UpdateVesselSpecification(_model.LOA, _model.Beam, _model.Height, ref shape);
            View.UpdateReferencePoint(referencePoint.Location, referencePoint.Name, referencePoint.Orientation);

            if (_model.CG != null)
            {
                // The stored CG is converted back into the displayed frame before the view gets
                // it, so the view shows the same frame it edited in.
                PointF3D userReferencedPosition = PointToUserReferencePointSystem(_model.CG.Location);
                View.UpdateNavigationReferencePoint(_model.CG.Id, _model.CG.Name, _model.CG.EquipmentType, userReferencedPosition, _model.CG.Size);
            }

            OnConfigurationModified(EventArgs.Empty);
        }

        protected void OnPrismObjectRequestEvent(PrismObjectEventArgs e)
        {
            PrismObjectRequestEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Rewrites the arguments in place: the navigation reference point's location and size are
        /// mapped from vessel meters to screen using the reference point and on-screen vessel size
        /// carried in the arguments.
        /// </summary>
        private void OnNavRefLayoutRecalculate(object sender, ItemScreenAccessEventArgs e)
        {
            SizeF3D size = VesselSize;
            SizeF3D vesselSize = e.VesselSize;
            ReferencePoint rp = e.ReferencePoint;

            e.ScreenArguments.Location = ConfigurationCalculation.VesselToScreen(rp.Location, rp.Orientation, e.ScreenArguments.Location, size, vesselSize);
            e.ScreenArguments.Size = ConfigurationCalculation.VesselToScreen(e.ScreenArguments.Size, size, vesselSize);
        }

        /// <summary>
        /// The reference point is shifted by the drawing origin and the survey origin, then placed
        /// relative to the on-screen vessel bounds; without a model the view receives
        /// PointF3D.Default.
        /// </summary>
        protected void OnReferencePointRecalculate(object sender, ReferencePointLayoutEventArgs e)
        {
            if (_model != null)
            {
                SizeF3D vesselSize = VesselSize;
                ReferencePoint referencePoint = AdjustReferencePointToVesselDrawing(ReferencePoint, e.VesselModelOrigo);

                e.ReferencePoint =
                    CalculateScreenReferencePoint(e.VesselBounds.Location, referencePoint, vesselSize, e.VesselBounds.Size);
            }
            else
            {
                e.ReferencePoint = PointF3D.Default;
            }
        }

        /// <summary>
        /// Fits the union of the hull and all shown items into the client bounds, then scales the
        /// hull by the ratio of fitted size to calculated size on each axis. For example, with a
        /// hull length of 100, a boundary length of 120 and a fitted length of 600, the hull is
        /// drawn 100 * 600 / 120 = 500 long.
        /// </summary>
        protected void OnVesselLayoutRecalculate(object sender, VesselLayoutEventArgs e)
        {
            SizeF3D vesselSize = VesselSize;
            BoxF calculatedVesselSizeAndLocation = ComputeVesselBoundary(e.VesselModelOrigo);
            SizeF3D calculatedVesselSize = calculatedVesselSizeAndLocation.Size;

            BoxF displayedVesselSizeAndLocation = ConfigurationCalculation.VesselBoundsToScreenBounds(calculatedVesselSize, e.ClientBounds);

            // The boundary's minimum corner lies at or below zero when items sit behind or below
            // the hull origin, and its magnitude is the hull's offset inside the boundary. A
            // corner at X = -20 puts the hull 20 meters in from the boundary's left edge.
            PointF3D locationCalcVesselBoundary = new PointF3D(Math.Abs(calculatedVesselSizeAndLocation.Location.X),
                Math.Abs(calculatedVesselSizeAndLocation.Location.Y),
                Math.Abs(calculatedVesselSizeAndLocation.Location.Z));

            SizeF3D displayedVesselSize = new SizeF3D(vesselSize.Length * displayedVesselSizeAndLocation.Size.Length / calculatedVesselSize.Length,
                vesselSize.Width * displayedVesselSizeAndLocation.Size.Width / calculatedVesselSize.Width,
                vesselSize.Height * displayedVesselSizeAndLocation.Size.Height / calculatedVesselSize.Height);

            // The offset is scaled to screen units with a default orientation, then moved by the
            // fitted boundary's screen location.
            var vesselLocation = ConfigurationCalculation.VesselToScreen(PointF3D.Default, RefPointOrientation.Default, locationCalcVesselBoundary, vesselSize, displayedVesselSize);
            vesselLocation = vesselLocation + displayedVesselSizeAndLocation.Location;

            e.VesselBounds = new BoxF(vesselLocation, displayedVesselSize);
        }

        /// <summary>
        /// Overwrites the pixel cursor position in the arguments with the vessel position,
        /// expressed in the current distance unit, for the view to display.
        /// </summary>
        protected void OnCursorPositionChanged(object sender, CursorPositionEventArgs e)
        {
            SizeF3D size = VesselSize;
            PointF3D location = ConfigurationCalculation.ScreenToVessel(e.ReferencePoint.Location, e.ReferencePoint.Orientation, e.CursorPosition, size, e.VesselSize);

            e.CursorPosition = new PointF3D(Convert.ToSingle(UnitConversion.DistanceToCurrentUnit(location.X)),
                Convert.ToSingle(UnitConversion.DistanceToCurrentUnit(location.Y)),
                Convert.ToSingle(UnitConversion.DistanceToCurrentUnit(location.Z)));
        }

        /// <summary>
        /// Re-raises the model's request so controller listeners can answer it; the same arguments
        /// object is passed through, so any reply reaches the model.
        /// </summary>
        private void OnDataModelPrismObjectRequestEvent(object sender, PrismObjectEventArgs e)
        {
            OnPrismObjectRequestEvent(e);
        }

        protected virtual void OnConfigurationModified(EventArgs e)
        {
            ConfigurationModified?.Invoke(this, e);
        }

        /// <summary>
        /// Starts from length-by-width (XY) and length-by-height (XZ) rectangles at the origin. It
        /// adds a 3-unit box at the reference point, every shown item with a valid location (and,
        /// except for monitoring points, a valid size), and any derived extra area. Without a model
        /// it returns BoxF.Empty.
        /// </summary>
        private BoxF ComputeVesselBoundary(PointF3D vesselModelOrigo)
        {
            if (_model != null)
            {
                SizeF3D vesselSize = VesselSize;

                // Reads the model's reference point directly, not the ReferencePoint property, so
                // neither geometry nor a request reply affects the boundary.
                ReferencePoint referencePoint = AdjustReferencePointToVesselDrawing(DataModel.ReferencePoint, vesselModelOrigo);

                RectangleF xyVesselPlaneSize = new RectangleF(0, 0, vesselSize.Length, vesselSize.Width);
                RectangleF xzVesselPlaneSize = new RectangleF(0, 0, vesselSize.Length, vesselSize.Height);

                // Keeps the reference point inside the boundary even when it lies outside the
                // hull.
                BoxF back = new BoxF(referencePoint.Location, new SizeF3D(3, 3, 3));

                xyVesselPlaneSize = RectangleUnion(xyVesselPlaneSize, back.XYPlane);
                xzVesselPlaneSize = RectangleUnion(xzVesselPlaneSize, back.XZPlane);

                if (View.ShowEquipment)
                {
                    // A copy is used so the CG can be added without changing the model's list.
                    List<IConfigurationModelObject> list = new List<IConfigurationModelObject>(_model.EquipmentList);

                    IEquipmentModelObject cg = _model.CG;
                    if (cg != null)
                    {
                        list.Add(cg);
                    }

                    // Each element is cast to IEquipmentModelObject, so the equipment list may
                    // only hold that type.
                    foreach (IEquipmentModelObject item in list)
                    {
                        PointF3D location = item.Location;

                        if (!location.IsValid) continue;
                        SizeF3D size = item.Size;
                        if (!size.IsValid) continue;

                        // Item bounds are relative to the reference point, so they are shifted by
                        // its adjusted location before the union.
                        var bounds = new BoxF(item.Bounds) + referencePoint.Location;

                        RectangleF xyBounds = bounds.XYPlane;
                        RectangleF xzBounds = bounds.XZPlane;

                        xyVesselPlaneSize = RectangleUnion(xyVesselPlaneSize, xyBounds);
                        xzVesselPlaneSize = RectangleUnion(xzVesselPlaneSize, xzBounds);

                    }
                }
                if (View.ShowSensors)
                {
                    foreach (IEquipmentModelObject item in DataModel.SensorList)
                    {
                        PointF3D location = item.Location;

                        if (!location.IsValid) continue;
                        SizeF3D size = item.Size;
                        if (!size.IsValid) continue;

                        var bounds = new BoxF(item.Bounds) + referencePoint.Location;

                        RectangleF xyBounds = bounds.XYPlane;
                        RectangleF xzBounds = bounds.XZPlane;

                        xyVesselPlaneSize = RectangleUnion(xyVesselPlaneSize, xyBounds);
                        xzVesselPlaneSize = RectangleUnion(xzVesselPlaneSize, xzBounds);
                    }
                }
                // Monitoring points always count toward the boundary on the monitoring point view,
                // even when hidden.
                if (View.ShowMonitoringPoints || View is MonitoringPointView)
                {
                    foreach (IConfigurationModelObject item in _model.MonitoringPointList)
                    {
                        PointF3D location = item.Location;

                        if (!location.IsValid) continue;

                        var bounds = new BoxF(item.Bounds) + referencePoint.Location;

                        RectangleF xyBounds = bounds.XYPlane;
                        RectangleF xzBounds = bounds.XZPlane;

                        xyVesselPlaneSize = RectangleUnion(xyVesselPlaneSize, xyBounds);
                        xzVesselPlaneSize = RectangleUnion(xzVesselPlaneSize, xzBounds);

                    }
                }

                BoxF other = ComputeOtherBoundary(referencePoint);
                if (!other.IsEmpty)
                {
                    RectangleF xyBounds = other.XYPlane;
                    RectangleF xzBounds = other.XZPlane;

                    xyVesselPlaneSize = RectangleUnion(xyVesselPlaneSize, xyBounds);
                    xzVesselPlaneSize = RectangleUnion(xzVesselPlaneSize, xzBounds);
                }
                // X and Y come from the XY plane and Z from the XZ plane. For example, an XY
                // rectangle at (-5, -2) sized 110 by 24 and an XZ rectangle with top -1 and height
                // 15 give BoxF(-5, -2, -1, 110, 24, 15); the X extent of the XZ plane is not used.
                return new BoxF(xyVesselPlaneSize.Left, xyVesselPlaneSize.Top, xzVesselPlaneSize.Top, xyVesselPlaneSize.Width, xyVesselPlaneSize.Height, xzVesselPlaneSize.Height);
            }
            return BoxF.Empty;
        }

        /// <summary>
        /// Hook for derived controllers to add an extra area already shifted by the given reference
        /// point; BoxF.Empty adds nothing.
        /// </summary>
        protected virtual BoxF ComputeOtherBoundary(ReferencePoint referencePoint)
        {
            return BoxF.Empty;
        }

        /// <summary>
        /// A default orientation is used, so the reference location is mapped as a plain scaled
        /// offset from the vessel's screen location.
        /// </summary>
        private static PointF3D CalculateScreenReferencePoint(PointF3D screenVesselLocation, ReferencePoint referencePoint, SizeF3D vesselSize, SizeF3D screenVesselSize)
        {
            return ConfigurationCalculation.VesselToScreen(screenVesselLocation, RefPointOrientation.Default, referencePoint.Location, vesselSize, screenVesselSize);
        }

        /// <summary>
        /// The location is mapped through the reference point's orientation, while the size is only
        /// rescaled from the on-screen vessel size to the real VesselSize.
        /// </summary>
        protected BoxF ConvertItemPixelsToMeters(PointF3D location, SizeF3D size, SizeF3D vesselSize, ReferencePoint referencePoint)
        {
            SizeF3D size1 = VesselSize;
            return new BoxF(ConfigurationCalculation.ScreenToVessel(referencePoint.Location, referencePoint.Orientation, location, size1, vesselSize),
                            ConfigurationCalculation.ScreenToVessel(size, size1, vesselSize));

        }

        /// <summary>
        /// This is the reverse of ConvertItemPixelsToMeters: the location goes through the screen
        /// reference point and its orientation, and the size is only scaled.
        /// </summary>
        protected BoxF ConvertItemMetersToPixels(PointF3D location, SizeF3D size, SizeF3D screenVesselSize, ReferencePoint screenReferencePoint)
        {
            SizeF3D size1 = VesselSize;
            return new BoxF(ConfigurationCalculation.VesselToScreen(screenReferencePoint.Location, screenReferencePoint.Orientation, location, size1, screenVesselSize),
                            ConfigurationCalculation.VesselToScreen(size, size1, screenVesselSize));
        }

        /// <summary>
        /// Returns the smallest rectangle covering both inputs. For example, (0, 0, 10, 5) and (-2,
        /// 1, 3, 3) give left -2, top 0, right 10, bottom 5, which is (-2, 0, 12, 5).
        /// </summary>
        protected static RectangleF RectangleUnion(RectangleF rectangle1, RectangleF rectangle2)
        {
            RectangleF union = new RectangleF { Location = new PointF(Math.Min(rectangle1.Left, rectangle2.Left), Math.Min(rectangle1.Top, rectangle2.Top)) };
            union.Size = new SizeF(Math.Max(rectangle1.Right, rectangle2.Right) - union.Left, Math.Max(rectangle1.Bottom, rectangle2.Bottom) - union.Top);
            return union;
        }

        public void SetControlProperties(string controlName, Point location, bool visible)
        {
            // Does nothing when no view has been set.
            View?.SetControlProperties(controlName, location, visible);
        }

        /// <summary>
        /// Adjusts the reference point to the vessel drawings.
        /// </summary>
        /// <remarks>
        /// The vessel drawings use meters as the input values rather than a reference point.
        /// The reference ponit is a snapshot of the configured values of the vessel.
        /// By combining the origo of the vessel drawing with the reference point, then a reference point is created that act as an value normalizing.
        /// </remarks>
        /// <param name="referencePoint">The reference point.</param>
        /// <param name="vesselDrawingOrigo">The vessel drawing origo.</param>
        private ReferencePoint AdjustReferencePointToVesselDrawing(ReferencePoint referencePoint, PointF3D vesselDrawingOrigo)
        {
            // The survey origin is added only when geometry exists and its survey origin is valid;
            // otherwise PointF3D.Default is added.
            PointF3D pivotAxisOrigo = PointF3D.Default;
            if (VesselGeometry != null)
            {
                if (VesselGeometry.SurveyOrigin.IsValid)
                {
                    pivotAxisOrigo = VesselGeometry.SurveyOrigin;
                }
            }

            // A copy is returned so the caller's reference point is unchanged. For example, a
            // location of (10, 0, 2), a drawing origin of (5, 1, 0) and a survey origin of (1, 0,
            // 0) give (16, 1, 2).
            return new ReferencePoint(referencePoint) { Location = referencePoint.Location + vesselDrawingOrigo + pivotAxisOrigo };
        }

        /// <summary>
        /// Converts from the model's frame to the displayed frame by subtracting the offset between
        /// the two reference points, then negating each axis whose orientation is Forward, Portside
        /// or Upwards. For example, with the model point at (0, 0, 0), the displayed point at (10,
        /// 0, 0) oriented X Forward and the other axes not flipped, (25, 3, 1) becomes (-15, 3, 1).
        /// </summary>
        protected virtual PointF3D PointToUserReferencePointSystem(PointF3D candidate)
        {
            ReferencePoint currentReferencePoint = ReferencePoint; // from visiting datamodel or visiting vesselgeometry

            // When both reference points are equal, no conversion is needed and the point is
            // returned unchanged.
            if (currentReferencePoint.Equals(DataModel.ReferencePoint)) return candidate;

            PointF3D dataModelToDisplayTranslation = CalculateTranslationArm(DataModel.ReferencePoint.Location, currentReferencePoint.Location);

            PointF3D arm = new PointF3D(candidate.X - dataModelToDisplayTranslation.X,
                candidate.Y - dataModelToDisplayTranslation.Y,
                candidate.Z - dataModelToDisplayTranslation.Z);

            // Handle orientation
            PointF3D result = new PointF3D(currentReferencePoint.Orientation.X == AxisOrientation.Forward ? -arm.X : arm.X,
                currentReferencePoint.Orientation.Y == AxisOrientation.Portside ? -arm.Y : arm.Y,
                currentReferencePoint.Orientation.Z == AxisOrientation.Upwards ? -arm.Z : arm.Z);

            return result;
        }

        /// <summary>
        /// Inverse of PointToUserReferencePointSystem: the axes are negated first and then the
        /// offset is added. Continuing the example, (-15, 3, 1) becomes (15, 3, 1), then (25, 3,
        /// 1).
        /// </summary>
        protected virtual PointF3D PointToVesselReferencePointSystem(PointF3D candidate)
        {
            ReferencePoint currentReferencePoint = ReferencePoint; // from visiting datamodel or visiting vesselgeometry

            if (currentReferencePoint.Equals(DataModel.ReferencePoint)) return candidate;

            PointF3D dataModelToDisplayTranslation = CalculateTranslationArm(DataModel.ReferencePoint.Location, currentReferencePoint.Location);

            // Handle orientation
            PointF3D cult = new PointF3D(currentReferencePoint.Orientation.X == AxisOrientation.Forward ? -candidate.X : candidate.X,
                currentReferencePoint.Orientation.Y == AxisOrientation.Portside ? -candidate.Y : candidate.Y,
                currentReferencePoint.Orientation.Z == AxisOrientation.Upwards ? -candidate.Z : candidate.Z);

            PointF3D result = new PointF3D(cult.X + dataModelToDisplayTranslation.X,
                cult.Y + dataModelToDisplayTranslation.Y,
                cult.Z + dataModelToDisplayTranslation.Z);

            return result;
        }

        /// <summary>
        /// Gives the displayed reference location minus the model's, which is the shift between the
        /// two frames.
        /// </summary>
        private static PointF3D CalculateTranslationArm(PointF3D defaultArm, PointF3D userArm)
        {
            return userArm - defaultArm;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reuses an existing layer with this name and creates one only when missing, so repeated
        /// population never makes duplicate layers.
        /// </summary>
        protected IConfigurationLayer<IConfigurationScreenObject> RetrieveOrCreateLayer(string layerName)
        {
            return View.GetSecondaryLayer(layerName) ?? View.CreateSecondaryLayer(layerName);
        }

        /// <summary>
        /// Items for which FilterEquipmentItem returns true are skipped. Radar transceivers, GNSS
        /// antennas and magnetic heading sensors go to the sensor layer and all other equipment to
        /// the equipment layer. Layer visibility is reset from the view's flags on each call.
        /// </summary>
        protected virtual void PopulateViewWithEquipment()
        {            
            IConfigurationLayer<IConfigurationScreenObject> sensorLayer = RetrieveOrCreateLayer(SensorLayerName);
            sensorLayer.Visible = View.ShowSensors;
            IConfigurationLayer<IConfigurationScreenObject> equipmentLayer = RetrieveOrCreateLayer(EquipmentLayerName);
            equipmentLayer.Visible = View.ShowEquipment;

            foreach (IEquipmentModelObject item in _model.EquipmentList)
            {
                if (!FilterEquipmentItem(item.EquipmentType))
                {
                    PointF3D point = PointToUserReferencePointSystem(item.Location);
                    IEquipmentViewObject viewObject = EquipmentViewObjectFactory.Instance.CreateEquipment(
                        item.EquipmentType, item.Id, item.Name, point, item.Size, item.Direction);

                    // Secondary antennas are added only when the item really is a
                    // GnssAntennaModelObject. Each one is linked to the primary's view object,
                    // which is null if the factory did not return a GnssAntennaViewObject.
                    if (item.EquipmentType == EquipmentType.GnssAntenna)
                    {
                        GnssAntennaModelObject gnssAntennaModelObject = item as GnssAntennaModelObject;

                        if (gnssAntennaModelObject != null)
                        {
                            foreach (GnssSecondaryAntennaModelObject antenna in gnssAntennaModelObject.SecondaryAntennas)
                            {
                                point = PointToUserReferencePointSystem(antenna.Location);
                                GnssSecondaryAntennaViewObject gnssSecondaryAntennaViewObject = new GnssSecondaryAntennaViewObject(point, antenna.Id, antenna.Name, viewObject as GnssAntennaViewObject, antenna.BaselineLength, antenna.HeadingOffset, antenna.HeightDifference)
                                { BeamMounted = antenna.BeamMounted };

                                sensorLayer.AddItem(EquipmentScreenObjectFactory.CreateEquipment(gnssSecondaryAntennaViewObject, false));
                            }
                        }
                    }

                    if (item.EquipmentType == EquipmentType.RadarTransceiver || item.EquipmentType == EquipmentType.GnssAntenna || item.EquipmentType == EquipmentType.MagneticHeadingSensor)
                    {
                        sensorLayer.AddItem(EquipmentScreenObjectFactory.CreateEquipment(viewObject, false));
                    }
                    else
                    {
                        equipmentLayer.AddItem(EquipmentScreenObjectFactory.CreateEquipment(viewObject, false));
                    }

                }
            }
        }

        /// <summary>
        /// The layers are fetched and their visibility set even when there is no CG. The view's
        /// navigation reference point keeps the model's type and name, while the layer item is
        /// always created as CenterOfGravity named "CG".
        /// </summary>
        protected virtual void PopulateViewWithNavigationReferencePoint()
        {
            IConfigurationLayer<IConfigurationScreenObject> sensorLayer = RetrieveOrCreateLayer(SensorLayerName);
            sensorLayer.Visible = View.ShowSensors;
            IConfigurationLayer<IConfigurationScreenObject> equipmentLayer = RetrieveOrCreateLayer(EquipmentLayerName);
            equipmentLayer.Visible = View.ShowEquipment;
            if (_model.CG == null) return;

            IEquipmentModelObject item = _model.CG;

            PointF3D userReferencedPosition = PointToUserReferencePointSystem(item.Location);

            View.UpdateNavigationReferencePoint(item.Id, item.Name, item.EquipmentType, userReferencedPosition, item.Size);

            IEquipmentViewObject viewObject = EquipmentViewObjectFactory.Instance.CreateEquipment(
            EquipmentType.CenterOfGravity, item.Id, "CG", userReferencedPosition, item.Size, item.Direction);

            equipmentLayer.AddItem(EquipmentScreenObjectFactory.CreateEquipment(viewObject, false));
        }
        /// <summary>
        /// Every monitoring point is added, with no filter, as a plain MonitoringPoint on its own
        /// layer.
        /// </summary>
        protected virtual void PopulateViewWithMonitoringPoints()
        {
            IConfigurationLayer<IConfigurationScreenObject> monitoringPointLayer = RetrieveOrCreateLayer(MonitoringPointLayerName);
            monitoringPointLayer.Visible = View.ShowMonitoringPoints;
            foreach (IConfigurationModelObject item in _model.MonitoringPointList)
            {
                PointF3D point = PointToUserReferencePointSystem(item.Location);
                IMonitoringPointViewObject viewObject = MonitoringPointViewObjectFactory.Instance.CreateMonitoringPoint(MonitoringPointType.MonitoringPoint,
                    item.Id, item.Name, point, item.Size);

                monitoringPointLayer.AddItem(MonitoringPointScreenObjectFactory.CreateMonitoringPoint(viewObject, false));
            }
        }

        /// <summary>
        /// Unlike equipment, every unfiltered sensor goes to the sensor layer, together with any
        /// secondary GNSS antennas.
        /// </summary>
        protected virtual void PopulateViewWithSensors()
        {
            IConfigurationLayer<IConfigurationScreenObject> sensorLayer = RetrieveOrCreateLayer(SensorLayerName);
            sensorLayer.Visible = View.ShowSensors;
            foreach (IEquipmentModelObject item in _model.SensorList)
            {
                if (!FilterEquipmentItem(item.EquipmentType))
                {
                    PointF3D point = PointToUserReferencePointSystem(item.Location);
                    IEquipmentViewObject viewObject = EquipmentViewObjectFactory.Instance.CreateEquipment(item.EquipmentType,
                        item.Id, item.Name, point, item.Size, item.Direction);
                    
                    if (item.EquipmentType == EquipmentType.GnssAntenna)
                    {
                        GnssAntennaModelObject gnssAntennaModelObject = item as GnssAntennaModelObject;

                        if (gnssAntennaModelObject != null)
                        {
                            foreach (GnssSecondaryAntennaModelObject antenna in gnssAntennaModelObject.SecondaryAntennas)
                            {
                                point = PointToUserReferencePointSystem(antenna.Location);
                                GnssSecondaryAntennaViewObject gnssSecondaryAntennaViewObject = new GnssSecondaryAntennaViewObject(point, antenna.Id, antenna.Name, viewObject as GnssAntennaViewObject, antenna.BaselineLength, antenna.HeadingOffset, antenna.HeightDifference)
                                { BeamMounted = antenna.BeamMounted };

                                sensorLayer.AddItem(EquipmentScreenObjectFactory.CreateEquipment(gnssSecondaryAntennaViewObject, false));
                            }
                        }
                    }


                    sensorLayer.AddItem(EquipmentScreenObjectFactory.CreateEquipment(viewObject, false));
                }
            }
        }

        /// <summary>
        /// Hook for derived controllers: returning true excludes that equipment type from the
        /// equipment and sensor layers, but not the CG or monitoring points.
        /// </summary>
        protected virtual bool FilterEquipmentItem(EquipmentType type)
        {
            return false;
        }

        /// <summary>
        /// Only toggles the layer if it already exists, so the event has no effect before the view
        /// is populated.
        /// </summary>
        protected void OnShowHideEquipment(object sender, ShowHideItemsEventArgs e)
        {
            IConfigurationLayer<IConfigurationScreenObject> layer = _view.GetSecondaryLayer(EquipmentLayerName);
            if (layer != null)
            {
                layer.Visible = e.Show;
            }
        }

        protected void OnShowHideSensors(object sender, ShowHideItemsEventArgs e)
        {
            IConfigurationLayer<IConfigurationScreenObject> layer = _view.GetSecondaryLayer(SensorLayerName);

            if (layer != null)
            {
                layer.Visible = e.Show;
            }
        }

        /// <summary>
        /// Same pattern as the other show/hide handlers, applied to the monitoring point layer.
        /// </summary>
        private void OnShowHideMonitoringPoints(object sender, ShowHideItemsEventArgs e)
        {
            IConfigurationLayer<IConfigurationScreenObject> layer = _view.GetSecondaryLayer(MonitoringPointLayerName);

            if (layer != null)
            {
                layer.Visible = e.Show;
            }
        }
        #endregion
    }
}
