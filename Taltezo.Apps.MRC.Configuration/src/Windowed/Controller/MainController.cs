using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using EnterpriseDT.Net.Ftp;
using log4net;
using Taltezo.Apps.MRC.Configuration.Model;
using Taltezo.Apps.MRC.Configuration.Utils;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Utility;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation;
using Taltezo.Apps.MRC.MRCLibrary.Connection;
using Taltezo.Apps.MRC.MRCLibrary.Network;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.i18n;
using Taltezo.Infrastructure.Vessel;
using Taltezo.Sensors.MRUV;
using Taltezo.SwlibWrapper.Configuration;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.Core.Interfaces;
using Taltezo.UI.WinForms.Forms;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller
{
    /// <summary>
    /// Connects to the Sensor Unit, loads its configuration into the screens of the main view, and
    /// previews, applies and reverts the changes made on them.
    /// </summary>
    public class MainController
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const TaltezoProduct Product = TaltezoProduct.MRU;
        private const IMUType MruType = IMUType.MRUV_5;
        private const IMUVariant MruVariant = IMUVariant.Normal;
        private const ushort FtpPort = 21;
        private const string User = "support";
        private static string Password => System.Configuration.ConfigurationManager.OpenExeConfiguration(typeof(MainController).Assembly.Location).AppSettings.Settings["ftp.support.password"].Value;
        private const string BackupFolder = "Backup";
        private const string VesselFile = "vessel.svm";

        /// <summary>
        /// Screen identifier, then its name in the list, the configuration context it edits and the
        /// externals it reads.
        /// </summary>
        private static readonly string[,] Screens =
        {
            { "Vessel.Description", "Vessel description", "Vessel/Description", "" },
            { "Vessel.Geometry", "Vessel geometry", "Vessel/Geometry", "MruGeometry SensorGeometry MonitoringPointsGeometry" },
            { "Sensors.MRU.Description", "MRU description", "Sensors/MRU", "" },
            { "Sensors.MRU.Geometry", "MRU geometry", "Sensors/MRU", "VesselGeometry SensorGeometry MonitoringPointsGeometry" },
            { "Sensors.MRU.HeaveConfig", "Heave filter", "Sensors/MRU", "" },
            { "Sensors.GNSS.Geometry", "GNSS geometry", "Sensors/GNSS/Geometry", "VesselGeometry MruGeometry SensorGeometry MonitoringPointsGeometry" },
            { "MonitoringPoints.Geometry", "Monitoring points", "MonitoringPoints", "VesselGeometry MruGeometry SensorGeometry" },
            { "CommunicationInterface.InputOutput", "Input/output interfaces", "Communication/Interfaces", "MonitoringPointsGeometry" },
            { "CommunicationInterface.AlertHandling", "Alert handling", "Communication/AlertHandling", "" }
        };

        /// <summary>
        /// The context of each external.
        /// </summary>
        private static readonly Dictionary<string, string> ExternalPaths = new Dictionary<string, string>
        {
            { "VesselGeometry", "Vessel/Geometry" },
            { "MruGeometry", "Sensors/MRU" },
            { "SensorGeometry", "Sensors" },
            { "MonitoringPointsGeometry", "MonitoringPoints" }
        };

        private readonly MainView _view;
        private readonly WindowForm _window;
        private readonly Config _config = ConfigWrapper.Instance;
        private readonly Dictionary<string, ISubController> _controllers = new Dictionary<string, ISubController>();
        private readonly Dictionary<string, ConfigurationNode> _nodes = new Dictionary<string, ConfigurationNode>();
        private readonly List<ConfigurationNode> _topNodes = new List<ConfigurationNode>();
        private List<StorageChangeDescriptor> _changes = new List<StorageChangeDescriptor>();
        private IFtpConnection _connection;
        private IMruFileTransfer _fileTransfer;
        private IPAddress _address;
        private IExternalSource _vesselSource;
        private ISubController _activeController;
        private string _loadError;
        private bool _changed;
        private bool _vesselWritten;

        public MainController(MainView view, WindowForm window)
        {
            _view = view;
            _window = window;
            _view.Product = Product;
            _view.MenuPanel = window.AppContext.MenuPanel;
            _view.CreateMenus((IMenuBuilder<Keys>)window.AppContext.MenuPanel);
            _view.DisplayConnectButton = true;
            EnableCommands(false, false);

            _view.ConnectionDataRequest += OnConnectionDataRequest;
            _view.ConnectionChangeRequest += (sender, e) => Connect(e.Address);
            _view.ApplyRequested += (sender, e) => Apply();
            _view.PreviewChangesRequested += (sender, e) => Preview();
            _view.ReloadFromPuRequested += (sender, e) => Revert();
            _view.BuildPreviewChangesRequested += OnBuildPreviewChangesRequested;
            _view.SubViewChangeRequest += OnSubViewChangeRequest;
            _view.FormClosing += OnFormClosing;
        }

        /// <summary>
        /// The unit's address from the program's settings.
        /// </summary>
        public IPAddress DefaultAddress => IPAddress.Parse(System.Configuration.ConfigurationManager.OpenExeConfiguration(typeof(MainController).Assembly.Location).AppSettings.Settings["unit.address"].Value);

        /// <summary>
        /// The screens' controllers by identifier, after a load.
        /// </summary>
        public IDictionary<string, ISubController> SubControllers => _controllers;

        public void Connect(IPAddress address)
        {
            _view.StatusBarMessage = "Connecting to " + address;
            string message;
            var connection = FTPUtilities.ConnectToServer(address.ToString(), User, Password, out message);
            if (connection == null)
            {
                _view.ErrorStatusBarMessage = "Could not connect to " + address + ": " + message;
                return;
            }

            _connection?.Close();
            _connection = connection;
            _fileTransfer = new MruFtpFileTransfer(connection);
            _address = address;
            Load();
        }

        public void Preview()
        {
            if (PrepareChanges(SaveReason.ForPreview))
            {
                string comment;
                _view.DisplayChangesPreview(false, _changes, out comment);
            }
        }

        public void Apply()
        {
            if (!PrepareChanges(SaveReason.ForApply))
                return;

            string comment;
            if (_changes.Count == 0 || !_view.DisplayChangesPreview(true, _changes, out comment))
                return;

            foreach (var node in _topNodes)
                CollectChanges(node.StorageContainer, _config.AddContext(node.StorageContainer.Identifier, _config.RootContext), node.StorageContainer.Identifier, _changes, true);

            var result = ConfigurationBuilder.SaveMruConfiguration(_config, _fileTransfer, MruType, MruVariant, false);
            if (!result.Success)
            {
                _view.ErrorStatusBarMessage = result.AdditionalInformation;
                return;
            }

            string error;
            if (_vesselWritten && !SendVesselDrawing(out error))
            {
                _view.ErrorStatusBarMessage = error;
                return;
            }

            Directory.CreateDirectory(BackupFolder);
            var backupFile = Path.Combine(BackupFolder, "mru_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", ENFormat.FrameworkCulture) + ".cfg");
            using (var stream = File.Create(backupFile))
                ConfigurationBuilder.SaveConfigurationToStream(_config, stream, MruType, MruVariant);

            Log.Info("Applied " + _changes.Count + " changes to " + _address + ", backup " + backupFile + ", comment: " + comment);
            _changed = false;
            _vesselWritten = false;
            EnableCommands(true, false);
            _view.ConfigurationTime = DateTime.Now;
            _view.StatusBarMessage = "Configuration sent to the Sensor Unit and saved to " + backupFile;
        }

        public void Revert()
        {
            if (_changed && !_view.DisplaySimpleAcceptance())
                return;

            Load();
        }

        private void Load()
        {
            _activeController?.HideView();
            _activeController = null;
            _vesselSource = null;
            _vesselWritten = false;
            ShutDownScreens();
            using (var dialog = new InitialLoadDialog { LoadModelDelegate = LoadModel, LoadViewDelegate = LoadViews })
            {
                if (_window.ShowDlg(dialog) != DialogResult.OK)
                {
                    _view.ErrorStatusBarMessage = _loadError;
                    EnableCommands(false, false);
                    return;
                }
            }

            _changed = false;
            EnableCommands(true, false);
            _view.ConfigurationSource = _address.ToString();
            _view.ConfigurationTime = DateTime.Now;
            _view.SelectSubView(Screens[0, 0]);
            _view.StatusBarMessage = "Configuration loaded from " + _address;
        }

        private bool LoadModel()
        {
            var result = ConfigurationBuilder.LoadMruConfiguration(_config, _fileTransfer, false, false, MruType, MruVariant);
            _loadError = result.AdditionalInformation;
            return result.Success;
        }

        private bool LoadViews()
        {
            var factory = new ConfigurationNodeFactory(_config, Product);
            _nodes.Clear();
            _topNodes.Clear();
            BuildStorageTree(factory, _config.RootContext, null, null);
            foreach (var point in _topNodes.Single(n => n.StorageContainer.Identifier == "MonitoringPoints").StorageContainer.ChildContainers)
                point.MarkedForDeletion = point.GetInteger("Enable", 1, out _) == 0;

            var vesselGeometryModel = new VesselGeometryModel(Product);
            var controllers = new ISubController[]
            {
                new VesselDescriptionController(new VesselDescriptionView(Product), new VesselDescriptionModel()),
                WireVessel(new VesselGeometryController(new VesselGeometryView(Product), vesselGeometryModel)),
                new MRUDescriptionController(new MRUDescriptionView(), new MRUDescriptionModel()),
                WireVessel(new MRUGeometryController(new MRUGeometryView(), new MRUGeometryModel(MruType, MruVariant), vesselGeometryModel)),
                new HeaveConfigController(new HeaveConfigView(), new HeaveConfigModel()),
                WireVessel(new GnssGeometryController(new GnssGeometryView(Product), new GnssGeometryModel(Product), vesselGeometryModel)),
                WireVessel(new MonitoringPointController(new MonitoringPointView(Product), new MonitoringPointModel(Product), vesselGeometryModel)),
                new MrcCommunicationController(new MrcCommunicationModel(Product), new CommunicationView(Product)),
                new MruAlertHandlingController(new MruAlertHandlingModel(), new MruAlertHandlingView(Product))
            };

            for (var i = 0; i < controllers.Length; i++)
            {
                var controller = controllers[i];
                controller.RegisterErrorStatusWriter(text => _view.ErrorStatusBarMessage = text);
                controller.DataChanged += OnDataChanged;
                controller.RequestLock += (sender, e) => _view.ReadOnly = e.LockApplication;
                controller.OperatingSystem = CaldeviaOperatingSystem.Windows;
                controller.RemoteUnit = true;
                controller.ValidNetworkInterfaceMapper = true;
                var node = CreateScreenNode(factory, i);
                var subView = controller.PrepareForView(node.StorageContainer, node.Externals.ToDictionary(n => n.Identifier, n => n.StorageContainer), node.Panels.ToDictionary(p => p.Name));
                if (subView == null)
                {
                    controller.ShutDown();
                    continue;
                }

                _controllers.Add(controller.Identifier, controller);
                _nodes[controller.Identifier] = node;
                _view.AddSubView(controller.Identifier, Screens[i, 1], (Control)subView);
            }

            return true;
        }

        private ISubController WireVessel<TModel, TView>(BaseVesselController<TModel, TView> controller)
            where TModel : IBaseVesselModel
            where TView : class, IBaseVesselView
        {
            controller.PrismObjectRequestEvent += OnPrismObjectRequest;
            controller.ConfigurationModified += OnDataChanged;
            return (ISubController)controller;
        }

        private void BuildStorageTree(ConfigurationNodeFactory factory, ConfigContext context, string path, ConfigurationNode parent)
        {
            ConfigContext child;
            for (var i = 0; (child = _config.GetContextByIndex(i, context)) != null; i++)
            {
                var childPath = path == null ? child.Name : path + "/" + child.Name;
                var node = factory.CreateNode(childPath, child.Name, childPath, child, parent, false, false, new TaltezoProduct[0], ConfigurationNodeTagType.Autonomous);
                if (parent == null)
                    _topNodes.Add(node);
                else
                    parent.AddChildNode(node);
                BuildStorageTree(factory, child, childPath, node);
            }
        }

        private ConfigurationNode CreateScreenNode(ConfigurationNodeFactory factory, int screen)
        {
            var path = Screens[screen, 2];
            var node = factory.CreateNode(Screens[screen, 0], Screens[screen, 1], path, FindContext(path), null, true, true, new TaltezoProduct[0], ConfigurationNodeTagType.Autonomous);
            foreach (var external in Screens[screen, 3].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                node.AddExternalNode(factory.CreateExternalNode(external, external, ExternalPaths[external], FindContext(ExternalPaths[external]), null, false, new TaltezoProduct[0], ConfigurationNodeTagType.Derived));

            return node;
        }

        private ConfigContext FindContext(string path)
        {
            var context = _config.RootContext;
            foreach (var name in path.Split('/'))
                context = _config.GetContextByName(name, context);
            return context;
        }

        /// <summary>
        /// Has every screen write its values into the storage tree and checks them, then lists where the
        /// tree differs from the configuration; false when a screen reports an error.
        /// </summary>
        private bool PrepareChanges(SaveReason reason)
        {
            foreach (var pair in _controllers)
            {
                var node = _nodes[pair.Key];
                pair.Value.PrepareForSave(node.StorageContainer, node.Externals.ToDictionary(n => n.Identifier, n => n.StorageContainer), reason);
            }

            foreach (var controller in _controllers.Values)
            {
                string message;
                if (controller.CheckForErrors(out message))
                {
                    _view.ErrorStatusBarMessage = message;
                    return false;
                }
            }

            _changes = new List<StorageChangeDescriptor>();
            foreach (var node in _topNodes)
                CollectChanges(node.StorageContainer, _config.GetContextByName(node.StorageContainer.Identifier, _config.RootContext), node.StorageContainer.Identifier, _changes, false);
            _view.StatusBarMessage = _changes.Count + " changes";
            return true;
        }

        private void CollectChanges(IStorageContainer container, ConfigContext context, string path, List<StorageChangeDescriptor> changes, bool write)
        {
            foreach (var parameter in container.Parameters)
            {
                var value = Convert.ToString(parameter.Value, ENFormat.FrameworkCulture);
                var param = _config.GetParamByName(parameter.Identifier, context);
                if (param != null && param.Value == value)
                    continue;

                if (write)
                {
                    _config.AddParam(parameter.Identifier, value, context);
                    continue;
                }

                var change = param == null ? new StorageChange(StorageChangeType.Added, null, value) : new StorageChange(StorageChangeType.Changed, param.Value, value);
                changes.Add(new StorageChangeDescriptor(path + "/" + parameter.Identifier, change));
            }

            foreach (var child in container.ChildContainers)
            {
                var childContext = write ? _config.AddContext(child.Identifier, context) : _config.GetContextByName(child.Identifier, context);
                CollectChanges(child, childContext, path + "/" + child.Identifier, changes, write);
            }
        }

        private void OnBuildPreviewChangesRequested(object sender, BuildDifferenceTreeEventArgs e)
        {
            foreach (var descriptor in _changes)
            {
                var names = descriptor.Identifier.Split('/');
                string parentId = null;
                for (var i = 0; i < names.Length - 1; i++)
                {
                    var id = string.Join("/", names, 0, i + 1);
                    e.AddNode(parentId, id, names[i]);
                    parentId = id;
                }

                e.AddParameter(parentId, names[names.Length - 1], descriptor.Change);
            }
        }

        private void OnConnectionDataRequest(object sender, ConnectionDataRequestEventArgs e)
        {
            e.Address = DefaultAddress;
            e.Port = FtpPort;
            e.Product = Product;
        }

        private void OnSubViewChangeRequest(object sender, SubViewChangeRequestEventArgs e)
        {
            _activeController?.HideView();
            _activeController = _controllers[e.Identifier];
            _activeController.ShowView();
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            _changed = true;
            EnableCommands(true, true);
        }

        private void OnPrismObjectRequest(object sender, PrismObjectEventArgs e)
        {
            switch (e.Id)
            {
                case VesselFile:
                    if (e.AccessMode == PrismObjectEventArgs.Access.Read && _vesselSource != null)
                        e.Data = _vesselSource;
                    else if (e.AccessMode == PrismObjectEventArgs.Access.Write)
                    {
                        _vesselSource = e.Data as IExternalSource;
                        _vesselWritten |= e.Updated;
                    }
                    else if (e.AccessMode == PrismObjectEventArgs.Access.Delete)
                    {
                        _vesselSource = null;
                        _vesselWritten = true;
                    }
                    break;
                case "IPConnection":
                    e.Data = _address + ":" + FtpPort;
                    break;
                case "Username":
                    e.Data = User;
                    break;
                case "Password":
                    e.Data = Password;
                    break;
            }
        }

        /// <summary>
        /// Sends the vessel drawing the screens wrote to the unit, or removes the unit's drawing
        /// when they deleted it.
        /// </summary>
        private bool SendVesselDrawing(out string error)
        {
            if (_vesselSource != null)
                return _fileTransfer.PutFile(VesselFile, _vesselSource.Stream, "Sending the vessel illustration", true, out error);

            _fileTransfer.DeleteFile(VesselFile, "Removing the vessel illustration", true, out error);
            return true;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (_controllers.Values.Any(c => !c.CanShutDown()))
            {
                e.Cancel = true;
                return;
            }

            ShutDownScreens();
            _connection?.Close();
        }

        private void ShutDownScreens()
        {
            foreach (var controller in _controllers.Values)
                controller.ShutDown();
            _controllers.Clear();
            _view.ClearSubViews();
        }

        private void EnableCommands(bool loaded, bool changed)
        {
            _view.PreviewButtonEnabled = loaded;
            _view.ApplyButtonEnabled = changed;
            _view.RevertButtonEnabled = loaded;
        }
    }
}
