/*
 * A WinForms user control that hosts a vessel editor view, keeps an id-keyed dictionary of
 * equipment view objects in step with the objects on screen, and re-raises the editor's events to
 * outside listeners. Callers add, update and delete equipment through the public methods, which
 * build view and screen objects through factories and hand them to the editor. Edits made on
 * screen come back through the editor's events, update the dictionary and are re-raised as
 * EquipmentAdded, EquipmentChanged or EquipmentDeleted. Screen layout is not computed here:
 * RecalculateVesselOnScreen asks listeners of the layout events to fill in the vessel bounds and
 * the reference point location. Metre and pixel conversion goes through caller-supplied delegates
 * that yield an empty box while unset. Virtual Internal* hooks and protected Show* properties let
 * subclasses react to changes and reveal the equipment addition buttons, which start hidden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolteTor.Ui.Drawing;

using Taltezo.Apps.MRC.Configuration.Properties;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.Vessel;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.WinForms.Controls;
using Taltezo.UI.WinForms.Drawing.Vessel;
using static Taltezo.UI.WinForms.Drawing.Vessel.ConfigurationDelegates;
using Taltezo.UI.WinForms.Forms;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View
{
    public class BaseVesselView : BaseView, IBaseVesselView
    {
        #region Constructors

        /// <summary>
        /// The parameterless constructor chains to the product constructor with a fixed product
        /// value, so all setup runs in one place.
        /// </summary>
        public BaseVesselView()
            : this(TaltezoProduct.Vermes)
        {
        }

        /// <summary>
        /// Held separately from the editor's own display name, which the designer code sets to
        /// null; the two only agree after the VesselPointDisplayName setter has run.
        /// </summary>
        private string _vesselPointDisplayName = "<empty>";

        public BaseVesselView(TaltezoProduct p)
            : base(p)
        {
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes the control
            // paint through an off-screen buffer, and ResizeRedraw repaints the whole control on
            // every resize instead of only the exposed area.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);

            // This must come before the subscriptions below, because it creates vesselShapeView
            // and the check boxes; any earlier use of vesselShapeView would throw
            // NullReferenceException.
            InitializeComponent();

            // The dictionary must exist before any editor event can arrive, because the Added and
            // Deleted handlers read and write it.
            _vesselPoint = new Dictionary<int, IConfigurationViewObject>();

            _referencePoint = new ReferencePoint();

            // Each editor event is routed to a handler in the Event handling region, which updates
            // local state and then raises this control's matching public event.
            vesselShapeView.ScreenObjectAdded += OnScreenObjectAdded;
            vesselShapeView.ScreenObjectDeleted += OnScreenObjectDeleted;
            vesselShapeView.ScreenObjectSelected += OnScreenObjectSelected;
            vesselShapeView.ScreenObjectDeselected += OnScreenObjectDeselected;
            vesselShapeView.ScreenObjectLocationChanging += OnScreenObjectLocationChanging;
            vesselShapeView.ScreenObjectLocationChanged += OnScreenObjectLocationChanged;
            vesselShapeView.ScreenObjectSizeChanged += OnScreenObjectSizeChanged;
            vesselShapeView.ScreenObjectDirectionChanged += OnScreenObjectDirectionChanged;

            vesselShapeView.ReferencePointScreenLayoutRecalculate +=
                OnReferencePointScreenLayoutRecalculate;
            vesselShapeView.VesselScreenLayoutRecalculate += OnVesselScreenLayoutRecalculate;

            vesselShapeView.CursorPositionChanged += OnCursorPositionChanged;

            vesselShapeView.NavReferencePointLayoutRecalculate +=
                OnNavReferencePointLayoutRecalculate;

            // The editor is given this control's forwarders rather than the public delegate
            // properties. Callers can therefore set or replace ConvertItemMetersToPixels and
            // ConvertItemPixelsToMeters at any time after construction without re-wiring the
            // editor.
            vesselShapeView.ConvertItemMetersToPixels = ConvertItemMetersToPixelsForwarder;
            vesselShapeView.ConvertItemPixelsToMeters = ConvertItemPixelsToMetersForwarder;

            // This runs last because it adds the new buttons to vesselShapeView, which only exists
            // after InitializeComponent.
            InitializeEquipmentAdditionButtons();
        }

        #endregion

        #region IBaseVesselView Members

        /// <summary>
        /// The three layout and cursor events below are raised again for every matching event the
        /// editor fires; layout listeners are expected to write their results into the event
        /// arguments, which this class then reads back.
        /// </summary>
        public event EventHandler<CursorPositionEventArgs> CursorPositionChanged;
        public event EventHandler<VesselLayoutEventArgs> VesselScreenLayoutRecalculate;
        public event EventHandler<ReferencePointLayoutEventArgs> ReferencePointScreenLayoutRecalculate;

        public event EventHandler<VesselDefinitionEventArgs> VesselDefinitionChanged;
        /// <summary>
        /// EquipmentChanged is suppressed while the base class flag EnableDataChangedEvent is
        /// false; see OnScreenObjectChanged.
        /// </summary>
        public event EventHandler<VerifiableConfigurationItemEventArgs<IConfigurationViewObject>> EquipmentChanged;
        public event EventHandler<ConfigurationItemEventArgs<IConfigurationViewObject>> EquipmentAdded;
        public event EventHandler<ItemIdEventArgs> EquipmentDeleted;
        public event EventHandler<ItemValidationEventArgs<IConfigurationViewObject>> EquipmentValidating;
        public event EventHandler<ItemScreenAccessEventArgs> NavReferencePointLayoutRecalculate;

        public event EventHandler<VesselShapeChangedEventArgs> VesselShapeChanged;
        public event EventHandler<VesselValidationEventArgs> VesselValidating;

        /// <summary>
        /// These three show/hide events are raised only from the check box handlers, and only when
        /// someone is subscribed.
        /// </summary>
        public event EventHandler<ShowHideItemsEventArgs> ShowHideMonitoringPoints;
        public event EventHandler<ShowHideItemsEventArgs> ShowHideSensors;
        public event EventHandler<ShowHideItemsEventArgs> ShowHideEquipment;

        /// <summary>
        /// Each layer gets the two-argument metres-to-pixels forwarder, so its items are placed
        /// using the editor's current vessel bounds and screen reference point. Subscribing to add,
        /// change and delete means any layer edit redoes the vessel and reference point layout and
        /// repaints the control.
        /// </summary>
        public IConfigurationLayer<IConfigurationScreenObject> CreateSecondaryLayer(string name)
        {
            var l = vesselShapeView.CreateSecondaryLayer(name, ConvertItemMetersToPixelsForwarder);
            l.ItemAdded += OnLayerItemAdded;
            l.ItemChanged += OnLayerItemChanged;
            l.ItemDeleted += OnLayerItemDeleted;
            return l;
        }

        /// <summary>
        /// This only looks up a layer in the editor; it attaches no handlers, so changes to a layer
        /// not made through CreateSecondaryLayer do not trigger a layout recalculation.
        /// </summary>
        public IConfigurationLayer<IConfigurationScreenObject> GetSecondaryLayer(string name)
        {
            return vesselShapeView.GetSecondaryLayer(name);
        }

        public string VesselPointDisplayName
        {
            get { return _vesselPointDisplayName; }
            // The value is stored locally and also pushed to the editor, so the getter returns
            // what was last set even if the editor changes its own copy.
            set
            {
                _vesselPointDisplayName = value;
                vesselShapeView.VesselPointDisplayName = value;
            }
        }

        public bool ShowSensors
        {
            // Setting Checked raises the check box's CheckedChanged event, so a setter call
            // behaves like a user click: the show/hide event fires and the layout is recalculated
            // when there is a subscriber.
            get { return chkShowConfiguredSensors.Checked; }
            set { chkShowConfiguredSensors.Checked = value; }
        }

        public bool ShowSensorsVisible
        {
            get { return chkShowConfiguredSensors.Visible; }
            // Changing visibility re-packs the visible check boxes from left to right so that no
            // gap is left where a hidden box used to be.
            set
            {
                chkShowConfiguredSensors.Visible = value;
                RelocateShowCheckBoxes();
            }
        }

        public bool ShowEquipment
        {
            get { return chkShowConfiguredEquipment.Checked; }
            set { chkShowConfiguredEquipment.Checked = value; }
        }

        public bool ShowEquipmentVisible
        {
            get { return chkShowConfiguredEquipment.Visible; }
            set
            {
                chkShowConfiguredEquipment.Visible = value;
                RelocateShowCheckBoxes();
            }
        }

        /// <summary>
        /// This passes straight through to the editor's MaxItems limit; the designer code starts it
        /// at int.MaxValue.
        /// </summary>
        public int MaxEquipmentCount
        {
            get => VesselShapeView.MaxItems;
            set => VesselShapeView.MaxItems = value;
        }
        
        public bool ShowMonitoringPoints
        {
            get { return chkShowMonitoringPoints.Checked; }
            set { chkShowMonitoringPoints.Checked = value; }
        }

        public bool ShowMonitoringPointsVisible
        {
            get { return chkShowMonitoringPoints.Visible; }
            set
            {
                chkShowMonitoringPoints.Visible = value;
                RelocateShowCheckBoxes();
            }
        }

        public ItemPixelConversion ConvertItemMetersToPixels { get; set; }

        public ItemPixelConversion ConvertItemPixelsToMeters { get; set; }

        /// <summary>
        /// Equipment ids are looked up in _vesselPoint. The getter returns -1 when nothing is
        /// selected, and -1 is also the value that clears the selection.
        /// </summary>
        public virtual int SelectedEquipmentId
        {
            get { return SelectedVesselPoint != null ? SelectedVesselPoint.Id : -1; }
            set
            {
                // An id that is not in the dictionary clears the selection rather than throwing;
                // for example, setting 7 while only ids 1 and 2 are stored selects nothing and
                // tells the editor -1. Invalidate then queues a repaint so the highlight is
                // updated.
                SelectedVesselPoint = _vesselPoint.ContainsKey(value) ? _vesselPoint[value] : null;
                Invalidate();
            }
        }

        /// <summary>
        /// Callers can set this, but only subclasses can read it; UpdateNavigationReferencePoint
        /// writes the same location here and to the validated field.
        /// </summary>
        public virtual PointF3D NavReferencePoint { protected get; set; }

        public virtual PointF3D SurveyOrigin { get; set; }

        #endregion

        #region IVesselEditor Members

        /// <summary>
        /// This is read straight from the editor on each access, so it reflects whatever shape
        /// implementation the editor currently holds.
        /// </summary>
        public IVesselSizeOverride VesselSizeOverride
        {
            get { return vesselShapeView.VesselSizeOverride; }
        }

        public bool DrawMeasureLines
        {
            get { return vesselShapeView.DrawMeasureLines; }
            set { vesselShapeView.DrawMeasureLines = value; }
        }

        #endregion

        #region Protected Properties

        protected VesselEditorView VesselShapeView
        {
            get { return vesselShapeView; }
        }


        /// <summary>
        /// This and the _vesselPoint field refer to the same dictionary. Subclasses that change it
        /// directly must keep it in step with the editor's screen objects, since selection and
        /// updates look ids up here.
        /// </summary>
        protected Dictionary<int, IConfigurationViewObject> VesselPointDictionary
        {
            get { return _vesselPoint; }
        }


        /// <summary>
        /// This shares its backing field with VesselSize; as VesselSize is virtual, an override can
        /// make the two differ.
        /// </summary>
        protected SizeF3D ValidatedVesselSize
        {
            get { return _validatedVesselSize; }
            set { _validatedVesselSize = value; }
        }


        protected PointF3D ValidatedNavigationReferencePoint
        {
            get { return _validatedNavigationReferencePoint; }
            set { _validatedNavigationReferencePoint = value; }
        }

        protected virtual ReferencePoint ReferencePoint
        {
            get { return _referencePoint; }
            // Handlers are attached to the object being assigned, so later changes to its location
            // or name repaint the control. The constructor writes the field directly, so these
            // handlers are attached only for objects assigned through this setter.
            set
            {
                _referencePoint = value;

                _referencePoint.LocationChanged += OnReferencePointLocationChanged;
                _referencePoint.NameChanged += OnReferencePointNameChanged;
            }
        }

        protected virtual IConfigurationViewObject SelectedVesselPoint
        {
            get { return _selectedVesselPoint; }
            // The editor is always told the new current equipment by id, with -1 standing for no
            // selection, so its highlight matches this property.
            set
            {
                _selectedVesselPoint = value;
                if (_selectedVesselPoint != null)
                {
                    VesselShapeView.ChangeCurrentEquipment(_selectedVesselPoint.Id);
                }
                else
                {
                    VesselShapeView.ChangeCurrentEquipment(-1);
                }
            }
        }

        /// <summary>
        /// Virtual so subclasses can keep their own size. The base reads and writes the same field
        /// as ValidatedVesselSize.
        /// </summary>
        protected virtual SizeF3D VesselSize
        {
            get { return _validatedVesselSize; }
            set { _validatedVesselSize = value; }
        }

        protected bool ShowToolBar
        {
            get { return vesselShapeView.ShowToolBar; }
            set { vesselShapeView.ShowToolBar = value; }
        }

        /// <summary>
        /// The equipment addition buttons are created hidden; subclasses reveal the ones they
        /// support through these properties.
        /// </summary>
        protected bool ShowAddAFrameButton
        {
            get { return _aFrame.Visible; }
            set { _aFrame.Visible = value; }
        }


        protected bool ShowAddCraneButton
        {
            get { return _crane.Visible; }
            set { _crane.Visible = value; }
        }


        protected bool ShowAddMoonPoolButton
        {
            get { return _moonPool.Visible; }
            set { _moonPool.Visible = value; }
        }


        protected bool ShowAddHelideckButton
        {
            get { return _helideck.Visible; }
            set { _helideck.Visible = value; }
        }


        protected bool ShowAddDgnssAntennaButton
        {
            get { return _dgnssAntenna.Visible; }
            set { _dgnssAntenna.Visible = value; }
        }

        protected bool ShowAddTorchButton
        {
            get { return _torch.Visible; }
            set { _torch.Visible = value; }
        }


        protected bool ShowAddHiPAPButton
        {
            get { return _hipap.Visible; }
            set { _hipap.Visible = value; }
        }


        protected bool ShowAddInterrogatorButton
        {
            get { return _interrogator.Visible; }
            set { _interrogator.Visible = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds equipment supplied by the caller rather than drawn by the user. A second call with
        /// an id that is already stored is ignored silently, so the first object's values stay in
        /// place.
        /// </summary>
        public void AddEquipmentObject(
            int id,
            string name,
            EquipmentType type,
            PointF3D location,
            SizeF3D size,
            float direction,
            string contextName,
            string description)
        {
            if (_vesselPoint.ContainsKey(id))
            {
                return;
            }

            // The factory is reached through a static Instance, so the equipment ids it tracks are
            // shared by every view that uses it; Clear releases them all.
            IEquipmentViewObject equipment = EquipmentViewObjectFactory.Instance.CreateEquipment(type, id, name, location, size, direction);
            equipment.ContextName = contextName;
            equipment.Description = description;
            
            // The subclass hook runs before the dictionary entry exists, so an override that looks
            // the id up in VesselPointDictionary will not find it yet.
            InternalAddEquipmentObject(equipment);

            _vesselPoint.Add(id, equipment);
            
            // The editor receives a separate screen object built from the view object; the
            // dictionary keeps the view object itself.
            IConfigurationScreenObject equipmentOnScreen = EquipmentScreenObjectFactory.CreateEquipment(equipment);
            vesselShapeView.AddEquipmentObject(equipmentOnScreen);
        }

        /// <summary>
        /// The base does nothing here. Subclasses override it to react to equipment added through
        /// AddEquipmentObject, OnScreenObjectAdded or other additions.
        /// </summary>
        protected virtual void InternalAddEquipmentObject(IConfigurationViewObject equipment)
        {
        }

        /// <summary>
        /// Updates an existing object in place. An unknown id is ignored, and the equipment type
        /// argument is not used by this base method.
        /// </summary>
        public void UpdateEquipmentObject(
            PointF3D location,
            SizeF3D size,
            EquipmentType type,
            int id,
            string name,
            float direction,
            EulerAngles mountingAngle)
        {
            if (!VesselPointDictionary.ContainsKey(id))
            {
                return;
            }

            // This cast throws InvalidCastException if the stored object does not implement
            // IEquipmentViewObject, for example one that arrived through OnScreenObjectAdded with
            // some other view object type.
            IEquipmentViewObject equipment = (IEquipmentViewObject) VesselPointDictionary[id];

            equipment.Name = name;
            equipment.Location = location;
            equipment.Size = size;
            equipment.Direction = direction;
            // The mounting angle is only set here; AddEquipmentObject takes no angle.
            equipment.Angle = mountingAngle;
            
            InternalUpdateEquipmentObject(equipment);

            // A new screen object is built from the updated view object and handed to the editor,
            // rather than the editor's existing screen object being edited.
            IConfigurationScreenObject screenEquipment = EquipmentScreenObjectFactory.CreateEquipment(equipment);
            vesselShapeView.UpdateEquipmentObject(screenEquipment);
        }

        protected virtual void InternalUpdateEquipmentObject(IConfigurationViewObject equipment)
        {
        }

        /// <summary>
        /// This method removes the object from the editor and calls the hook but does not itself
        /// remove the id from _vesselPoint; OnScreenObjectDeleted removes entries when the editor
        /// reports a deletion.
        /// </summary>
        public void DeleteEquipmentObject(int id)
        {
            vesselShapeView.DeleteEquipmentObject(id);
            InternalDeleteEquipmentObject(id);
        }

        protected virtual void InternalDeleteEquipmentObject(int id)
        {

        }

        /// <summary>
        /// The selection is cleared first, so the editor is told -1 before its objects disappear.
        /// Then the dictionary and the editor are emptied, and finally the factory's equipment ids
        /// are released for reuse.
        /// </summary>
        public virtual void Clear()
        {
            SelectedEquipmentId = -1;

            _vesselPoint.Clear();
            vesselShapeView.Clear();

            EquipmentViewObjectFactory.Instance.FreeAllEquipmentIds();
        }

        /// <summary>
        /// Updates the vessel size and shape.
        /// Sets the vessel size instead if a VesselSizeDefiningShapeImplementation (e. g. the Default Vessel Shape)
        /// is defined implicitely.
        /// </summary>
        /// <param name="loa">New length over all.</param>
        /// <param name="beam">New beam.</param>
        /// <param name="depth">New depth.</param>
        /// <param name="vesselShape">New vessel shape. Replaced by a basic box shape
        /// if the given shape cannot be loaded.</param>
        public virtual void UpdateVesselSpecification(float loa, float beam, float depth,
                                                      ref IVesselShapeSpecification vesselShape)
        {
            // The size is written both to the field and to the virtual VesselSize so that an
            // override sees it too.
            _validatedVesselSize = new SizeF3D(loa, beam, depth);
            VesselSize = _validatedVesselSize;

            // Ensure that the vessel world size is given, and that it is equal the VesselSize given (loa, beam and depth).
            vesselShape.VesselWorldSize = _validatedVesselSize;
            // Only VesselSpecificationException is caught; any other exception from
            // CreateImplementation leaves the editor's previous shape in place and propagates to
            // the caller, skipping the recalculation at the end.
            try
            {
                IVesselShapeImplementation shapeImplementation = vesselShape.CreateImplementation();
                vesselShapeView.VesselShape = shapeImplementation;

                // Size of the geometry might be defined within the implementation
                if (shapeImplementation.DefinesVesselWorldSize)
                {
                    // A shape that defines its own world size overrides the arguments; for
                    // example, with loa 100 and a shape that defines a length of 120, VesselSize
                    // ends up with a length of 120.
                    _validatedVesselSize = shapeImplementation.VesselWorldSize;
                    VesselSize = _validatedVesselSize;
                }
            }
            catch (VesselSpecificationException ex)
            {
                // Problems loading external vessel shape: Use basic vessel shape.
                vesselShape = new BasicVesselShapeSpecification(SymbolShape.Rectangle)
                {
                    VesselWorldSize = _validatedVesselSize
                };
                // Because vesselShape is passed by ref, the caller's variable now holds this
                // rectangle specification, so saving it keeps the fallback rather than the shape
                // that failed to load.
                vesselShapeView.VesselShape = vesselShape.CreateImplementation();

                // Inform the user of the problem.
                ReportVesselShapeLoadError(ex.Message);
            }

            // The layout is recalculated on both the success and the fallback path, since the new
            // shape can change the vessel's origin and bounds.
            RecalculateVesselOnScreen();
        }

        /// <summary>
        /// This requires the editor to hold a vessel shape, because VesselOrigo is read without a
        /// null check; UpdateVesselSpecification sets one.
        /// </summary>
        public virtual void UpdateReferencePoint(PointF3D location, string name, RefPointOrientation orientation)
        {
            var layoutEventArgs = new ReferencePointLayoutEventArgs(vesselShapeView.VesselBounds,
                                                                    vesselShapeView.VesselShape.VesselOrigo);

            // Listeners compute the reference point's screen position from the current vessel
            // bounds and origin and write it into the event arguments, which are read back in the
            // next lines.
            OnReferencePointScreenLayoutRecalculate(layoutEventArgs);
            vesselShapeView.ReferencePoint.Name = name;
            // The editor's reference point gets the computed screen position, while the
            // ReferencePoint property below keeps the world location passed in, so the two
            // deliberately hold different coordinates.
            vesselShapeView.ReferencePoint.Location = layoutEventArgs.ReferencePoint;
            vesselShapeView.ReferencePoint.Orientation = orientation;

            // When the property holds an object whose handlers were attached by its setter, each
            // of these assignments can repaint the control through OnReferencePointLocationChanged
            // and OnReferencePointNameChanged.
            ReferencePoint.Location = location;
            ReferencePoint.Name = name;
            ReferencePoint.Orientation = orientation;
        }

        /// <summary>
        /// Only the location is used in this base; id, name, type and size are left for overrides.
        /// </summary>
        public virtual void UpdateNavigationReferencePoint(int id, string name, EquipmentType type, PointF3D location,
                                                           SizeF3D size)
        {
            _validatedNavigationReferencePoint = location;
            NavReferencePoint = location;
        }

        #endregion

        /// <summary>
        /// These three layer handlers ignore which item changed and redo the whole layout, because
        /// any item can affect the bounds that listeners compute.
        /// </summary>
        protected void OnLayerItemAdded(object sender, ConfigurationLayerEventArgs<IConfigurationScreenObject> e)
        {
            RecalculateVesselOnScreen();
        }

        protected void OnLayerItemChanged(object sender, ConfigurationLayerEventArgs<IConfigurationScreenObject> e)
        {
            RecalculateVesselOnScreen();
        }

        protected void OnLayerItemDeleted(object sender, ConfigurationLayerEventArgs<IConfigurationScreenObject> e)
        {
            RecalculateVesselOnScreen();
        }

        /// <summary>
        /// The order matters: outside listeners hear of the change first (unless
        /// EnableDataChangedEvent suppresses it), then the subclass hook runs, and last the layout
        /// is recalculated and the control repainted.
        /// </summary>
        public virtual void ProcessEquipmentChangedEvent(IConfigurationViewObject equipment)
        {
            OnScreenObjectChanged(new VerifiableConfigurationItemEventArgs<IConfigurationViewObject>(equipment));

            InternalUpdateEquipmentObject(equipment);

            RecalculateVesselOnScreen();
        }

        /// <summary>
        /// The layout runs in two stages: listeners first turn the editor's client bounds and the
        /// vessel origin into vessel bounds, and those bounds then feed the reference point layout.
        /// Without a shape the origin falls back to PointF3D.Default.
        /// </summary>
        protected void RecalculateVesselOnScreen()
        {
            PointF3D origo = vesselShapeView.VesselShape?.VesselOrigo ?? PointF3D.Default;
            
            // Vessel and reference point layout.
            var layoutEventArgs = new VesselLayoutEventArgs(vesselShapeView.ClientBounds, origo);
            OnVesselScreenLayoutRecalculate(layoutEventArgs);

            // The bounds are read back from the event arguments, so the values depend on what the
            // listeners wrote; with no listeners they are whatever the arguments were created
            // with.
            vesselShapeView.VesselBounds = layoutEventArgs.VesselBounds;

            var refLayoutEventArgs = new ReferencePointLayoutEventArgs(layoutEventArgs.VesselBounds, origo);
            OnReferencePointScreenLayoutRecalculate(refLayoutEventArgs);
            vesselShapeView.ReferencePoint.Location = refLayoutEventArgs.ReferencePoint;

            // Refresh repaints immediately, unlike Invalidate, which only queues a repaint.
            Refresh();
        }

        /// <summary>
        /// This overload is given to secondary layers and supplies the editor's current vessel
        /// bounds size and screen reference point itself, so a layer only needs to pass a location
        /// and a size.
        /// </summary>
        protected virtual BoxF ConvertItemMetersToPixelsForwarder(PointF3D location, SizeF3D size)
        {
            // The default is that nothing is drawn at all.
            return ConvertItemMetersToPixels == null
                       ? new BoxF(PointF3D.Empty, SizeF3D.Empty)
                       : ConvertItemMetersToPixels.Invoke(
                           location,
                           size,
                           vesselShapeView.VesselBounds.Size,
                           vesselShapeView.ReferencePoint);
        }

        /// <summary>
        /// This overload is given to the editor in the constructor; it passes through the screen
        /// size and reference point the editor supplies.
        /// </summary>
        protected virtual BoxF ConvertItemMetersToPixelsForwarder(PointF3D location, SizeF3D size,
                                                                  SizeF3D screenVesselSize,
                                                                  ReferencePoint screenReferencePoint)
        {
            // The default is that nothing is drawn at all.
            return ConvertItemMetersToPixels == null
                       ? new BoxF(PointF3D.Empty, SizeF3D.Empty)
                       : ConvertItemMetersToPixels(location, size, screenVesselSize, screenReferencePoint);
        }

        /// <summary>
        /// The same empty-box fallback applies to the reverse conversion, so with no delegate set
        /// every pixel box converts to an empty metre box.
        /// </summary>
        protected virtual BoxF ConvertItemPixelsToMetersForwarder(PointF3D location, SizeF3D size,
                                                                  SizeF3D screenVesselSize,
                                                                  ReferencePoint screenReferencePoint)
        {
            // The default is that nothing is drawn at all.
            return ConvertItemPixelsToMeters == null
                       ? new BoxF(PointF3D.Empty, SizeF3D.Empty)
                       : ConvertItemPixelsToMeters(location, size, screenVesselSize, screenReferencePoint);
        }

        protected virtual void OnScreenObjectValidating(ItemValidationEventArgs<IConfigurationViewObject> e)
        {
            EquipmentValidating?.Invoke(this, e);
        }

        protected virtual void OnScreenObjectChanged(VerifiableConfigurationItemEventArgs<IConfigurationViewObject> e)
        {
            // Nothing is raised while there is no subscriber or while the base class flag
            // EnableDataChangedEvent is false.
            if (EquipmentChanged == null || !EnableDataChangedEvent)
            {
                return;
            }

            EquipmentChanged(this, e);
        }

        protected virtual void OnScreenObjectAdded(ConfigurationItemEventArgs<IConfigurationViewObject> e)
        {
            EquipmentAdded?.Invoke(this, e);
        }

        protected virtual void OnScreenObjectDeleted(ItemIdEventArgs e)
        {
            EquipmentDeleted?.Invoke(this, e);
        }

        protected override void UpdateColours()
        {
            base.UpdateColours();

            SetBackgroundColours();
        }

        /// <summary>
        /// The background colours are applied again on load, after the designer code has set its
        /// fixed colours.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SetBackgroundColours();

            // The toolbar stays visible only if it was already visible and the base view is not
            // Fixed; once hidden here it is not brought back on a later load.
            ShowToolBar = ShowToolBar && !Fixed;
        }

        protected virtual void SetBackgroundColours()
        {
            splitContainer.BackColor = StxColours.WindowBackground;
            splitContainer.Panel1.BackColor = StxColours.WindowBackground;
            splitContainer.Panel2.BackColor = StxColours.WindowBackground;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // BackColor is reset on every background paint, so a change to the shared window
            // background colour shows on the next repaint without an explicit update.
            BackColor = StxColours.WindowBackground;
            base.OnPaintBackground(e);
        }

        protected virtual void OnCursorPositionChanged(CursorPositionEventArgs e)
        {
            CursorPositionChanged?.Invoke(this, e);
        }

        protected virtual void OnVesselShapeChanged(VesselShapeChangedEventArgs e)
        {
            VesselShapeChanged?.Invoke(this, e);
        }

        protected virtual void OnVesselScreenLayoutRecalculate(VesselLayoutEventArgs e)
        {
            VesselScreenLayoutRecalculate?.Invoke(this, e);
        }

        protected virtual void OnReferencePointScreenLayoutRecalculate(ReferencePointLayoutEventArgs e)
        {
            ReferencePointScreenLayoutRecalculate?.Invoke(this, e);
        }

        protected virtual void OnNavReferencePointLayoutRecalculate(ItemScreenAccessEventArgs e)
        {
            NavReferencePointLayoutRecalculate?.Invoke(this, e);
        }

        protected virtual void ChangeUnits()
        {
        }

        /// <summary>
        /// With no subscriber the handler returns before recalculating, so ticking a box then
        /// changes nothing on screen. The sender is cast rather than the field being read, and a
        /// sender that is not a CheckBox is ignored.
        /// </summary>
        private void OnShowMonitoringPointsCheckedChanged(object sender, EventArgs e)
        {
            if (ShowHideMonitoringPoints == null)
            {
                return;
            }

            var chk = sender as CheckBox;
            if (chk == null)
            {
                return;
            }

            ShowHideMonitoringPoints(this, new ShowHideItemsEventArgs(chk.Checked));
            RecalculateVesselOnScreen();
        }

        protected void OnShowSensorsCheckedChanged(object sender, EventArgs e)
        {
            if (ShowHideSensors == null)
            {
                return;
            }

            var chk = sender as CheckBox;
            if (chk == null)
            {
                return;
            }

            ShowHideSensors(this, new ShowHideItemsEventArgs(chk.Checked));
            RecalculateVesselOnScreen();
        }

        protected void OnShowEquipmentCheckedChanged(object sender, EventArgs e)
        {
            if (ShowHideEquipment == null)
            {
                return;
            }

            var chk = sender as CheckBox;
            if (chk == null)
            {
                return;
            }

            ShowHideEquipment(this, new ShowHideItemsEventArgs(chk.Checked));
            RecalculateVesselOnScreen();
        }

        /// <summary>
        /// Visible boxes are packed from left to right in the order sensors, equipment, monitoring
        /// points, starting at the sensors box's Left even when that box is hidden. Each box is
        /// placed at the previous box's Right plus both margins. For example, with margins of 3 the
        /// sensors box at Left 1 and width 102 has Right 103, so equipment goes to 103 + 3 + 3 =
        /// 109 and, with width 115, monitoring points go to 224 + 6 = 230.
        /// </summary>
        private void RelocateShowCheckBoxes()
        {
            // When all three boxes are hidden no position is changed, so each keeps its last Left.
            if (!ShowSensorsVisible && !ShowMonitoringPointsVisible && !ShowEquipmentVisible) return;

            if (ShowSensorsVisible)
            {
                if (ShowEquipmentVisible)
                {
                    chkShowConfiguredEquipment.Left = chkShowConfiguredSensors.Right +
                                                      chkShowConfiguredSensors.Margin.Right +
                                                      chkShowConfiguredEquipment.Margin.Left;

                    if (ShowMonitoringPointsVisible)
                    {
                        chkShowMonitoringPoints.Left = chkShowConfiguredEquipment.Right +
                                                       chkShowConfiguredEquipment.Margin.Right +
                                                       chkShowMonitoringPoints.Margin.Left;
                    }
                }
                else
                {
                    if (ShowMonitoringPointsVisible)
                    {
                        chkShowMonitoringPoints.Left = chkShowConfiguredSensors.Right +
                                                       chkShowConfiguredSensors.Margin.Right +
                                                       chkShowMonitoringPoints.Margin.Left;
                    }
                }
            }
            else if (ShowEquipmentVisible)
            {
                // With sensors hidden, equipment takes the slot where the sensors box starts.
                chkShowConfiguredEquipment.Left = chkShowConfiguredSensors.Left;

                if (ShowMonitoringPointsVisible)
                {
                    chkShowMonitoringPoints.Left = chkShowConfiguredEquipment.Right +
                                                   chkShowConfiguredEquipment.Margin.Right +
                                                   chkShowMonitoringPoints.Margin.Left;
                }
            }
            else if (ShowMonitoringPointsVisible)
            {
                chkShowMonitoringPoints.Left = chkShowConfiguredSensors.Left;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed on an explicit Dispose call, not from a
            // finalizer, as is usual for WinForms controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps equipment id to its view object. It is filled by AddEquipmentObject and
        /// OnScreenObjectAdded and emptied by OnScreenObjectDeleted and Clear; selection and
        /// updates look ids up here.
        /// </summary>
        protected readonly Dictionary<int, IConfigurationViewObject> _vesselPoint;

        /// <summary>
        /// Writing this field directly skips the SelectedVesselPoint setter, so the editor's
        /// current equipment is not updated.
        /// </summary>
        protected IConfigurationViewObject _selectedVesselPoint;

        private SizeF3D _validatedVesselSize;

        private PointF3D _validatedNavigationReferencePoint;

        private ReferencePoint _referencePoint;
        
        private ToolStripButton _aFrame;
        private ToolStripButton _crane;
        private ToolStripButton _moonPool;
        private ToolStripButton _helideck;
        private ToolStripButton _dgnssAntenna;
        private ToolStripButton _torch;
        private ToolStripButton _hipap;
        private ToolStripButton _interrogator;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected VesselEditorView vesselShapeView;
        protected StxSplitContainer splitContainer;
        private TableLayoutPanel tblVesselView;
        private StxPanel pnlShowExternals;
        private StxCheckBox chkShowConfiguredEquipment;
        private StxCheckBox chkShowMonitoringPoints;
        private StxCheckBox chkShowConfiguredSensors;

        /// <summary>
        /// Virtual so subclasses can report the error another way. The base shows a modal error box
        /// that includes the exception message.
        /// </summary>
        protected virtual void ReportVesselShapeLoadError(string message)
        {
            StxMessageBox.Show(
                $"There was a problem loading the vessel shape ({message}). Switching to default.",
                "Problem loading vessel",
                MessageButtons.Ok,
                MessageIcons.Error);
        }

        #region Equipment addition buttons

        /// <summary>
        /// Builds eight toolbar buttons in one pattern: 28 by 28, image only, with unscaled images
        /// whose magenta pixels are drawn transparent, and hidden until a subclass shows them.
        /// Hovering swaps a passive image for an active one, and clicking puts the editor into add
        /// mode for one equipment type.
        /// </summary>
        protected virtual void InitializeEquipmentAdditionButtons()
        {
            _aFrame = new ToolStripButton
            {
                AutoSize = false,
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                Image = StxImages.GetImage(Resources.aframe_passive),
                ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "aFrame",
                Size = new System.Drawing.Size(28, 28),
                ToolTipText = "Add new aframe"
            };
            _aFrame.MouseLeave += OnAframeMouseLeave;
            _aFrame.MouseEnter += OnAframeMouseEnter;
            _aFrame.Click += OnAddAframeClick;
            _aFrame.Visible = false;

            _crane = new ToolStripButton
            {
                AutoSize = false,
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                Image = StxImages.GetImage(Resources.crane_passive),
                ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "crane",
                Size = new System.Drawing.Size(28, 28),
                ToolTipText = "Add new crane"
            };
            _crane.MouseLeave += OnCraneMouseLeave;
            _crane.MouseEnter += OnCraneMouseEnter;
            _crane.Click += OnAddCraneClick;
            _crane.Visible = false;

            _moonPool = new ToolStripButton
            {
                AutoSize = false,
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                Image = StxImages.GetImage(Resources.moonpool_passive),
                ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "moonPool",
                Size = new System.Drawing.Size(28, 28),
                ToolTipText = "Add new moon pool"
            };
            _moonPool.MouseLeave += OnMoonpoolMouseLeave;
            _moonPool.MouseEnter += OnMoonpoolMouseEnter;
            _moonPool.Click += OnAddMoonPoolClick;
            _moonPool.Visible = false;

            _helideck = new ToolStripButton
            {
                AutoSize = false,
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                Image = StxImages.GetImage(Resources.helideck_passive),
                ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "helideck",
                Size = new System.Drawing.Size(28, 28),
                ToolTipText = "Add new helideck"
            };
            _helideck.MouseLeave += OnHelideckMouseLeave;
            _helideck.MouseEnter += OnHelideckMouseEnter;
            _helideck.Click += OnAddHelideckClick;
            _helideck.Visible = false;

            _dgnssAntenna = new ToolStripButton
            {
                AutoSize = false,
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                Image = StxImages.GetImage(Resources.gps_passive),
                ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "dgnssAntenna",
                Size = new System.Drawing.Size(28, 28),
                ToolTipText = "Add new correction antenna"
            };
            _dgnssAntenna.MouseLeave += OnDgnssAntennaMouseLeave;
            _dgnssAntenna.MouseEnter += OnDgnssAntennaMouseEnter;
            _dgnssAntenna.Click += OnAddDgnssAntennaClick;
            _dgnssAntenna.Visible = false;

            _torch = new ToolStripButton
            {
                AutoSize = false,
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                Image = StxImages.GetImage(Resources.burner_passive),
                ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "torch",
                Size = new System.Drawing.Size(28, 28),
                ToolTipText = "Add new torch"
            };
            _torch.MouseLeave += OnTorchMouseLeave;
            _torch.MouseEnter += OnTorchMouseEnter;
            _torch.Click += OnAddTorchClick;
            _torch.Visible = false;

            _hipap = new ToolStripButton
            {
                AutoSize = false,
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                Image = StxImages.GetImage(Resources.hipap_passive),
                ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "hiPAP",
                Size = new System.Drawing.Size(28, 28),
                ToolTipText = "Add new HiPAP transponder"
            };
            _hipap.MouseLeave += OnHiPapMouseLeave;
            _hipap.MouseEnter += OnHiPapMouseEnter;
            _hipap.Click += OnAddHiPapClick;
            _hipap.Visible = false;

            _interrogator = new ToolStripButton
            {
                AutoSize = false,
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                Image = StxImages.GetImage(Resources.interrogator_passive), 
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "interrogator",
                Size = new System.Drawing.Size(28, 28),
                ToolTipText = "Add new RADius interrogator"
            };
            _interrogator.MouseLeave += OnInterrogatorMouseLeave;
            _interrogator.MouseEnter += OnInterrogatorMouseEnter;
            _interrogator.Click += OnAddInterrogatorClick;
            _interrogator.Visible = false;
            
            // The buttons are handed to the editor in this order.
            vesselShapeView.AddEquipmentAdditionButton(_aFrame);
            vesselShapeView.AddEquipmentAdditionButton(_crane);
            vesselShapeView.AddEquipmentAdditionButton(_moonPool);
            vesselShapeView.AddEquipmentAdditionButton(_helideck);
            vesselShapeView.AddEquipmentAdditionButton(_dgnssAntenna);
            vesselShapeView.AddEquipmentAdditionButton(_torch);
            vesselShapeView.AddEquipmentAdditionButton(_hipap);
            vesselShapeView.AddEquipmentAdditionButton(_interrogator);
        }

        /// <summary>
        /// Each Enter and Leave pair swaps between the button's active and passive images; Leave
        /// restores the same image the button was created with.
        /// </summary>
        private void OnAframeMouseEnter(object sender, EventArgs e)
        {
            _aFrame.Image = StxImages.GetImage(Resources.aframe_active);
        }

        private void OnAframeMouseLeave(object sender, EventArgs e)
        {
            _aFrame.Image = StxImages.GetImage(Resources.aframe_passive);
        }

        private void OnCraneMouseLeave(object sender, EventArgs e)
        {
            _crane.Image = StxImages.GetImage(Resources.crane_passive);
        }

        private void OnCraneMouseEnter(object sender, EventArgs e)
        {
            _crane.Image = StxImages.GetImage(Resources.crane_active);
        }

        private void OnMoonpoolMouseEnter(object sender, EventArgs e)
        {
            _moonPool.Image = StxImages.GetImage(Resources.moonpool_active);
        }

        private void OnMoonpoolMouseLeave(object sender, EventArgs e)
        {
            _moonPool.Image = StxImages.GetImage(Resources.moonpool_passive);
        }

        private void OnHelideckMouseLeave(object sender, EventArgs e)
        {
            _helideck.Image = StxImages.GetImage(Resources.helideck_passive);
        }

        private void OnHelideckMouseEnter(object sender, EventArgs e)
        {
            _helideck.Image = StxImages.GetImage(Resources.helideck_active);
        }
        
        private void OnDgnssAntennaMouseLeave(object sender, EventArgs e)
        {
            _dgnssAntenna.Image = StxImages.GetImage(Resources.gps_passive);
        }

        private void OnDgnssAntennaMouseEnter(object sender, EventArgs e)
        {
            _dgnssAntenna.Image = StxImages.GetImage(Resources.gps_active);
        }
        
        private void OnTorchMouseLeave(object sender, EventArgs e)
        {
            _torch.Image = StxImages.GetImage(Resources.burner_passive);
        }

        private void OnTorchMouseEnter(object sender, EventArgs e)
        {
            _torch.Image = StxImages.GetImage(Resources.burner_active);
        }
        private void OnHiPapMouseLeave(object sender, EventArgs e)
        {
            _hipap.Image = StxImages.GetImage(Resources.hipap_passive);
        }

        private void OnHiPapMouseEnter(object sender, EventArgs e)
        {
            _hipap.Image = StxImages.GetImage(Resources.hipap_active);
        }

        private void OnInterrogatorMouseLeave(object sender, EventArgs e)
        {
            _interrogator.Image = StxImages.GetImage(Resources.interrogator_passive);
        }

        private void OnInterrogatorMouseEnter(object sender, EventArgs e)
        {
            _interrogator.Image = StxImages.GetImage(Resources.interrogator_active);
        }

        /// <summary>
        /// These click handlers only switch the editor into add mode; the equipment is created when
        /// the editor later raises ScreenObjectAdded, which goes through OnScreenObjectAdded. They
        /// are virtual so subclasses can choose another type or add checks.
        /// </summary>
        protected virtual void OnAddAframeClick(object sender, EventArgs e)
        {
            vesselShapeView.ActivateAddEquipment(EquipmentType.Aframe);
        }

        protected virtual void OnAddCraneClick(object sender, EventArgs e)
        {
            vesselShapeView.ActivateAddEquipment(EquipmentType.Crane);
        }

        protected virtual void OnAddMoonPoolClick(object sender, EventArgs e)
        {
            vesselShapeView.ActivateAddEquipment(EquipmentType.MoonPool);
        }

        protected virtual void OnAddHelideckClick(object sender, EventArgs e)
        {
            vesselShapeView.ActivateAddEquipment(EquipmentType.Helideck);
        }
        
        protected virtual void OnAddDgnssAntennaClick(object sender, EventArgs e)
        {
            vesselShapeView.ActivateAddEquipment(EquipmentType.DgnssAntenna);
        }
        
        protected virtual void OnAddTorchClick(object sender, EventArgs e)
        {
            vesselShapeView.ActivateAddEquipment(EquipmentType.Torch);
        }

        protected virtual void OnAddHiPapClick(object sender, EventArgs e)
        {
            vesselShapeView.ActivateAddEquipment(EquipmentType.HiPapTransducer);
        }

        protected virtual void OnAddInterrogatorClick(object sender, EventArgs e)
        {
            vesselShapeView.ActivateAddEquipment(EquipmentType.Interrogator);
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Direction, size and final location changes all go through ProcessEquipmentChangedEvent,
        /// which raises EquipmentChanged, calls the update hook and recalculates the layout.
        /// </summary>
        protected virtual void OnScreenObjectDirectionChanged(object sender,
            ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            ProcessEquipmentChangedEvent(e.Item.ViewObject);
        }

        protected virtual void OnScreenObjectSizeChanged(object sender,
            ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            ProcessEquipmentChangedEvent(e.Item.ViewObject);
        }

        /// <summary>
        /// Intermediate location updates are ignored in the base, so EquipmentChanged is raised
        /// only for the final LocationChanged.
        /// </summary>
        protected virtual void OnScreenObjectLocationChanging(object sender,
            ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
        }

        protected virtual void OnScreenObjectLocationChanged(object sender,
            ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            ProcessEquipmentChangedEvent(e.Item.ViewObject);
        }

        protected virtual void OnScreenObjectDeselected(object sender, ItemIdEventArgs e)
        {
            // Only the current selection is cleared; for example, with id 5 selected, deselecting
            // id 3 leaves 5 selected.
            if (SelectedEquipmentId == e.Id)
            {
                SelectedEquipmentId = -1;
            }
        }

        protected virtual void OnScreenObjectSelected(object sender, ItemIdEventArgs e)
        {
            // Reselecting the current id returns early, which avoids another editor update and
            // repaint.
            if (SelectedEquipmentId == e.Id)
            {
                return;
            }

            SelectedEquipmentId = e.Id;
        }

        protected virtual void OnScreenObjectDeleted(object sender, ItemIdEventArgs e)
        {
            // The hook runs before the dictionary entry is removed, so an override can still read
            // the deleted object from VesselPointDictionary. A missing id is tolerated, and
            // EquipmentDeleted is raised either way.
            InternalDeleteEquipmentObject(e.Id);
            
            if (VesselPointDictionary.ContainsKey(e.Id))
            {
                VesselPointDictionary.Remove(e.Id);
            }

            OnScreenObjectDeleted(e);
        }

        protected virtual void OnScreenObjectAdded(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            // The id is added only if it is new, so an id already stored keeps its existing view
            // object, yet the hook and EquipmentAdded still run with the incoming object.
            if (!VesselPointDictionary.ContainsKey(e.Item.Id))
            {
                VesselPointDictionary.Add(e.Item.Id, e.Item.ViewObject);
            }

            InternalAddEquipmentObject(e.Item.ViewObject);

            OnScreenObjectAdded(new ConfigurationItemEventArgs<IConfigurationViewObject>(e.Item.ViewObject));
        }

        /// <summary>
        /// This and the other sender-taking handlers below adapt the editor's events to the
        /// single-argument On* methods, so overriding one of those methods affects both the
        /// editor-driven and the internally raised cases.
        /// </summary>
        protected virtual void OnReferencePointScreenLayoutRecalculate(object sender, ReferencePointLayoutEventArgs e)
        {
            OnReferencePointScreenLayoutRecalculate(e);
        }

        protected virtual void OnCursorPositionChanged(object sender, CursorPositionEventArgs e)
        {
            OnCursorPositionChanged(e);
        }

        /// <summary>
        /// Name and location changes only repaint; they do not rerun the layout listeners.
        /// </summary>
        private void OnReferencePointNameChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        private void OnReferencePointLocationChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        protected virtual void OnVesselValidating(VesselValidationEventArgs e)
        {
            VesselValidating?.Invoke(this, e);
        }

        protected virtual void OnVesselDefinitionChanged(VesselDefinitionEventArgs e)
        {
            VesselDefinitionChanged?.Invoke(this, e);
        }

        private void OnVesselScreenLayoutRecalculate(object sender, VesselLayoutEventArgs e)
        {
            OnVesselScreenLayoutRecalculate(e);
        }

        private void OnNavReferencePointLayoutRecalculate(object sender, ItemScreenAccessEventArgs e)
        {
            OnNavReferencePointLayoutRecalculate(e);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var referencePoint1 = new Taltezo.Infrastructure.Geometry.ReferencePoint();
            this.splitContainer = new StxSplitContainer();
            this.vesselShapeView = new VesselEditorView();
            this.chkShowConfiguredSensors = new StxCheckBox();
            this.chkShowConfiguredEquipment = new StxCheckBox();
            this.chkShowMonitoringPoints = new StxCheckBox();
            this.pnlShowExternals = new StxPanel();
            this.tblVesselView = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.pnlShowExternals.SuspendLayout();
            this.tblVesselView.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (239)))), ((int) (((byte) (239)))), ((int) (((byte) (239)))));
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (239)))), ((int) (((byte) (239)))), ((int) (((byte) (239)))));
            this.splitContainer.Panel1.Controls.Add(this.tblVesselView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (239)))), ((int) (((byte) (239)))), ((int) (((byte) (239)))));
            this.splitContainer.Size = new System.Drawing.Size(731, 537);
            this.splitContainer.SplitterDistance = 390;
            this.splitContainer.TabIndex = 1;
            // 
            // vesselShapeView
            // 
            this.vesselShapeView.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vesselShapeView.AppContext = null;
            this.vesselShapeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vesselShapeView.CurrentItem = null;
            this.vesselShapeView.DrawMeasureLines = true;
            this.vesselShapeView.ExcludeFromViewList = false;
            this.vesselShapeView.Location = new System.Drawing.Point(3, 3);
            this.vesselShapeView.MaximiseButton = false;
            this.vesselShapeView.MaxItems = 2147483647;
            this.vesselShapeView.Name = "vesselShapeView";
            this.vesselShapeView.Product = Taltezo.UI.Core.AppInfo.TaltezoProduct.Stx;
            referencePoint1.Name = "";
            this.vesselShapeView.ReferencePoint = referencePoint1;
            this.vesselShapeView.ShowToolBar = true;
            this.vesselShapeView.Size = new System.Drawing.Size(725, 356);
            this.vesselShapeView.SupportMainViewBars = true;
            this.vesselShapeView.TabIndex = 1;
            this.vesselShapeView.VesselPointDisplayName = null;
            this.vesselShapeView.VesselShape = null;
            // 
            // chkShowConfiguredSensors
            // 
            this.chkShowConfiguredSensors.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowConfiguredSensors.AutoSize = true;
            this.chkShowConfiguredSensors.Checked = true;
            this.chkShowConfiguredSensors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowConfiguredSensors.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkShowConfiguredSensors.FontType = SolteTor.Ui.Drawing.StxFontTypes.Bold;
            this.chkShowConfiguredSensors.Location = new System.Drawing.Point(1, 4);
            this.chkShowConfiguredSensors.Name = "chkShowConfiguredSensors";
            this.chkShowConfiguredSensors.Size = new System.Drawing.Size(102, 15);
            this.chkShowConfiguredSensors.TabIndex = 6;
            this.chkShowConfiguredSensors.Text = "Show sensors";
            this.chkShowConfiguredSensors.UseVisualStyleBackColor = true;
            this.chkShowConfiguredSensors.CheckedChanged += new System.EventHandler(this.OnShowSensorsCheckedChanged);
            // 
            // chkShowConfiguredEquipment
            // 
            this.chkShowConfiguredEquipment.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowConfiguredEquipment.AutoSize = true;
            this.chkShowConfiguredEquipment.Checked = true;
            this.chkShowConfiguredEquipment.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowConfiguredEquipment.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkShowConfiguredEquipment.FontType = SolteTor.Ui.Drawing.StxFontTypes.Bold;
            this.chkShowConfiguredEquipment.Location = new System.Drawing.Point(109, 4);
            this.chkShowConfiguredEquipment.Name = "chkShowConfiguredEquipment";
            this.chkShowConfiguredEquipment.Size = new System.Drawing.Size(115, 15);
            this.chkShowConfiguredEquipment.TabIndex = 7;
            this.chkShowConfiguredEquipment.Text = "Show equipment";
            this.chkShowConfiguredEquipment.UseVisualStyleBackColor = true;
            this.chkShowConfiguredEquipment.CheckedChanged += new System.EventHandler(this.OnShowEquipmentCheckedChanged);
            // 
            // chkShowMonitoringPoints
            // 
            this.chkShowMonitoringPoints.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowMonitoringPoints.AutoSize = true;
            this.chkShowMonitoringPoints.Checked = true;
            this.chkShowMonitoringPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowMonitoringPoints.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkShowMonitoringPoints.FontType = SolteTor.Ui.Drawing.StxFontTypes.Bold;
            this.chkShowMonitoringPoints.Location = new System.Drawing.Point(230, 4);
            this.chkShowMonitoringPoints.Name = "chkShowMonitoringPoints";
            this.chkShowMonitoringPoints.Size = new System.Drawing.Size(152, 15);
            this.chkShowMonitoringPoints.TabIndex = 8;
            this.chkShowMonitoringPoints.Text = "Show monitoring points";
            this.chkShowMonitoringPoints.UseVisualStyleBackColor = true;
            this.chkShowMonitoringPoints.CheckedChanged += new System.EventHandler(this.OnShowMonitoringPointsCheckedChanged);
            // 
            // pnlShowExternals
            // 
            this.pnlShowExternals.Controls.Add(this.chkShowConfiguredEquipment);
            this.pnlShowExternals.Controls.Add(this.chkShowMonitoringPoints);
            this.pnlShowExternals.Controls.Add(this.chkShowConfiguredSensors);
            this.pnlShowExternals.Location = new System.Drawing.Point(3, 365);
            this.pnlShowExternals.Name = "pnlShowExternals";
            this.pnlShowExternals.Size = new System.Drawing.Size(406, 22);
            this.pnlShowExternals.TabIndex = 9;
            // 
            // tblVesselView
            // 
            this.tblVesselView.ColumnCount = 1;
            this.tblVesselView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblVesselView.Controls.Add(this.vesselShapeView, 0, 0);
            this.tblVesselView.Controls.Add(this.pnlShowExternals, 0, 1);
            this.tblVesselView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblVesselView.Location = new System.Drawing.Point(0, 0);
            this.tblVesselView.Name = "tblVesselView";
            this.tblVesselView.RowCount = 2;
            this.tblVesselView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblVesselView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblVesselView.Size = new System.Drawing.Size(731, 390);
            this.tblVesselView.TabIndex = 10;
            // 
            // BaseVesselView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "BaseVesselView";
            this.Size = new System.Drawing.Size(731, 537);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.pnlShowExternals.ResumeLayout(false);
            this.pnlShowExternals.PerformLayout();
            this.tblVesselView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
