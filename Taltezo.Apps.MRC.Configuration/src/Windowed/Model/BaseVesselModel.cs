/*
 * Holds one vessel configuration in memory: the vessel geometry and its shape illustration, the CG
 * and NRP reference points, an MRU, and monitoring points, sensors and equipment kept in
 * dictionaries keyed by each object's Id. Load methods turn storage containers into model objects
 * through their Load call, passing an optional reference point translator, and then file them
 * under their Id. Deleting equipment puts a deleted placeholder under the same key, and the add
 * and update methods let a new object take over such a slot. The vessel illustration is fetched
 * through PrismObjectRequestEvent, whose handlers answer by filling in the request's Data, and the
 * source it yields is kept in a field that VesselShape and VesselShapeSource share.
 */
using Taltezo.Apps.MRC.Configuration.Model;
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface;
using Taltezo.Apps.MRC.Configuration.Utils;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Utility;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;
using Taltezo.Infrastructure.Vessel;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.WinForms.Drawing.Vessel;
using Taltezo.UI.WinForms.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model {
    public abstract class BaseVesselModel : IBaseVesselModel, IVesselEditorModel {
        /// <summary>
        /// The constructor subscribes this class's own handler, so raising this event with the name
        /// "CG" or "NavRef" updates the matching reference point.
        /// </summary>
        public event EventHandler<LocationEventArgs> ReferencePointChangedEvent;
        /// <summary>
        /// Used as a synchronous query: handlers set Data on the event args, and the caller reads
        /// Data back right after raising.
        /// </summary>
        public event EventHandler<PrismObjectEventArgs> PrismObjectRequestEvent;

        /// <summary>
        /// Null until the Vessel getter creates a default object or a setter or LoadVesselGeometry
        /// assigns one; Clear sets it back to null.
        /// </summary>
        private IVesselModelObject _vesselModel;
        /// <summary>
        /// A deleted monitoring point stays in this dictionary as a
        /// DeletedMonitoringPointModelObject under its Id until an add or update replaces it.
        /// </summary>
        protected readonly Dictionary<int, IConfigurationModelObject> _monitoringPointList;
        private readonly IDictionary<int, IConfigurationModelObject> _sensors;
        /// <summary>
        /// DeleteEquipment keeps the key and swaps in a DeletedEquipmentModelObject, so deleted
        /// entries still appear in EquipmentList.
        /// </summary>
        private readonly Dictionary<int, IConfigurationModelObject> _equipment;

        /// <summary>
        /// Set by LoadVesselGeometry through an out argument, by the VesselShape setter and by
        /// VesselShapeSource; it can be null.
        /// </summary>
        protected IExternalSource _externalSource;

        #region IBaseVesselModel
        public TaltezoProduct Product { get; }

        protected BaseVesselModel(TaltezoProduct p) {
            Product = p;
            _monitoringPointList = new Dictionary<int, IConfigurationModelObject>();
            _sensors = new Dictionary<int, IConfigurationModelObject>();
            _equipment = new Dictionary<int, IConfigurationModelObject>();
            ReferencePointChangedEvent += OnReferencePointChangedEvent;
        }

        /// <summary>
        /// Any name other than "CG" or "NavRef" is ignored. The point is created on first use, and
        /// later events only move it.
        /// </summary>
        private void OnReferencePointChangedEvent(object sender, LocationEventArgs e) {
            if (e.Name.Equals("CG")) {
                if (CG == null)
                    CG = new ReferencePointModelObject("CG", e.Name);
                CG.Location = e.Location;
            } else if (e.Name.Equals("NavRef")) {
                if (NRP == null)
                    NRP = new ReferencePointModelObject("NRP", e.Name);
                NRP.Location = e.Location;
            }
        }

        /// <summary>
        /// These dimensions read the backing field and not Vessel, so with no vessel model reads
        /// give 0 and writes are dropped without creating a default model.
        /// </summary>
        public float LOA {
            get { return _vesselModel?.LOA ?? 0; }
            set { if (_vesselModel != null) _vesselModel.LOA = value; }
        }
        public float Beam {
            get { return _vesselModel?.Beam ?? 0; }
            set { if (_vesselModel != null) _vesselModel.Beam = value; }
        }
        public float Height {
            get { return _vesselModel?.Height ?? 0; }
            set { if (_vesselModel != null) _vesselModel.Height = value; }
        }
        public ushort VesselModelChecksum {
            get { return _vesselModel?.VesselModelChecksum ?? 0; }
            set { if (_vesselModel != null) _vesselModel.VesselModelChecksum = value; }
        }

        /// <summary>
        /// Each read builds a new read-only origin at the default point and orientation.
        /// </summary>
        public ReferencePoint ReferencePoint {
            get {
                return new ReadOnlyReferencePoint(PointF3D.Default, "Origin", RefPointOrientation.Default);
            }
        }

        /// <summary>
        /// These lists are live views of the dictionary values, so they include deleted
        /// placeholders and change as the dictionaries change.
        /// </summary>
        public ICollection<IConfigurationModelObject> MonitoringPointList {
            get { return _monitoringPointList.Values; }
        }

        public ICollection<IConfigurationModelObject> SensorList {
            get { return _sensors.Values; }
        }

        public ICollection<IConfigurationModelObject> EquipmentList {
            get { return _equipment.Values; }
        }

        public IVesselModelObject Vessel {
            // Reading Vessel when no model is set creates and stores a default vessel model
            // object. Setting null only makes the next read create a new one.
            get { return _vesselModel ?? (_vesselModel = new Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.DefaultVesselModelObject()); }
            set { _vesselModel = value; }
        }

        public virtual IEquipmentModelObject MRUModel { get; set; }

        public IEquipmentModelObject CG { get; set; }

        public IEquipmentModelObject NRP { get; set; }

        /// <summary>
        /// Replaces any existing CG. The event handler instead names CG after the event, so the two
        /// ways produce different context names.
        /// </summary>
        public bool LoadCG(IStorageContainer storageContainer, IReferencePointTranslator translator) {
            CG = new ReferencePointModelObject("CG", storageContainer.Identifier, EquipmentType.CenterOfGravity);
            return CG.Load(storageContainer, translator);
        }

        public PointF3D SurveyOrigin {
            get { return Vessel?.SurveyOrigin ?? PointF3D.Default; }
            set {
                if (Vessel == null) return;
                Vessel.SurveyOrigin = value;
            }
        }

        public IVesselShapeSpecification VesselShape {
            get { return Vessel.VesselSpecification; }
            // After storing the shape, listeners get a write request for "vessel.svm" that carries
            // the source of an image-based or text-based specification. Any other specification
            // kind turns it into a delete request with no data.
            set {
                Vessel.VesselSpecification = value;
                if (PrismObjectRequestEvent != null) {
                    // The request starts out holding the current source. The branches below
                    // overwrite Data before it is sent.
                    PrismObjectEventArgs request = new PrismObjectEventArgs("vessel.svm", _externalSource) {AccessMode = PrismObjectEventArgs.Access.Write};
                    var imgSpecification = value as ImageBasedVesselShapeSpecification;
                    if (imgSpecification != null)
                        request.Data = imgSpecification.ExternalSource;
                    else if (value is TextBasedVesselShapeSpecification)
                        request.Data = ((TextBasedVesselShapeSpecification)value).ExternalSource;
                    else {
                        request.AccessMode = PrismObjectEventArgs.Access.Delete;
                        request.Data = null;
                    }
                    request.Updated = true;
                    PrismObjectRequestEvent(this, request);
                    // Whatever Data the handlers leave behind becomes the shared source. A delete
                    // request that no handler answers leaves it null.
                    _externalSource = request.Data as IExternalSource; // this could be null
                }
            }
        }

        public IExternalSource VesselShapeSource {
            get { return _externalSource; }
            set { _externalSource = value; }
        }

        /// <summary>
        /// Set by LoadEquipment, counting every child named Equipment plus digits, including those
        /// marked for deletion or with no type. For example, children Equipment1, Equipment2 and
        /// Other give 2.
        /// </summary>
        public int MaxEquipmentCount { get; private set; }

        protected IDictionary<int, IConfigurationModelObject> EquipmentDictionary {
            get { return _equipment; }
        }

        protected IDictionary<int, IConfigurationModelObject> SensorDictionary {
            get { return _sensors; }
        }

        /// <summary>
        /// A failed load makes the result false but loading goes on. Points that load but are not
        /// valid are skipped, and the add result is ignored, so a point whose Id is already live is
        /// dropped.
        /// </summary>
        public virtual bool LoadMonitoringPoints(IStorageContainer container, IReferencePointTranslator translator) {
            bool ret = true;
            foreach (var node in container.ChildContainers) {
                if (node.MarkedForDeletion) continue;
                IMonitoringPointModelObject mp = MonitoringPointModelFactory.Instance.NewMonitoringPoint(node.Identifier);
                if (!mp.Load(node, translator))
                    ret = false;
                else if (mp.IsValid)
                    AddNewMonitoringPoint(mp);
            }
            return ret;
        }

        public virtual bool LoadSensors(IStorageContainer container, string except = null, IReferencePointTranslator translator = null) {
            // except is a list of identifiers separated by spaces or commas and compared without
            // case. For example, "MRU1, Gnss" excludes the nodes "mru1" and "gnss".
            var excludes = string.IsNullOrEmpty(except) ? null : except.ToLower().Split(" ,".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
            foreach (var node in container.ChildContainers) {
                if (excludes != null && excludes.Contains(node.Identifier.ToLower())) continue;
                IEquipmentModelObject sensor = null;
                // FilterSensor is true when the name does not match, so the negation selects
                // identifiers starting with "mru" or "gnss". MRU is tested first, and other
                // identifiers are skipped.
                if (!FilterSensor(node.Identifier, "mru")) {
                    sensor = new MRUModelObject(node.Identifier);
                } else if (!FilterSensor(node.Identifier, "gnss")) {
                    sensor = new GnssAntennaModelObject(node.Identifier) { SupportsSecondaryAntenna = false };
                }
                if (sensor != null) {
                    // One failed sensor stops loading and returns false. Sensors added before it
                    // stay in the list.
                    // The MRU is loaded untranslated; the sensors after it keep the translator.
                    if (!sensor.Load(node, sensor is MRUModelObject ? null : translator)) return false;
                    // Disabled sensors are loaded but not kept. Dictionary.Add throws
                    // ArgumentException if a sensor with the same Id is already present.
                    if (!sensor.IsDisabled)
                        _sensors.Add(sensor.Id, sensor);
                }
            }
            return true;
        }

        public bool LoadSensorStatus(IStorageContainer container)
        {
            bool ret = true;
            List<int> mruSavedEntries = new List<int>();
            foreach (IConfigurationModelObject entry in _sensors.Values)
            {
                var sensor = (IEquipmentModelObject)entry;
            }
            foreach(var key in mruSavedEntries)
            {
                _sensors.Remove(key);
            }
            return ret;
        }

        /// <summary>
        /// Compares prefixes ordinally and ignores case. For example, ("MRU1", "mru") gives false
        /// and ("Gnss2", "mru") gives true.
        /// </summary>
        protected static bool FilterSensor(string candidate, string filter) {
            return !candidate.StartsWith(filter, StringComparison.OrdinalIgnoreCase);
        }

        public bool LoadEquipment(IStorageContainer container, IReferencePointTranslator translator) {
            // A null container counts as a successful, empty load.
            if (container == null)
                return true; // Nothing to load
            bool ret = true;
            
            // Count the number of actual equipments defined in the configuration.
            MaxEquipmentCount = container.ChildContainers.Count(childContainer => Regex.IsMatch(childContainer.Identifier, @"^Equipment\d+$"));
            
            foreach (var node in container.ChildContainers) {
                if (node.MarkedForDeletion) continue;
                // Only identifiers like "Equipment12" pass, because the pattern is anchored at
                // both ends. "Equipment" and "Equipment1a" are skipped.
                if (!Regex.IsMatch(node.Identifier, @"^Equipment\d+$")) continue;
                string str = node.GetString("Type", "Invalid", out bool typeRead);
                // A missing Type entry comes back as "Invalid" with typeRead false, which makes
                // the overall result false.
                ret &= typeRead;
                // An empty type or "<not defined>" marks an unused slot, which is skipped without
                // affecting the result.
                if (string.IsNullOrEmpty(str) || str.Equals("<not defined>", StringComparison.InvariantCultureIgnoreCase)) continue;
                try {
                    // Enum.Parse here is case-sensitive and throws ArgumentException for a name
                    // that is not in EquipmentType. The catch below swallows it and skips the slot
                    // without changing the result.
                    IEquipmentModelObject eqp = EquipmentModelObjectFactory.CreateEquipment((EquipmentType)Enum.Parse(typeof(EquipmentType), str), node.Identifier);
                    if (eqp == null) continue;
                    if (!eqp.Load(node, translator)) {
                        ret = false;
                        continue;
                    }
                    // AddNewEquipment replaces any entry with the same Id, so the last node with a
                    // given Id wins.
                    ret &= AddNewEquipment(eqp);
                } catch (ArgumentException) {
                    // invalid equipment string
                }
            }
            return ret;
        }

        public virtual bool LoadMru(IStorageContainer storageContainer, IReferencePointTranslator translator) {
            // An MRU that already exists is reused and loaded again. Only a missing one is
            // created, with degree angles.
            if (MRUModel == null)
                MRUModel = new MRUModelObject(storageContainer.Identifier, AngleUnit.Degrees, false);
            return MRUModel.Load(storageContainer, translator);
        }

        /// <summary>
        /// Load Vessel geometry from specified container.
        /// If unsuccessful load any available vessel illustration from file or server.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="fromMRU">From external source(mru)</param>
        /// <returns>false if fatal error</returns>
        public bool LoadVesselGeometry(IStorageContainer container, bool fromMRU) {
            // Replaces whatever vessel model was there before loading, so earlier dimensions and
            // shape are discarded.
            Vessel = new VesselModelObject(container.Identifier);
            if (!Vessel.Load(container, fromMRU)) return false; // Something went wrong
            // The source object takes its own SurveyOrigin back through the property setter.
            SurveyOrigin = Vessel.SurveyOrigin; // The property set will not allow CG translation to survey orign later
            if (!Vessel.IsVesselShapeCustomized) return true;
            string errorMessage;
            // The shape counts as binary when its drawing format is "IMAGE". If no illustration
            // can be obtained, the user is warned, the default shape is set and loading still
            // succeeds. Only a failed read from a source that was obtained returns false.
            if (!LoadVesselCustomShape(IsVesselSpecificationBinary(Vessel.VesselSpecification), Vessel.IsVesselShapeLocatedRemote, out _externalSource, out errorMessage)) {
                StxMessageBox.Show(errorMessage, @"Ignoring vessel illustration", MessageButtons.Ok, MessageIcons.Warning);
                Vessel.SetDefaultShape(container, fromMRU);
                return true;
            }
            return Vessel.LoadFromExternalSource(_externalSource);
        }

        /// <summary>
        /// Loads a external source.
        /// It sends a PrismObjectEventArgs with "vessel.svm" to eventlistener and collects an stream object.
        /// If the eventarg contains a ipconnection data, it tries to connect the ftp-server and get the correct
        /// stream.
        /// </summary>
        /// <param name="isBinary"></param>
        /// <param name="isRemote"></param>
        /// <param name="source"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool LoadVesselCustomShape(bool isBinary, bool isRemote, out IExternalSource source, out string errorMessage) {
            source = null;
            errorMessage = String.Empty;
            // With no listeners, this returns false and errorMessage stays empty.
            if (PrismObjectRequestEvent == null)
                return false;
            bool ret = false;
            // First asks listeners whether they already hold a source. If they do, that source is
            // returned at once with success.
            var request = new PrismObjectEventArgs("vessel.svm", String.Empty);
            PrismObjectRequestEvent(this, request);
            source = request.Data as IExternalSource;
            if (source == null) {
                if (isRemote) {
                    // For a remote source, the host, folder, user name and password are each asked
                    // for separately. A reply whose Data is not a string reads as null.
                    var ipConn = new PrismObjectEventArgs("IPConnection", String.Empty);
                    PrismObjectRequestEvent(this, ipConn);
                    string host = ipConn.Data as string;
                    var miscDir = new PrismObjectEventArgs("MiscDirectory", String.Empty);
                    PrismObjectRequestEvent(this, miscDir);
                    string folder = miscDir.Data as string;
                    var u = new PrismObjectEventArgs("Username", String.Empty);
                    PrismObjectRequestEvent(this, u);
                    string user = u.Data as string;
                    var p = new PrismObjectEventArgs("Password", String.Empty);
                    PrismObjectRequestEvent(this, p);
                    string passwd = p.Data as string;
                    if (!String.IsNullOrEmpty(host)) {
                        try {
                            // Only the text before the first colon is kept, so "srv:21" connects
                            // to "srv"; a host without a port is used as it is.
                            string hostName = host.Split(':')[0];
                            // The FTP source is built in active mode and then handed back to
                            // listeners as a write request so they can keep it.
                            source = new FTPSource(hostName, user, passwd, folder, isBinary, passivMode: false);
                            request.Data = source;
                            request.AccessMode = PrismObjectEventArgs.Access.Write;
                            PrismObjectRequestEvent(this, request);
                            ret = true;
                        } catch (VesselSpecificationException ex) {
                            errorMessage = "Unable to load vessel illustration from server:" + Environment.NewLine + ex.Message + Environment.NewLine + "Using default illustration";
                        }
                    } else {
                        // With no host configured there is no fetch, and the caller falls back to
                        // the default illustration.
                        errorMessage = "Configured to load vessel illustration," + Environment.NewLine + "but none is found." + Environment.NewLine +
                                       "Using default illustration";
                    }
                } else {
                    var miscDir = new PrismObjectEventArgs("MiscDirectory", String.Empty);
                    PrismObjectRequestEvent(this, miscDir);
                    string folder = miscDir.Data as string;
                    // With no folder the bare relative name is used. For example, folder "C:\cfg"
                    // gives "C:\cfg\vessel.svm".
                    string illustrationPath = String.IsNullOrEmpty(folder) ? "vessel.svm" : Path.Combine(folder, "vessel.svm");
                    try {
                        source = new FileSource(illustrationPath, isBinary);
                        request.Data = source;
                        request.AccessMode = PrismObjectEventArgs.Access.Write;
                        PrismObjectRequestEvent(this, request);
                        ret = true;
                    } catch (IOException) {
                        errorMessage = "Unable to load vessel illustration from disk:" + Environment.NewLine + "'" + illustrationPath + "' " + Environment.NewLine + "Using default illustration.";
                    }
                }
            } else {
               ret = true;
            }
            return ret;
        }

        public IReferencePointTranslator CreateDefaultTranslator() {
            return new DefaultReferencePointTranslator();
        }

        #endregion

        public IConfigurationModelObject EquipmentById(int id) {
            // Returns null for an unknown id, and it returns deleted placeholders as they are.
            _equipment.TryGetValue(id, out IConfigurationModelObject eqp);
            return eqp;
        }

        /// <summary>
        /// A sensor is added when its Id is free or held by a deleted placeholder. A live sensor
        /// with the same Id makes this return false and leaves the list unchanged.
        /// </summary>
        public bool AddNewSensor(IEquipmentModelObject sensor) {
            var ret = true;
            if (_sensors.ContainsKey(sensor.Id)) {
                // the candidate already is in vesseleditor sensor list
                if (_sensors[sensor.Id] is DeletedEquipmentModelObject) {
                    _sensors.Remove(sensor.Id);
                }
                else
                    ret = false;
            }
            if (ret)
                _sensors.Add(sensor.Id, sensor);
            return ret;
        }

        /// <summary>
        /// Unlike AddNewSensor, this overwrites any entry with the same Id, including a live one,
        /// and it returns true in every case.
        /// </summary>
        public bool AddNewEquipment(IEquipmentModelObject equipment) {
            if (_equipment.ContainsKey(equipment.Id))
                _equipment.Remove(equipment.Id);
            _equipment.Add(equipment.Id, equipment);
            return true;
        }

        /// <summary>
        /// Builds a point whose identifier is "Mp" plus the id. Only a deleted placeholder is
        /// cleared first, so a live point with the same id makes Add throw ArgumentException.
        /// </summary>
        public bool AddNewMonitoringPoint(int id, PointF3D location, string name) {
            IMonitoringPointModelObject newMP = new MrcMonitoringPointModelObject(CreateIdentifier(id)) {Location = location, Name = name};
            if (_monitoringPointList.ContainsKey(id) && _monitoringPointList[id] is DeletedMonitoringPointModelObject) {
                _monitoringPointList.Remove(id);
            }
            _monitoringPointList.Add(id, newMP);
            return true;
        }

        private static string CreateIdentifier(int monitoringPointID) {
            // Formats with ENFormat.FrameworkCulture. For example, 7 gives "Mp7".
            return "Mp" + monitoringPointID.ToString(ENFormat.FrameworkCulture);
        }

        public bool AddNewEquipment(TaltezoProduct product, int id, EquipmentType type, PointF3D location, SizeF3D size, float direction, string name) {
            IEquipmentModelObject eqp;
            // The object is named "Equipment" plus the id, for example "Equipment3". It is filed
            // under its own Id, and a null from the factory means failure.
            eqp = EquipmentModelObjectFactory.CreateEquipment(type, CreateEquipmentName(id));
            if (eqp == null) return false;
            eqp.Location = location;
            eqp.Size = size;
            eqp.Direction = direction;
            eqp.Name = name;
            return AddNewEquipment(eqp);
        }

        /// <summary>
        /// Changes the stored object in place. A deleted placeholder is also updated, because it is
        /// stored as an IEquipmentModelObject.
        /// </summary>
        public bool UpdateEquipment(int id, PointF3D location, SizeF3D size, float direction, string name) {
            if (_equipment.ContainsKey(id)) {
                var eqp = (IEquipmentModelObject)_equipment[id];
                eqp.Location = location;
                eqp.Size = size;
                eqp.Direction = direction;
                eqp.Name = name;
                return true;
            }
            return false;
        }

        public bool UpdateMonitoringPoint(int id, PointF3D location, string name) {
            if (!_monitoringPointList.ContainsKey(id)) return false;
            IMonitoringPointModelObject mp;
            // Updating a deleted point brings it back: the factory builds a fresh point from the
            // placeholder's ContextName, and that point takes the placeholder's slot before the
            // values are applied.
            if (_monitoringPointList[id] is DeletedMonitoringPointModelObject) {
                IConfigurationModelObject backup = _monitoringPointList[id];
                _monitoringPointList.Remove(id);
                mp = MonitoringPointModelFactory.Instance.NewMonitoringPoint(backup.ContextName);
                _monitoringPointList.Add(id, mp);
            } else {
                mp = _monitoringPointList[id] as IMonitoringPointModelObject;
            }
            if (mp == null) return false;
            mp.Name = name;
            mp.Location = location;
            return true;            
        }

        public bool DeleteEquipment(int id) {
            if (_equipment.ContainsKey(id)) {
                // The placeholder wraps the old object under the same key. Deleting the same id
                // twice wraps the placeholder again.
                IEquipmentModelObject deleted = new DeletedEquipmentModelObject(_equipment[id]);
                _equipment.Remove(id);
                _equipment.Add(id, deleted);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the collections, the vessel model and the identification factory are reset. CG,
        /// NRP, MRUModel and the illustration source keep their values.
        /// </summary>
        public virtual void Clear() {
            _monitoringPointList.Clear();
            _sensors.Clear();
            _equipment.Clear();
            _vesselModel = null;
            IdentificationFactory.Instance.Clear();
        }

        /// <summary>
        /// A deleted placeholder with the same Id is replaced. Unlike the id overload, a live
        /// duplicate returns false instead of throwing.
        /// </summary>
        public bool AddNewMonitoringPoint(IMonitoringPointModelObject monitoringPoint) {
            if (_monitoringPointList.ContainsKey(monitoringPoint.Id) && _monitoringPointList[monitoringPoint.Id] is DeletedMonitoringPointModelObject) {
                _monitoringPointList.Remove(monitoringPoint.Id);
            }
            if (_monitoringPointList.ContainsKey(monitoringPoint.Id))
                return false;
            _monitoringPointList.Add(monitoringPoint.Id, monitoringPoint);
            return true;
        }

        

        private static string CreateEquipmentName(int id) {
            return "Equipment" + id.ToString(ENFormat.FrameworkCulture);
        }

        internal static bool IsVesselSpecificationBinary(IVesselShapeSpecification specification) {
            var spec = specification as BasicCustomShapeSpecification;
            // True only for a BasicCustomShapeSpecification whose DrawingFormat is "IMAGE" in any
            // case. Null and other specification kinds give false.
            return spec != null && string.Equals(spec.DrawingFormat, "IMAGE", StringComparison.OrdinalIgnoreCase);
        }

        protected static void UndeleteStorageContainer(IStorageContainer container) {
            MarkStorageContainer(container, false);
        }

        /// <summary>
        /// Recurses through the children first, then sets the flag on the container itself, so the
        /// whole subtree ends up with the same mark.
        /// </summary>
        private static void MarkStorageContainer(IStorageContainer container, bool delete) {
            foreach (IStorageContainer child in container.ChildContainers) {
                MarkStorageContainer(child, delete);
            }
            container.MarkedForDeletion = delete;
        }

    }
}
