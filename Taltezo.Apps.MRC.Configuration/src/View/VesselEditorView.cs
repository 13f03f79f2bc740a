/*
 * Hosts a two-canvas vessel editor: a side projection and a top projection of the same items,
 * stacked in a split container. Both canvases read their items, environment state and vessel
 * specification from this view. A dictionary of screen objects keyed by Id is the single item
 * store; selection, moves, resizes and rotations made on one canvas repaint the other and are
 * re-raised as this view's own events with the view as sender. Adding an item takes two steps: an
 * ActivateAdd method puts a temporary object in AddStatus and sets CurrentAction to AddNewItem,
 * then a canvas raises AddedNewItem and OnAddNewScreenObject registers a permanent copy.
 * CurrentAction also decides whether cursor vessel coordinates are shown, and Escape or a canvas
 * abort sets it back to None.
 */
namespace Taltezo.Apps.MRC.Configuration.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Taltezo.Apps.MRC.Configuration.Common;
    using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
    using Taltezo.Apps.MRC.Configuration.Properties;
    using Taltezo.Apps.MRC.Configuration.View.EventArgument;
    using Taltezo.Apps.MRC.Configuration.View.Equipment;
    using Taltezo.Apps.MRC.Configuration.View.MonitoringPoint;
    using Taltezo.Apps.MRC.Configuration.View.Screen;
    using Taltezo.CommonNG.Utils;
    using Taltezo.CommonNG.VesselModels.Enums;
    using Taltezo.Infrastructure.Geometry;
    using Taltezo.UI.Core.AppInfo;
    using Taltezo.UI.WinForms.Controls;
    using Taltezo.UI.WinForms.Drawing.Vessel;
    using Taltezo.UI.WinForms.Forms;
    using SolteTor.Ui.Drawing;

    /// <summary>
    /// User control that serves as item list, environment state and vessel specification for its
    /// own two Vessel2DEditor canvases, so both canvases always draw the same item set.
    /// </summary>
    public class VesselEditorView : BaseConfigurationView, IVesselEditorView, IItemList<IConfigurationScreenObject>, IEnvironmentState<IConfigurationScreenObject>
    {
        /// <summary>
        /// Width ratio passed to ResizeView together with the smaller of the two canvas sizes
        /// whenever either canvas is resized.
        /// </summary>
        private const float ClientSizeRatioWidth = .85f;
        private const float ClientSizeRatioHeight = .75f;
        /// <summary>
        /// Screen objects keyed by their Id; adds with an Id already present are ignored. This view
        /// owns the entries and disposes them on Clear, on delete and when the control is disposed.
        /// </summary>
        protected readonly Dictionary<int, IConfigurationScreenObject> _items;
        /// <summary>
        /// Upper bound checked as Count &lt; _maxItems before an add is started; the constructor
        /// sets it to int.MaxValue, so there is no limit until MaxItems is set.
        /// </summary>
        protected int _maxItems;
        /// <summary>
        /// Holds the temporary object of the add in progress, exposed through
        /// ConfigurationItemAddition; each ActivateAdd call replaces it.
        /// </summary>
        protected AddConfigurationItemStatus<IConfigurationScreenObject> AddStatus;
        private ConfigurationEditorItemAction _currentAction = ConfigurationEditorItemAction.None;
        /// <summary>
        /// Used in the limit and delete-confirmation messages and, through the setter, in the
        /// delete button tooltip.
        /// </summary>
        private string _vesselPointDisplayName;
        private IContainer components;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStrip _toolStripVesselConfiguration;
        private ToolStripButton _deleteBtn;
        private StxSplitContainer splitContainer1;
        protected Vessel2DEditor _vesselSideView;
        protected Vessel2DEditor _vesselTopView;

        #region Constructors and destructors

        /// <summary>
        /// InitializeComponent must run first because it creates both canvases. Each canvas is then
        /// pointed at this view and given its projection, and InDesignMode is set to true,
        /// overriding the false value set by the designer code.
        /// </summary>
        public VesselEditorView()
        {
            this.InitializeComponent();
            this._vesselSideView.ItemList = this;
            this._vesselSideView.EnvironmentState = this;
            this._vesselSideView.VesselSpecification = this;
            this._vesselSideView.VesselProjection = new VesselSideProjection();
            this._vesselSideView.InDesignMode = true;

            this._vesselTopView.ItemList = this;
            this._vesselTopView.EnvironmentState = this;
            this._vesselTopView.VesselSpecification = this;
            this._vesselTopView.VesselProjection = new VesselTopProjection();
            this._vesselTopView.InDesignMode = true;

            // Top-view "changing" events repaint the side view while the user drags, and "changed"
            // events are only forwarded. Location changing is wired twice here, so the side view
            // is refreshed once directly and once more inside OnScreenObjectLocationChangingTop.
            this._vesselTopView.ItemSelected += this.OnScreenObjectSelectedTop;
            this._vesselTopView.ItemDeselected += this.OnScreenObjectDeselectedTop;
            this._vesselTopView.ItemLocationChanging += this.RefreshSideView;
            this._vesselTopView.ItemLocationChanging += this.OnScreenObjectLocationChangingTop;
            this._vesselTopView.ItemLocationChanged += this.OnScreenObjectLocationChanged;
            this._vesselTopView.ItemSizeChanging += this.RefreshSideView;
            this._vesselTopView.ItemSizeChanged += this.OnScreenObjectSizeChanged;
            this._vesselTopView.ItemDirectionChanging += this.RefreshSideView;
            this._vesselTopView.ItemDirectionChanged += this.OnScreenObjectDirectionChanged;
            this._vesselTopView.CursorPositionChanged += this.OnCursorPositionChangedTop;
            this._vesselTopView.Resized += this.OnViewResized;
            this._vesselTopView.AddedNewItem += this.OnAddNewScreenObject;
            this._vesselTopView.AbortCurrentAction += this.OnAbortAction;

            // Mirror of the top-view wiring. Location changing from the side view also goes
            // through OnScreenObjectLocationChangingTop, so both the side view and the top view
            // are refreshed during a side-view drag.
            this._vesselSideView.ItemSelected += this.OnScreenObjectSelectedSide;
            this._vesselSideView.ItemDeselected += this.OnScreenObjectDeselectedSide;
            this._vesselSideView.ItemLocationChanging += this.OnScreenObjectLocationChangingTop;
            this._vesselSideView.ItemLocationChanging += this.RefreshTopView;
            this._vesselSideView.ItemLocationChanged += this.OnScreenObjectLocationChanged;
            this._vesselSideView.ItemSizeChanging += this.RefreshTopView;
            this._vesselSideView.ItemSizeChanged += this.OnScreenObjectSizeChanged;
            this._vesselSideView.ItemDirectionChanging += this.RefreshTopView;
            this._vesselSideView.ItemDirectionChanged += this.OnScreenObjectDirectionChanged;
            this._vesselSideView.CursorPositionChanged += this.OnCursorPositionChangedSide;
            this._vesselSideView.Resized += this.OnViewResized;
            this._vesselSideView.AddedNewItem += this.OnAddNewScreenObject;
            this._vesselSideView.AbortCurrentAction += this.OnAbortAction;

            this._items = new Dictionary<int, IConfigurationScreenObject>();
            this._maxItems = int.MaxValue;

            this._deleteBtn.Image = StxImages.GetImage(Resources.delete_passive);
            // StxColours.SystemColoursChanged is a static event, so it keeps a reference to this
            // view until the Disposed handler removes the subscription.
            this.Disposed += this.OnVesselConfigurationEditorViewDisposed;

            StxColours.SystemColoursChanged += this.OnSystemColoursChanged;
        }

        /// <summary>
        /// Removes the static colour subscription and disposes every registered screen object; the
        /// dictionary itself is left as it is.
        /// </summary>
        private void OnVesselConfigurationEditorViewDisposed(object sender, EventArgs e)
        {
            StxColours.SystemColoursChanged -= this.OnSystemColoursChanged;
            foreach (IConfigurationScreenObject item in this._items.Values)
            {
                item.Dispose();
            }
        }

        #endregion

        public override string Title
        {
            get
            {
                return "Vessel configuration";
            }
        }

        /// <summary>
        /// Checked when a location change completes to decide whether the HMS-specific reference
        /// point handling runs.
        /// </summary>
        public TaltezoProduct Product { get; set; }

        /// <summary>
        /// Reloads the passive delete icon for the new colours and rebuilds both canvases' caches
        /// so they redraw with the current palette.
        /// </summary>
        protected virtual void OnSystemColoursChanged(object sender, EventArgs e)
        {
            this._deleteBtn.Image = StxImages.GetImage(Resources.delete_passive);
            this.UpdateCache();
        }

        /// <summary>
        /// Re-raises the canvas event with this view as sender. The delegate is copied to a local
        /// first so that an unsubscribe between the null check and the call cannot leave it null.
        /// </summary>
        private void OnScreenObjectDirectionChanged(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            var handler = this.ScreenObjectDirectionChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnScreenObjectSizeChanged(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            var handler = this.ScreenObjectSizeChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Used for location changes from both canvases: it notifies subscribers first and then
        /// redraws the side view synchronously.
        /// </summary>
        private void OnScreenObjectLocationChangingTop(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            var handler = this.ScreenObjectLocationChanging;
            if (handler != null)
            {
                handler(this, e);
            }

            this.RefreshSideView(sender, e);
        }

        /// <summary>
        /// HMS handling runs before ScreenObjectLocationChanged is raised, so subscribers see the
        /// reference item after it has already been moved.
        /// </summary>
        private void OnScreenObjectLocationChanged(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            if (TaltezoProductUtils.IsHMS(Product))
            {
                DoHmsSpecificHandling(e);
            }

            var handler = this.ScreenObjectLocationChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Runs when the moved item is not equipment, or is equipment of type
        /// NavigationReferencePoint. It takes the first item of the first secondary layer named
        /// "MonitoringPointLayer" and returns quietly if that layer or item is missing.
        /// </summary>
        private void DoHmsSpecificHandling(ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            if (!(e.Item is IEquipmentScreenObject changedItem && changedItem.EquipmentType != EquipmentType.NavigationReferencePoint))
            {
                var monitoringPointLayer = SecondaryLayers.FirstOrDefault(l => l.Name == "MonitoringPointLayer");
                var npointNavigationReference = monitoringPointLayer?.Items.FirstOrDefault();

                if (npointNavigationReference == null) return;
                // The converter is assigned before PerformMove so the move can turn pixels into
                // meters.
                npointNavigationReference.ConvertPixelsToMeters = this.ConvertItemPixelsToMetersForwarder;
                // Per-axis offset from the reference item to the moved item. For example, moved
                // item at (10, 2, 0) and reference item at (4, 2, 1) gives a drag of (6, 0, -1).
                var drag = new PointF3D(e.Item.Location.X - npointNavigationReference.Location.X, e.Item.Location.Y - npointNavigationReference.Location.Y, e.Item.Location.Z - npointNavigationReference.Location.Z);
                npointNavigationReference.PerformMove(drag);
            }
        }

        private void OnAbortAction(object sender, AbortActionEventArgs e)
        {
            this.AbortAction(e.AbortedAction);
        }

        /// <summary>
        /// The item is looked up by Id with the indexer, which throws KeyNotFoundException if the
        /// Id is not registered. Subscribers get only the Id, and the side view is invalidated so
        /// it repaints the new selection state.
        /// </summary>
        private void OnScreenObjectDeselectedTop(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            this._items[e.Item.Id].Selected = false;
            var handler = this.ScreenObjectDeselected;
            if (handler != null)
            {
                handler(this, new ItemIdEventArgs(e.Item.Id));
            }

            this._vesselSideView.Invalidate();
        }

        /// <summary>
        /// Same as the top-view version, but invalidates the top view instead.
        /// </summary>
        private void OnScreenObjectDeselectedSide(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            this._items[e.Item.Id].Selected = false;
            var handler = this.ScreenObjectDeselected;
            if (handler != null)
            {
                handler(this, new ItemIdEventArgs(e.Item.Id));
            }

            this._vesselTopView.Invalidate();
        }

        /// <summary>
        /// Marks the registered item selected, reports its Id, and invalidates the side view so
        /// both projections show the selection.
        /// </summary>
        private void OnScreenObjectSelectedTop(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            this._items[e.Item.Id].Selected = true;
            var handler = this.ScreenObjectSelected;
            if (handler != null)
            {
                handler(this, new ItemIdEventArgs(e.Item.Id));
            }

            this._vesselSideView.Invalidate();
        }

        /// <summary>
        /// Same as the top-view version, but invalidates the top view.
        /// </summary>
        private void OnScreenObjectSelectedSide(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            this._items[e.Item.Id].Selected = true;
            var handler = this.ScreenObjectSelected;
            if (handler != null)
            {
                handler(this, new ItemIdEventArgs(e.Item.Id));
            }

            this._vesselTopView.Invalidate();
        }

        /// <summary>
        /// Disposes the designer component container only on an explicit dispose, then lets the
        /// base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Reports the position through the base handler, then copies it into the side view's
        /// VesselCoords only while that view shows coordinates. CurrentAction turns this on only
        /// for None and Move.
        /// </summary>
        private void OnCursorPositionChangedTop(object sender, CursorPositionEventArgs e)
        {
            this.OnCursorPositionChanged(e);
            if (this._vesselSideView.ShowVesselCoords)
            {
                this._vesselSideView.VesselCoords = e.CursorPosition;
                this._vesselSideView.Invalidate();
            }
        }

        /// <summary>
        /// Same as the top-view version, with the position copied into the top view.
        /// </summary>
        private void OnCursorPositionChangedSide(object sender, CursorPositionEventArgs e)
        {
            this.OnCursorPositionChanged(e);
            if (this._vesselTopView.ShowVesselCoords)
            {
                this._vesselTopView.VesselCoords = e.CursorPosition;
                this._vesselTopView.Invalidate();
            }
        }

        /// <summary>
        /// Uses the smaller width and the smaller height of the two canvases so one size fits both.
        /// For example, side 708x261 and top 700x263 give a maximum of 700x261.
        /// </summary>
        private void OnViewResized(object sender, EventArgs e)
        {
            var height = Math.Min(this._vesselSideView.Height, this._vesselTopView.Height);
            var width = Math.Min(this._vesselSideView.Width, this._vesselTopView.Width);
            var maxBounds = new Size(width, height);
            this.ResizeView(maxBounds, ClientSizeRatioWidth, ClientSizeRatioHeight);
        }

        /// <summary>
        /// Ends the add interaction: setting the action back to None turns coordinate display on
        /// again, and the cursor lines, labels and cursor are reset. A permanent copy of the
        /// temporary view object is then wrapped in a new screen object, registered and announced.
        /// View objects of any other type get only the reset.
        /// </summary>
        protected virtual void OnAddNewScreenObject(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            this.CurrentAction = ConfigurationEditorItemAction.None;
            this._vesselTopView.ShowCursorLines = false;
            this._vesselSideView.ShowCursorLines = false;
            this._vesselTopView.CursorLinesLabel = string.Empty;
            this._vesselSideView.CursorLinesLabel = string.Empty;
            this.Cursor = Cursors.Default;

            if (e.Item.ViewObject is IEquipmentViewObject equipment)
            {
                // The factory is called with false and DesignMode is then set to true on the
                // result, so the new object is always in design mode.
                var screenObject = EquipmentScreenObjectFactory.CreateEquipment(EquipmentViewObjectFactory.Instance.ConvertTemporaryToPermanent(equipment), false);
                screenObject.ConvertMetersToPixels = this.ConvertItemMetersToPixelsForwarder;
                screenObject.ConvertPixelsToMeters = this.ConvertItemPixelsToMetersForwarder;
                screenObject.DesignMode = true;
                this.AddEquipmentToEquipmentList(screenObject);
                this.OnScreenObjectAdded(screenObject);
            }
            else if (e.Item.ViewObject is IMonitoringPointViewObject monitoringPoint)
            {
                var screenObject = MonitoringPointScreenObjectFactory.CreateMonitoringPoint(MonitoringPointViewObjectFactory.Instance.ConvertTemporaryToPermanent(monitoringPoint), designMode: true);
                screenObject.ConvertMetersToPixels = this.ConvertItemMetersToPixelsForwarder;
                screenObject.ConvertPixelsToMeters = this.ConvertItemPixelsToMetersForwarder;
                screenObject.DesignMode = true;
                this.AddEquipmentToEquipmentList(screenObject);
                this.OnScreenObjectAdded(screenObject);
            }
        }

        /// <summary>
        /// Raises ScreenObjectAdded with this view as sender and the newly registered screen object
        /// as payload.
        /// </summary>
        protected void OnScreenObjectAdded(IConfigurationScreenObject screenEquipment)
        {
            var handler = ScreenObjectAdded;
            if (handler != null)
            {
                handler(this, new ConfigurationItemEventArgs<IConfigurationScreenObject>(screenEquipment));
            }
        }

        /// <summary>
        /// Control.Refresh repaints at once instead of waiting for the next paint cycle, so the
        /// other projection follows a drag live.
        /// </summary>
        private void RefreshSideView(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            this._vesselSideView.Refresh();
        }

        private void RefreshTopView(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            this._vesselTopView.Refresh();
        }

        /// <summary>
        /// Starts an equipment add if the limit allows: takes focus so Escape reaches
        /// ProcessDialogKey, shows crosshair lines with per-view hints, and builds a temporary
        /// equipment object at PointF3D.Default.
        /// </summary>
        public void ActivateAddEquipment(EquipmentType equipmentType)
        {
            if (this._items.Count < this._maxItems)
            {
                this.Focus();
                this.Cursor = Cursors.Cross;
                this._vesselSideView.ShowCursorLines = true;
                this._vesselTopView.ShowCursorLines = true;
                this._vesselSideView.CursorLinesLabel = "Left click to define X- and Z-coordinate";
                this._vesselTopView.CursorLinesLabel = "Left click to define X- and Y-coordinate";
                var screenObject = EquipmentScreenObjectFactory.CreateEquipment(EquipmentViewObjectFactory.Instance.CreateTemporaryEquipment(equipmentType, PointF3D.Default), false);
                screenObject.ConvertMetersToPixels = this.ConvertItemMetersToPixelsForwarder;
                screenObject.ConvertPixelsToMeters = this.ConvertItemPixelsToMetersForwarder;
                screenObject.DesignMode = true;

                // AddStatus is assigned before CurrentAction changes, so the add state already
                // exists when the action switches to AddNewItem and vessel coordinates are hidden.
                this.AddStatus = new AddConfigurationItemStatus<IConfigurationScreenObject>(screenObject);
                this.CurrentAction = ConfigurationEditorItemAction.AddNewItem;
            }
            else
            {
                // With the default int.MaxValue limit this branch is reached only after MaxItems
                // has been lowered.
                StxMessageBox.Show(string.Format("No more than {0} {1} items can be added", this._maxItems, this._vesselPointDisplayName), "Limit reached", MessageButtons.Ok, MessageIcons.Warning);
            }
        }

        /// <summary>
        /// Like ActivateAddEquipment, but the temporary monitoring point is created without a
        /// location, and its add status reports stage changes so the hint labels can follow the
        /// two-click entry.
        /// </summary>
        public void ActivateAddMonitoringPoint(MonitoringPointType type)
        {
            if (this._items.Count < this._maxItems)
            {
                this.Focus();
                this.Cursor = Cursors.Cross;
                this._vesselSideView.ShowCursorLines = true;
                this._vesselTopView.ShowCursorLines = true;
                this._vesselSideView.CursorLinesLabel = "Left click to define X- and Z-coordinate";
                this._vesselTopView.CursorLinesLabel = "Left click to define X- and Y-coordinate";
                IMonitoringPointViewObject interfaceEquipmentView = MonitoringPointViewObjectFactory.Instance.CreateTemporaryMonitoringPoint(type);
                var screenEquipment = MonitoringPointScreenObjectFactory.CreateMonitoringPoint(interfaceEquipmentView, designMode: true);

                screenEquipment.ConvertMetersToPixels = this.ConvertItemMetersToPixelsForwarder;
                screenEquipment.ConvertPixelsToMeters = this.ConvertItemPixelsToMetersForwarder;
                screenEquipment.DesignMode = true;

                this.AddStatus = new AddConfigurationItemStatus<IConfigurationScreenObject>(screenEquipment);
                this.AddStatus.StageChanged += this.OnAddMonitoringPointStageChanged;
                this.CurrentAction = ConfigurationEditorItemAction.AddNewItem;
            }
            else
            {
                StxMessageBox.Show(string.Format("No more than {0} monitoring points can be added", this._maxItems), "Limit reached", MessageButtons.Ok, MessageIcons.Warning);
            }
        }

        /// <summary>
        /// A NaN Y in the stored location means Y has not been picked yet, so the labels ask for a
        /// top-view click. Once Y is stored they ask for Z on the side view.
        /// </summary>
        private void OnAddMonitoringPointStageChanged(object sender, EventArgs e)
        {
            if (!float.IsNaN(this.AddStatus.StoredLocation.Y))
            {
                this._vesselSideView.CursorLinesLabel = "Left click to define Z-coordinate (right click to abort)";
                this._vesselTopView.CursorLinesLabel = "Left click side view to define Z-coordinate (right click to abort)";
            }
            else
            {
                this._vesselSideView.CursorLinesLabel = "Left click top view to define Y-coordinate (right click to abort)";
                this._vesselTopView.CursorLinesLabel = "Left click to define Y-coordinate (right click to abort)";
            }
        }

        /// <summary>
        /// After the base layer handling, both canvases rebuild their caches so the layer change is
        /// drawn.
        /// </summary>
        protected override void OnLayerItemAdded(object sender, ConfigurationLayerEventArgs<IConfigurationScreenObject> e)
        {
            base.OnLayerItemAdded(sender, e);
            this.UpdateCache();
        }

        protected override void OnLayerItemChanged(object sender, ConfigurationLayerEventArgs<IConfigurationScreenObject> e)
        {
            base.OnLayerItemChanged(sender, e);
            this.UpdateCache();
        }

        protected override void OnLayerItemDeleted(object sender, ConfigurationLayerEventArgs<IConfigurationScreenObject> e)
        {
            base.OnLayerItemDeleted(sender, e);
            this.UpdateCache();
        }

        /// <summary>
        /// Escape is consumed (returns true) only while an action other than None is running; that
        /// action is then aborted. In every other case the key goes to the base processing.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                if (this.CurrentAction != ConfigurationEditorItemAction.None)
                {
                    this.AbortAction(this.CurrentAction);
                    return true;
                }

                return base.ProcessDialogKey(keyData);
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Swaps the delete icon to its active image while the pointer is over the button.
        /// </summary>
        private void _deleteEquip_MouseEnter(object sender, EventArgs e)
        {
            this._deleteBtn.Image = StxImages.GetImage(Resources.delete_active);
        }

        private void _deleteEquip_MouseLeave(object sender, EventArgs e)
        {
            this._deleteBtn.Image = StxImages.GetImage(Resources.delete_passive);
        }

        /// <summary>
        /// Null buttons and buttons whose Name is already in the strip are ignored. Each new button
        /// is inserted just before the separator. Starting from [separator, delete], adding A gives
        /// [A, separator, delete] and adding B gives [A, B, separator, delete]. The separator is
        /// shown once any button has been added.
        /// </summary>
        public void AddEquipmentAdditionButton(ToolStripButton button)
        {
            if (button != null && !this._toolStripVesselConfiguration.Items.ContainsKey(button.Name))
            {
                var idx = this._toolStripVesselConfiguration.Items.IndexOf(this.toolStripSeparator);
                this._toolStripVesselConfiguration.Items.Insert(idx, button);
                this.toolStripSeparator.Visible = true;
            }
        }

        #region Equipment Screen Handling

        /// <summary>
        /// Dictionary.Values is a live view, so callers see later additions and removals without
        /// querying again.
        /// </summary>
        public ICollection<IConfigurationScreenObject> Items
        {
            get
            {
                return this._items.Values;
            }
        }

        /// <summary>
        /// The single selected item that the delete button acts on; ChangeCurrentEquipment and
        /// OnEquipmentDelete maintain it.
        /// </summary>
        public IConfigurationScreenObject CurrentItem { get; set; }

        /// <summary>
        /// Only the side view's value is compared. On a change both canvases are updated and
        /// repainted at once.
        /// </summary>
        public bool DrawMeasureLines
        {
            get { return this._vesselSideView.DrawMeasureLines; }
            set
            {
                if (this._vesselSideView.DrawMeasureLines != value)
                {
                    this._vesselSideView.DrawMeasureLines = value;
                    this._vesselSideView.Refresh();
                    this._vesselTopView.DrawMeasureLines = value;
                    this._vesselTopView.Refresh();
                }
            }
        }

        /// <summary>
        /// Selection events carry only the item Id and use this view as sender, whichever canvas
        /// started them.
        /// </summary>
        public event EventHandler<ItemIdEventArgs> ScreenObjectSelected;

        public event EventHandler<ItemIdEventArgs> ScreenObjectDeselected;

        public event EventHandler<ConfigurationItemEventArgs<IConfigurationScreenObject>> ScreenObjectLocationChanging;

        public event EventHandler<ConfigurationItemEventArgs<IConfigurationScreenObject>> ScreenObjectLocationChanged;

        public event EventHandler<ConfigurationItemEventArgs<IConfigurationScreenObject>> ScreenObjectSizeChanged;

        public event EventHandler<ConfigurationItemEventArgs<IConfigurationScreenObject>> ScreenObjectDirectionChanged;

        public event EventHandler<ConfigurationItemEventArgs<IConfigurationScreenObject>> ScreenObjectAdded;

        public event EventHandler<ItemIdEventArgs> ScreenObjectDeleted;

        public event EventHandler<ItemScreenAccessEventArgs> NavReferencePointLayoutRecalculate;

        /// <summary>
        /// The setter only acts when the value changes. Vessel coordinates are shown for None and
        /// Move and hidden for every other action, such as adding, sizing or rotating.
        /// </summary>
        public ConfigurationEditorItemAction CurrentAction
        {
            get
            {
                return this._currentAction;
            }

            protected set
            {
                if (this._currentAction != value)
                {
                    this._currentAction = value;
                    switch (this._currentAction)
                    {
                        case ConfigurationEditorItemAction.None:
                        case ConfigurationEditorItemAction.Move:
                            this._vesselSideView.ShowVesselCoords = true;
                            this._vesselTopView.ShowVesselCoords = true;
                            break;
                        default:
                            this._vesselSideView.ShowVesselCoords = false;
                            this._vesselTopView.ShowVesselCoords = false;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A value is accepted only if it is larger than the current item count; otherwise it is
        /// ignored silently. With 3 items, setting 3 changes nothing and setting 4 is stored.
        /// </summary>
        public int MaxItems
        {
            get
            {
                return this._maxItems;
            }
            set
            {
                if (value > this._items.Count)
                {
                    this._maxItems = value;
                }
            }
        }

        public bool ShowToolBar
        {
            get
            {
                return this._toolStripVesselConfiguration.Visible;
            }
            set
            {
                this._toolStripVesselConfiguration.Visible = value;
            }
        }

        public AddConfigurationItemStatus<IConfigurationScreenObject> ConfigurationItemAddition
        {
            get
            {
                return this.AddStatus;
            }
        }

        /// <summary>
        /// Base clearing runs first. The selection is then dropped, every item is disposed and
        /// removed, and the control is invalidated.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            this.CurrentItem = null;
            foreach (var screenEquipment in this._items.Values)
            {
                screenEquipment.Dispose();
            }

            this._items.Clear();

            this.Invalidate();
        }

        /// <summary>
        /// Entry point for screen objects built outside this view; the object must not be null
        /// because its Id is read immediately. Unlike items added interactively, it gets the unit
        /// converters but its DesignMode is not changed.
        /// </summary>
        public void AddEquipmentObject(IConfigurationScreenObject equipment)
        {
            if (this._items.ContainsKey(equipment.Id)) return;

            equipment.ConvertMetersToPixels = this.ConvertItemMetersToPixelsForwarder;
            equipment.ConvertPixelsToMeters = this.ConvertItemPixelsToMetersForwarder;

            this.AddEquipmentToEquipmentList(equipment);
        }

        /// <summary>
        /// Ignores null and duplicate Ids. It builds the item's cache and hooks the item's
        /// selection-handle hover events, which switch the cursor and CurrentAction, before storing
        /// the item and repainting.
        /// </summary>
        private void AddEquipmentToEquipmentList(IConfigurationScreenObject equipment)
        {
            if (equipment == null || this._items.ContainsKey(equipment.Id)) return;

            equipment.UpdateCache();
            equipment.Selection.SelectionHandleEnter += this.OnSelectionHandleEnter;
            equipment.Selection.SelectionHandleLeave += this.OnSelectionHandleLeave;
            this._items.Add(equipment.Id, equipment);
            this.Refresh();
        }

        /// <summary>
        /// Keeps the registered instance and copies the name, location, size and direction of the
        /// supplied object into it; unknown Ids are ignored. The item's cache is rebuilt first,
        /// then both canvases' caches.
        /// </summary>
        public void UpdateEquipmentObject(IConfigurationScreenObject equipment)
        {
            if (!this._items.ContainsKey(equipment.Id)) return;

            IConfigurationScreenObject item = this._items[equipment.Id];
            item.Name = equipment.Name;
            item.Update(equipment.ViewObject.Location, equipment.ViewObject.Size, equipment.Direction, equipment.Name);

            item.UpdateCache();
            this.UpdateCache();
        }

        /// <summary>
        /// The item is removed from the dictionary before it is disposed, so no later draw reaches
        /// a disposed object through the dictionary. Freeing the Id is left to the caller.
        /// </summary>
        public void DeleteEquipmentObject(int id)
        {
            if (!this._items.ContainsKey(id)) return;

            var screenEquipment = this._items[id];
            this._items.Remove(id);
            screenEquipment.Dispose();
            this.Refresh();
        }

        /// <summary>
        /// Returns early if the Id is already current. Otherwise the previous item is deselected.
        /// An Id that is not registered leaves CurrentItem null, so nothing is selected afterwards.
        /// </summary>
        public void ChangeCurrentEquipment(int id)
        {
            if (this.CurrentItem != null && this.CurrentItem.Id == id)
            {
                return;
            }

            IConfigurationScreenObject screenEquipment = null;

            if (this.CurrentItem != null)
            {
                this.CurrentItem.Selected = false;
            }

            if (this._items.ContainsKey(id))
            {
                screenEquipment = this._items[id];
                screenEquipment.Selected = true;
            }

            this.CurrentItem = screenEquipment;
            this.Refresh();
        }

        /// <summary>
        /// The setter also sets the delete button tooltip to "Delete " followed by the value.
        /// </summary>
        public string VesselPointDisplayName
        {
            get
            {
                return this._vesselPointDisplayName;
            }

            set
            {
                this._vesselPointDisplayName = value;
                this._deleteBtn.ToolTipText = "Delete " + value;
            }
        }

        /// <summary>
        /// Leaving any selection handle resets the cursor and sets the action back to None.
        /// </summary>
        protected void OnSelectionHandleLeave(object sender, SelectionBoxEventArgs e)
        {
            this.Cursor = Cursors.Default;
            this.CurrentAction = ConfigurationEditorItemAction.None;
        }

        /// <summary>
        /// Maps the hovered handle to a resize cursor, a crosshair for rotation or a move cursor,
        /// and sets the matching action. Handle kinds not listed here leave the cursor and action
        /// unchanged.
        /// </summary>
        protected void OnSelectionHandleEnter(object sender, SelectionBoxEventArgs e)
        {
            switch (e.Action)
            {
                case SelectionBoxActions.TopLeft:
                    this.Cursor = Cursors.SizeNWSE;
                    this.CurrentAction = ConfigurationEditorItemAction.SizeTopLeft;
                    break;

                case SelectionBoxActions.TopRight:
                    this.Cursor = Cursors.SizeNESW;
                    this.CurrentAction = ConfigurationEditorItemAction.SizeTopRight;
                    break;

                case SelectionBoxActions.BottomLeft:
                    this.Cursor = Cursors.SizeNESW;
                    this.CurrentAction = ConfigurationEditorItemAction.SizeLowerLeft;
                    break;

                case SelectionBoxActions.BottomRight:
                    this.Cursor = Cursors.SizeNWSE;
                    this.CurrentAction = ConfigurationEditorItemAction.SizeLowerRight;
                    break;

                case SelectionBoxActions.Rotate:
                    this.Cursor = Cursors.Cross;
                    this.CurrentAction = ConfigurationEditorItemAction.RotateCenter;
                    break;

                case SelectionBoxActions.Move:
                    this.Cursor = Cursors.SizeAll;
                    this.CurrentAction = ConfigurationEditorItemAction.Move;
                    break;
            }
        }

        /// <summary>
        /// Runs only for a current item that allows deletion, and only after the user confirms. The
        /// Id is read before CurrentItem is cleared. Then the item is removed and disposed, the Id
        /// is returned to the equipment factory (also for monitoring points), subscribers are told,
        /// and the view repaints.
        /// </summary>
        private void OnEquipmentDelete(object sender, EventArgs e)
        {
            if (this.CurrentItem != null && this.CurrentItem.ViewObject.CanDelete)
            {
                if (StxMessageBox.Show("Are you sure you want to delete the selected " + this._vesselPointDisplayName + "?", "Delete " + this._vesselPointDisplayName, MessageButtons.YesNo, MessageIcons.Question) == DialogResult.Yes)
                {
                    int currentItemId = this.CurrentItem.Id;
                    this.CurrentItem = null;
                    this.DeleteEquipmentObject(currentItemId);
                    EquipmentViewObjectFactory.Instance.FreeEquipmentId(currentItemId);
                    this.OnScreenObjectDeleted(currentItemId);
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Raises ScreenObjectDeleted with the Id of the removed item.
        /// </summary>
        protected void OnScreenObjectDeleted(int currentItemId)
        {
            var ev = this.ScreenObjectDeleted;
            if (ev != null)
            {
                ev(this, new ItemIdEventArgs(currentItemId));
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the cached drawing of both canvases; layer changes and item updates call it.
        /// </summary>
        public override void UpdateCache()
        {
            this._vesselTopView.RefreshCache();
            this._vesselSideView.RefreshCache();
        }

        /// <summary>
        /// Only an aborted add needs extra cleanup of the crosshair lines and labels. Every abort
        /// then sets the action to None, restores the default cursor and invalidates.
        /// </summary>
        private void AbortAction(ConfigurationEditorItemAction abortedAction)
        {
            switch (abortedAction)
            {
                case ConfigurationEditorItemAction.AddNewItem:
                    this._vesselTopView.ShowCursorLines = false;
                    this._vesselSideView.ShowCursorLines = false;
                    this._vesselTopView.CursorLinesLabel = string.Empty;
                    this._vesselSideView.CursorLinesLabel = string.Empty;
                    break;
            }

            this.CurrentAction = ConfigurationEditorItemAction.None;
            this.Cursor = Cursors.Default;
            this.Invalidate();
        }

        /// <summary>
        /// Builds the toolbar, holding a hidden separator and the delete button, and a horizontal
        /// split container with a fixed splitter that puts the side view above the top view. The
        /// split container is added before the toolbar; because the control added last docks first,
        /// the toolbar takes the top edge and the split fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VesselEditorView));
            this.toolStripSeparator = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this._toolStripVesselConfiguration = new ToolStrip();
            this._deleteBtn = new ToolStripButton();
            this.splitContainer1 = new StxSplitContainer();
            this._vesselSideView = new Vessel2DEditor();
            this._vesselTopView = new Vessel2DEditor();
            this._toolStripVesselConfiguration.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new Size(6, 31);
            this.toolStripSeparator.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 31);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 31);
            // 
            // _toolStripVesselConfiguration
            // 
            this._toolStripVesselConfiguration.Items.AddRange(new ToolStripItem[] {
            this.toolStripSeparator,
            this._deleteBtn});
            this._toolStripVesselConfiguration.Location = new Point(0, 0);
            this._toolStripVesselConfiguration.Name = "_toolStripVesselConfiguration";
            this._toolStripVesselConfiguration.Size = new Size(708, 31);
            this._toolStripVesselConfiguration.TabIndex = 0;
            this._toolStripVesselConfiguration.Text = "toolStrip1";
            // 
            // _deleteBtn
            // 
            this._deleteBtn.AutoSize = false;
            this._deleteBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this._deleteBtn.Image = Resources.delete_passive;
            this._deleteBtn.ImageScaling = ToolStripItemImageScaling.None;
            this._deleteBtn.ImageTransparentColor = Color.Magenta;
            this._deleteBtn.Name = "_deleteBtn";
            this._deleteBtn.Size = new Size(28, 28);
            this._deleteBtn.MouseLeave += new System.EventHandler(this._deleteEquip_MouseLeave);
            this._deleteBtn.MouseEnter += new System.EventHandler(this._deleteEquip_MouseEnter);
            this._deleteBtn.Click += new System.EventHandler(this.OnEquipmentDelete);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 31);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this._vesselSideView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._vesselTopView);
            this.splitContainer1.Size = new Size(708, 524);
            this.splitContainer1.SplitterDistance = 261;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 5;
            // 
            // _vesselSideView
            // 
            this._vesselSideView.BackColor = Color.Transparent;
            this._vesselSideView.Dock = DockStyle.Fill;
            this._vesselSideView.InDesignMode = false;
            this._vesselSideView.Location = new Point(0, 0);
            this._vesselSideView.Name = "_vesselSideView";
            this._vesselSideView.ShowCoordDirection = true;
            this._vesselSideView.ShowCursorLines = false;
            this._vesselSideView.ShowVesselCoords = false;
            this._vesselSideView.Size = new Size(708, 261);
            this._vesselSideView.TabIndex = 6;
            // 
            // _vesselTopView
            // 
            this._vesselTopView.BackColor = Color.Transparent;
            this._vesselTopView.Dock = DockStyle.Fill;
            this._vesselTopView.InDesignMode = false;
            this._vesselTopView.Location = new Point(0, 0);
            this._vesselTopView.Name = "_vesselTopView";
            this._vesselTopView.ShowCoordDirection = true;
            this._vesselTopView.ShowCursorLines = false;
            this._vesselTopView.ShowVesselCoords = false;
            this._vesselTopView.Size = new Size(708, 261);
            this._vesselTopView.TabIndex = 6;
            // 
            // VesselConfigurationEditorView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this._toolStripVesselConfiguration);
            this.Name = "VesselConfigurationEditorView";
            this.Size = new Size(708, 555);
            this._toolStripVesselConfiguration.ResumeLayout(false);
            this._toolStripVesselConfiguration.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
