/*
 * Abstract controller that connects one communication view to its model. The constructor
 * subscribes to the view's request events, and each handler answers by filling the event argument
 * with a value the model builds or validates, so the view pulls lists, defaults, translations and
 * validation results on demand. Edits raised by the view are passed outward through DataChanged,
 * with this controller as sender. Clicks on interfaces whose port setup is invalid, or was set in
 * advanced configuration, go through HandlePortSetupChange. It either moves the setup onto the
 * first port the model offers or, after a confirming dialog, resets it to undefined, and it
 * reports cancellation back through the event argument. Saving and error checks delegate to the
 * model and view, and derived classes supply PrepareForView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.WinForms.Forms;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation
{
    public abstract class CommunicationController : BaseController, Interface.ISubController
    {
        /// <summary>
        /// Model and view are fixed at construction and must report the same Product; every handler
        /// below reads or writes through them.
        /// </summary>
        private readonly ICommunicationModel _model;
        private readonly ICommunicationView _view;

        /// <summary>
        /// Throws ArgumentException when model and view report different products. The check runs
        /// before any field is set or any event is subscribed, so a rejected pair leaves no
        /// handlers attached to the view.
        /// </summary>
        protected CommunicationController(ICommunicationModel model, ICommunicationView view)
        {
            if (model.Product != view.Product)
            {
                throw new ArgumentException($"Product mismatch: {nameof(model)} is {model.Product}, {nameof(view)} is {view.Product}");
            }

            Product = view.Product;
            _model = model;
            _view = view;
            _view.DataChanged += _view_DataChanged;
            _view.FormatCollectionRequested += OnFormatCollectionRequested;
            _view.InterfaceCollectionRequest += OnInterfaceCollectionRequest;
            _view.PortDirectionCollectionRequest += OnPortDirectionCollectionRequest;
            _view.AvailableIOTypesRequest += OnAvailableIOTypesRequest;
            _view.BaudRatesRequest += OnBaudRatesRequest;
            _view.DefaultPortSetupRequest += OnDefaultPortSetupRequest;
            _view.DataSourceRequest += OnDataSourceRequest;
            _view.MonitoringPointCollectionRequest += OnMonitoringPointCollectionRequest;
            _view.InterfaceEnableChanged += OnInterfaceEnableChanged;
            _view.RequestPortSetupTranslation += OnRequestPortSetupTranslation;
            _view.InterfaceValidationRequest += OnInterfaceValidationRequest;
            _view.InterfaceChanged += OnInterfaceChanged;
            _view.InvalidEthernetInterfaceClick += OnInvalidEthernetInterfaceClick;
            _view.AdvancedEthernetInterfaceClick += OnAdvancedEthernetInterfaceClick;
            _view.InvalidSerialPortClick += OnInvalidSerialPortClick;
            _view.RequestDefaultIpAddress += OnRequestDefaultIpAddress;
            _view.RequestIpAddressValidation += OnIpAddressValidationRequested;
        }

        /// <summary>
        /// Lets derived classes raise DataChanged; the sender passed in is dropped and replaced
        /// with this controller.
        /// </summary>
        protected void SignalDataChange(object sender, EventArgs e)
        {
            DataChanged?.Invoke(this, e);
        }

        private void OnRequestDefaultIpAddress(object sender, RequestDefaultIpAddressEventArgs e)
        {
            // The model picks the default address for the protocol type the view asks about.
            e.DefaultIpAddress = _model.CreateValidDefaultEthernetAddress(e.ProtocolType);
        }

        private void OnIpAddressValidationRequested(object sender, ValidateIpAddressEventArgs e)
        {
            // Only the message text goes back to the view; the boolean result of ValidateIpAddress
            // is not passed on.
            _model.ValidateIpAddress(e.TransmissionType, e.Address.ToString(), out var message);
            e.Message = message;
        }

        private void OnInvalidSerialPortClick(object sender, SharedPropertiesCancelEventArgs e)
        {
            // Cancel is true only when no vacant serial port exists and the user does not confirm
            // the reset to NONE.
            e.Cancel = HandlePortSetupChange(InterfaceType.Serial, e.Interface,
                "There are no vacant ports available on the system. The interface will be set to \"NONE\".\r\nPlease confirm.", "No available ports");
        }

        private void OnAdvancedEthernetInterfaceClick(object sender, SharedPropertiesCancelEventArgs e)
        {
            // The user must answer Yes before anything changes; any other answer cancels the click
            // and leaves the port setup untouched.
            if (StxMessageBox.Show("This setting has been performed in Advanced configuration. You will not be able to set it in Standard configuration. Are you sure you want to proceed?", "Changing advanced setting") != System.Windows.Forms.DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            var noneMessage = "There are no network interfaces available on the system. The interface will be set to \"NONE\".\r\nPlease confirm.";
            var noneTitle = "No available network interfaces";

            // After confirmation this follows the same path as an invalid Ethernet click.
            e.Cancel = HandlePortSetupChange(InterfaceType.Ethernet, e.Interface, noneMessage, noneTitle);
        }

        private void OnInvalidEthernetInterfaceClick(object sender, SharedPropertiesCancelEventArgs e)
        {
            var noneMessage = "There are no network interfaces available on the system. The interface will be set to \"NONE\".\r\nPlease confirm.";
            var noneTitle = "No available network interfaces";

            e.Cancel = HandlePortSetupChange(InterfaceType.Ethernet, e.Interface, noneMessage, noneTitle);
        }

        private void OnInterfaceChanged(object sender, InterfaceChangedEventArgs e)
        {
            // Matches by interface name against the model's OutList; an interface not in that list
            // is ignored, and no DataChanged is raised for it.
            var inList = _model.OutList.FirstOrDefault(x => x.InterfaceName.Equals(e.Interface.InterfaceName));
            if (inList == null)
            {
                return;
            }

            // Only the port setup and description are copied; other properties of the incoming
            // interface are not carried into the model entry.
            inList.PortSetup.Value = e.Interface.PortSetup.Value;
            inList.Description.Value = e.Interface.Description.Value;
            DataChanged?.Invoke(this, e);
        }

        private void OnInterfaceValidationRequest(object sender, InterfaceValidationRequestEventArgs e)
        {
            e.ValidationResult = _model.ValidateInterface(e.Interface, out var validationMessage);
            e.ValidationMessage = validationMessage;
        }

        private void OnRequestPortSetupTranslation(object sender, RequestPortSetupTranslationEventArgs e)
        {
            e.TranslatedPortString = _model.TranslatePortString(e.Properties, e.Raw);
        }

        /// <summary>
        /// An enable change is only reported outward; the model is not touched here.
        /// </summary>
        private void OnInterfaceEnableChanged(object sender, InterfaceEnableChangedEventArgs e)
        {
            DataChanged?.Invoke(this, e);
        }

        private void OnDefaultPortSetupRequest(object sender, DefaultPortSetupRequestEventArgs e)
        {
            e.Setup = _model.CreateValidPortSetup(e.Type, e.Properties);
        }

        private void OnMonitoringPointCollectionRequest(object sender, MonitoringPointCollectionRequestEventArgs e)
        {
            e.MonitoringPoints = _model.ConstructMonitoringPointCollection(e.Properties);
        }

        private void OnDataSourceRequest(object sender, DataSourceRequestEventArgs e)
        {
            // The data source and its type come from a single model call, the type through the out
            // parameter.
            e.DataSource = _model.ConstructDataSource(e.Properties, e.Type, out var dataSourceType);
            e.DataSourceType = dataSourceType;
        }

        private void OnAvailableIOTypesRequest(object sender, AvailableIOTypesRequestEventArgs e)
        {
            e.IoTypesDictionary = _model.ConstructAvailableIOTypes(e.Properties);
        }

        private void OnBaudRatesRequest(object sender, BaudRatesRequestEventArgs e)
        {
            e.BaudRates = _model.ConstructBaudRates();
        }

        private void OnPortDirectionCollectionRequest(object sender, PortDirectionCollectionRequestEventArgs e)
        {
            e.DirectionDictionary = _model.ConstructPortDirectionDictionary(e.Properties);
        }

        private void OnInterfaceCollectionRequest(object sender, InterfaceCollectionRequestEventArgs e)
        {
            e.InterfaceCollection = _model.ConstructInterfaceList(e.InterfaceType, e.Properties);
        }

        private void OnFormatCollectionRequested(object sender, FormatCollectionRequestEventArgs e)
        {
            e.FormatList = _model.ConstructFormatList(e.Type, e.Properties);
        }

        /// <summary>
        /// Re-raises the view's change notification with this controller as sender, so listeners
        /// see the sub-controller rather than the view.
        /// </summary>
        private void _view_DataChanged(object sender, EventArgs e)
        {
            DataChanged?.Invoke(this, e);
        }

        #region implementation of ISubController

        public event EventHandler DataChanged;
        /// <summary>
        /// A fixed identifier, shared by every derived controller.
        /// </summary>
        public string Identifier => "CommunicationInterface.InputOutput";
        public TaltezoProduct Product { get; }

        /// <summary>
        /// The save reason is not used; the result is whatever the model's Save returns.
        /// </summary>
        public bool PrepareForSave(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals,
            SaveReason reason)
        {
            return _model.Save(storageContainer, externals);
        }

        public void ShowView()
        {
            // Enabled stays true only if it was already true and ValidNetworkInterfaceMapper is
            // true; this method never sets it back to true.
            _view.Enabled = _view.Enabled && ValidNetworkInterfaceMapper;
            _view.ShowView();
        }

        public void HideView()
        {
            _view.HideView();
        }

        /// <summary>
        /// Does nothing; the view is not disposed here.
        /// </summary>
        public void ShutDown()
        {
        }

        /// <summary>
        /// Short-circuits in order: base, then view conflicts, then model. The first check
        /// returning true stops the chain, and message holds the text of the last check that ran;
        /// for example, base false and view true gives the view's conflict message.
        /// </summary>
        public override bool CheckForErrors(out string message)
        {
            return base.CheckForErrors(out message) || _view.CheckForConflicts(out message)
                   || _model.CheckForErrors(out message);
        }

        public abstract ISubView PrepareForView(IStorageContainer storageContainer,
            IDictionary<string, IStorageContainer> externals, IDictionary<string, ConfigurationPanelSpecification> panels);

        #endregion

        /// <summary>
        /// Returns the cancel flag for the caller's event. It is false when a port was found or the
        /// user confirmed the reset to NONE, and true otherwise.
        /// </summary>
        private bool HandlePortSetupChange(InterfaceType interfaceType, ISharedProperties interfaceProperties, string noneMessage, string noneTitle)
        {
            var cancel = true;

            // The number of interfaces the model currently offers for this type decides which
            // branch runs.
            var interfaceList = _model.ConstructInterfaceList(interfaceType, interfaceProperties);

            if (interfaceList.Count > 0)
            {
                switch (interfaceType)
                {
                    case InterfaceType.Serial:
                        {
                            // Rebuilds the serial setup on the first available port and keeps baud
                            // rate, parity, data bits, stop bits and electrical interface. A setup
                            // of another type is left as it is, but the change is still accepted.
                            if (interfaceProperties.PortSetup.Value is SerialPortSetup setup)
                                interfaceProperties.PortSetup.Value = SerialPortSetup.Create(interfaceList.First(), setup.BaudRate,
                                    setup.Parity, setup.DataBits, setup.StopBits, setup.ElectricalInterface);
                        }
                        break;

                    case InterfaceType.Ethernet:
                        {
                            // Rebuilds the UDP setup on the first available interface and keeps
                            // the local and remote ports, UDP type and remote IP.
                            if (interfaceProperties.PortSetup.Value is UdpPortSetup setup)
                                interfaceProperties.PortSetup.Value = UdpPortSetup.Create(interfaceList.First(), setup.UdpPortKey.LocalPort,
                                    setup.UdpPortKey.RemotePort, setup.UdpType, setup.RemoteIp);
                        }
                        break;
                }

                cancel = false;
            }
            else
            {
                // With no ports, only a Yes answer accepts the change. The setup is then replaced
                // by the model's default for Undefined, and IOType becomes Undefined.
                if (StxMessageBox.Show(noneMessage, noneTitle) == System.Windows.Forms.DialogResult.Yes)
                {
                    cancel = false;
                    interfaceProperties.PortSetup.Value = _model.CreateValidPortSetup(InterfaceType.Undefined, interfaceProperties);
                    interfaceProperties.IOType = InterfaceType.Undefined;
                }
            }

            return cancel;
        }
    }
}
