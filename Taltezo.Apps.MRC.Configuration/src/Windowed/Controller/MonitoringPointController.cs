/*
 * Lets the user place, move and delete monitoring points on a vessel drawing, shown next to the
 * vessel's sensors, equipment and CG for context. PrepareForView loads the geometry from storage
 * containers into the model, and PopulateView draws it in layers. View events pass edits to the
 * model after converting between the user and vessel reference point systems, and accepted changes
 * raise OnConfigurationModified and DataChanged. CG, sensor, monitoring point and equipment
 * positions are loaded through MRUTranslator, and monitoring points are saved through it. That
 * translator is rebuilt from the IMU location whenever PrepareForView or PrepareForSave loads the
 * IMU.
 */
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.View.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.View.Screen;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller {
  public class MonitoringPointController : BaseVesselController<IMonitoringPointModel, IMonitoringPointView>, ISubController {
    public MonitoringPointController(IMonitoringPointView view, IMonitoringPointModel model, IVesselGeometryModel vesselGeometryModel)
      : base(view, model, vesselGeometryModel) {
      VesselGeometry = vesselGeometryModel;
      View.MonitoringPointChanged += OnMonitoringPointChanged;
      View.MonitoringPointAdded += OnMonitoringPointAdded;
      View.MonitoringPointDeleted += OnMonitoringPointDeleted;
      View.MonitoringPointValidating += OnMonitoringPointValidating;

      Identifier = "MonitoringPoints.Geometry";
    }

    public override ISubView PrepareForView(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, IDictionary<string, ConfigurationPanelSpecification> panels) {
      // With no storage or externals the view is returned as it stands, without clearing the model
      // or the view.
      if (storageContainer == null || externals == null) {
        return View;
      }

      // Model and view are cleared before the checks below, so any later early return leaves them
      // empty rather than holding stale points.
      DataModel.Clear();
      View.Clear();
      View.InitializeView(panels);

      // Check for presence of externals before continuing
      if (!externals.ContainsKey(VesselGeometryKey)) {
        // A missing external sets ErrorStatusMessage but still returns the view, unlike the load
        // failures further down, which return null.
        ErrorStatusMessage = "MP geometry: Bad configuration - Vessel geometry not available.";
        return View;
      }
      if (!externals.ContainsKey(SensorGeometryKey)) {
        ErrorStatusMessage = "MP geometry: Bad configuration - Sensors geometry not available.";
        return View;
      }
      if (!externals.ContainsKey(MruGeometryKey)) {
        ErrorStatusMessage = "MP geometry: Bad configuration - IMU geometry not available.";
        return View;
      }

      // We have to load in the data in the correct order..
      var sensorContainer = externals[SensorGeometryKey];
      var vesselContainer = externals[VesselGeometryKey];
      var mruContainer = externals[MruGeometryKey];
      DataModel.LoadVesselGeometry(vesselContainer, RemoteUnit);
      // The IMU must load before the translator can be built from its location, and every load
      // after this point is passed that translator.
      if (!DataModel.LoadMru(mruContainer, null)) {
        ErrorStatusMessage = "MP geometry: Failed to load IMU geometry";
        return null;
      }
      MRUTranslator = new ReferencePointTranslator(DataModel.MRUModel.Location);
      DataModel.LoadCG(vesselContainer, MRUTranslator);
      // All three loads run even if an earlier one fails, and their results are checked together.
      var sensorsLoaded = DataModel.LoadSensors(sensorContainer, string.Empty, MRUTranslator);
      var mpLoaded = DataModel.LoadMonitoringPoints(storageContainer, MRUTranslator);
      var moLoaded = DataModel.LoadEquipment(vesselContainer, MRUTranslator);
      if (!sensorsLoaded || !mpLoaded || !moLoaded) {
        ErrorStatusMessage = "Monitoring points: Loading parameters failed.";
        return null;
      }

      View.MaxMonitoringPoints = DataModel.MaxMonitoringPoints;
      RepopulateView();
      return View;
    }

    public override void PopulateView() {
      var refpos = ReferencePoint;

      // Drawing happens between HideView and ShowView. Layers are built in the order equipment,
      // sensors, CG (into the equipment layer) and then monitoring points, which go through the
      // view itself. The sensor and equipment layers take their visibility from the view's current
      // show flags.
      View.HideView();
      var shape = DataModel.VesselShape;
      View.UpdateVesselSpecification(DataModel.LOA, DataModel.Beam, DataModel.Height, ref shape);
      View.UpdateReferencePoint(refpos.Location, refpos.Name, refpos.Orientation);
      var sensorLayer = View.CreateSecondaryLayer("SensorLayer");
      sensorLayer.Visible = View.ShowSensors;
      var equipmentLayer = View.CreateSecondaryLayer("EquipmentLayer");
      equipmentLayer.Visible = View.ShowEquipment;
      CreateEquipmentLayer(equipmentLayer);
      CreateSensorLayer(sensorLayer);
      CreateNrpLayer(equipmentLayer);
      CreateMonitoringPointLayer();
      View.ShowView();
    }


    private void CreateSensorLayer(IConfigurationLayer<IConfigurationScreenObject> sensorLayer) {
      foreach (IEquipmentModelObject sensorObject in DataModel.SensorList) {
        // Stored positions are converted into the user's reference point system before drawing, as
        // for every item this controller draws.
        var pos = PointToUserReferencePointSystem(sensorObject.Location);

        var sensor = EquipmentViewObjectFactory.Instance.CreateEquipment(sensorObject.EquipmentType, sensorObject.Id, sensorObject.Name, pos, sensorObject.Size, sensorObject.Direction);
        // Frame-type sensors still get a view object but are not added to the layer.
        if (sensorObject.EquipmentType != EquipmentType.Frame) {
          sensorLayer.AddItem(EquipmentScreenObjectFactory.CreateEquipment(sensor, false));
        }
      }
    }

    private void CreateMonitoringPointLayer() {
      foreach (var mop in DataModel.MonitoringPointList) {
        // Skip deleted MP's
        if (mop is DeletedMonitoringPointModelObject) { continue; }

        var pos = PointToUserReferencePointSystem(mop.Location);
        View.CreateNewMonitoringPoint(((IMonitoringPointModelObject)mop).MonitoringPointType, mop.Id, mop.Name, pos, mop.Size);
      }
    }

    private void CreateNrpLayer(IConfigurationLayer<IConfigurationScreenObject> equipmentLayer) {
      // Skip CG if not present
      if (DataModel.CG == null) { return; }

      var cg = DataModel.CG;
      var pos = PointToUserReferencePointSystem(cg.Location);

      // The CG is drawn as a CenterOfGravity item on the equipment layer, so it hides and shows
      // with the equipment.
      var cgObject = EquipmentViewObjectFactory.Instance.CreateEquipment(EquipmentType.CenterOfGravity, cg.Id, cg.Name, pos, cg.Size, cg.Direction);
      equipmentLayer.AddItem(EquipmentScreenObjectFactory.CreateEquipment(cgObject, false));
    }

    private void CreateEquipmentLayer(IConfigurationLayer<IConfigurationScreenObject> equipmentLayer) {
      foreach (IEquipmentModelObject equipmentObject in DataModel.EquipmentList) {
        var pos = PointToUserReferencePointSystem(equipmentObject.Location);

        var equipment = EquipmentViewObjectFactory.Instance.CreateEquipment(equipmentObject.EquipmentType, equipmentObject.Id, equipmentObject.Name, pos, equipmentObject.Size, equipmentObject.Direction);
        equipmentLayer.AddItem(EquipmentScreenObjectFactory.CreateEquipment(equipment, false));
      }
    }

    /// <summary>
    /// Rebuilt from the IMU location in PrepareForView and PrepareForSave, and null until one of
    /// them has loaded the IMU.
    /// </summary>
    public ReferencePointTranslator MRUTranslator { get; private set; }

    public override bool PrepareForSave(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, Subcontroller.Implementation.SaveReason reason) {
      if (storageContainer == null) { throw new ArgumentNullException("storageContainer"); }
      if (externals == null) { throw new ArgumentNullException("externals"); }

      // The IMU geometry is reloaded from externals rather than reused. This saves monitoring
      // points against its current location, even if that changed after PrepareForView.
      if (!DataModel.LoadMru(externals[MruGeometryKey], null)) {
        ErrorStatusMessage = "Save Vessel Geometry: Failed to reload MRU geometry";
        return false;
      }

      MRUTranslator = new ReferencePointTranslator(DataModel.MRUModel.Location);
      return DataModel.SaveMonitoringPoints(storageContainer, MRUTranslator);
    }

    public override void ShowView() {
      base.ShowView();
      // Set after base.ShowView, so this setting is the one that stays.
      View.ShowEquipmentVisible = false;
    }

    private void OnMonitoringPointValidating(object sender, ItemValidationEventArgs<IMonitoringPointViewObject> e) {
      // The stored point is looked up before any range check. An unknown id cancels the edit and
      // hands back the item unchanged.
      var realmp = DataModel.MonitoringPointById(e.Item.Id);
      var cloned = e.Item.Clone() as IMonitoringPointViewObject;
      if (realmp == null) {
        e.Cancel = true;
        e.ErrorMessage = "Given monitoring point doesn't exist.";
        e.ValidItem = e.Item;
        return;
      }

      // NaN is checked explicitly because Math.Abs(NaN) > 500.0 is false and would otherwise pass.
      // Only the first failing axis is reported. The edit is cancelled and a clone holding the
      // stored position, converted to user coordinates, is offered as the valid item. For example,
      // X = 650 is rejected and the clone's whole location reverts, not just X.
      if (double.IsNaN(e.Item.Location.X) || Math.Abs(e.Item.Location.X) > 500.0) {
        e.Cancel = true;
        e.ErrorMessage = "X coordinate out of range.";
        // If Clone does not yield an IMonitoringPointViewObject, the edit is still cancelled but
        // ValidItem is left unset.
        if (cloned == null) { return; }
        cloned.Location = PointToUserReferencePointSystem(realmp.Location);
        e.ValidItem = cloned;
      } else if (double.IsNaN(e.Item.Location.Y) || Math.Abs(e.Item.Location.Y) > 500.0) {
        e.Cancel = true;
        e.ErrorMessage = "Y coordinate out of range.";
        if (cloned == null) { return; }
        cloned.Location = PointToUserReferencePointSystem(realmp.Location);
        e.ValidItem = cloned;
      } else if (double.IsNaN(e.Item.Location.Z) || Math.Abs(e.Item.Location.Z) > 500.0) {
        e.Cancel = true;
        e.ErrorMessage = "Z coordinate out of range.";
        if (cloned == null) { return; }
        cloned.Location = PointToUserReferencePointSystem(realmp.Location);
        e.ValidItem = cloned;
      }
    }

    private void OnMonitoringPointDeleted(object sender, ItemIdEventArgs e) {
      // The id is freed in the factory and the change is raised only when the model actually
      // removed the point, so an unknown or repeated id does nothing.
      var deleted = DataModel.DeleteMonitoringPoint(e.Id);
      if (!deleted) {
        return;
      }
      MonitoringPointViewObjectFactory.Instance.FreeMonitoringPointId(e.Id);
      OnConfigurationModified(EventArgs.Empty);
    }

    private void OnMonitoringPointChanged(object sender, ConfigurationItemEventArgs<IMonitoringPointViewObject> e) {
      // View coordinates are converted back to the vessel reference point system before the model
      // stores them, and nothing is raised when the model rejects the update.
      var position = PointToVesselReferencePointSystem(e.Item.Location);
      if (DataModel.UpdateMonitoringPoint(e.Item.Id, position, e.Item.Name)) {
        OnConfigurationModified(EventArgs.Empty);
      }
    }

    private void OnMonitoringPointAdded(object sender, ConfigurationItemEventArgs<IMonitoringPointViewObject> e) {
      var position = PointToVesselReferencePointSystem(e.Item.Location);
      // Uses the same conversion as a change, and the new point is reported only if the model
      // accepted it.
      if (DataModel.AddNewMonitoringPoint(e.Item.Id, position, e.Item.Name)) {
        OnConfigurationModified(EventArgs.Empty);
      }
    }

    protected override void OnEquipmentChanged(object sender, VerifiableConfigurationItemEventArgs<Taltezo.UI.WinForms.Drawing.Vessel.IConfigurationViewObject> e) {
      var position = PointToVesselReferencePointSystem(e.Item.Location);

      // An empty name cancels the edit by clearing VerifiedItem, before any model change.
      if (String.IsNullOrEmpty(e.Item.Name)) {
        e.VerifiedItem = null;               // Cancel sequence..
        return;
      }

      var item = e.Item as IMonitoringPointViewObject;
      // Equipment items that are not monitoring points leave the model untouched and raise
      // nothing.
      if (item == null) { return; }

      if (DataModel.UpdateMonitoringPoint(e.Item.Id, position, e.Item.Name)) {
        View.UpdateMonitoringPoint(e.Item.Id, e.Item.Name, e.Item.Location, e.Item.Size);
      }
      // Raised for every named monitoring point that gets here, even when UpdateMonitoringPoint
      // returned false and the view was not updated.
      OnConfigurationModified(EventArgs.Empty);
    }

    protected override void PopulateViewWithMonitoringPoints() {
      // Each non-deleted point is added as a screen object to this layer and also created in the
      // view. Every one is drawn as MonitoringPointType.MonitoringPoint, unlike
      // CreateMonitoringPointLayer, which uses each point's stored type.
      var layer = RetrieveOrCreateLayer(MonitoringPointLayerName);
      layer.Visible = true;

      foreach (var monitoringPointObject in DataModel.MonitoringPointList) {
        // Skip deleted MP's
        if (monitoringPointObject is DeletedMonitoringPointModelObject) { continue; }

        var pos = PointToUserReferencePointSystem(monitoringPointObject.Location);

        IMonitoringPointViewObject monitoringPoint = MonitoringPointViewObjectFactory.Instance.CreateMonitoringPoint(MonitoringPointType.MonitoringPoint, monitoringPointObject.Id, monitoringPointObject.Name, pos, monitoringPointObject.Size);
        layer.AddItem(MonitoringPointScreenObjectFactory.CreateMonitoringPoint(monitoringPoint, false));
        View.CreateNewMonitoringPoint(MonitoringPointType.MonitoringPoint, monitoringPointObject.Id, monitoringPointObject.Name, pos, monitoringPointObject.Size);
      }
    }

    public event EventHandler DataChanged;

    protected override void OnConfigurationModified(EventArgs e) {
      // Base handling runs first, then DataChanged listeners receive the same arguments.
      base.OnConfigurationModified(e);
      if (DataChanged != null) {
        DataChanged(this, e);
      }
    }
  }
}
