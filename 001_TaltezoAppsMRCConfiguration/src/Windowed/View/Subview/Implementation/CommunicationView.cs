using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.Apps.MRC.MRCLibrary.Network;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.Sensors.MRUV;
using Taltezo.UI.Core.AppInfo;
using static Taltezo.CommonNG.PortSetup.SerialPortSetup;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    /// <summary>
    /// Lists the unit's port lines and edits the serial settings and texts of the selected one.
    /// </summary>
    public partial class CommunicationView : BaseView, ICommunicationView
    {
        private SharedProperties _selected;

        public CommunicationView(TaltezoProduct p)
            : base(p)
        {
            InitializeComponent();
            grpSerial.Visible = false;
            configurationDetails.ShowCableID = true;
            configurationDetails.EnableType = false;
        }

        #region ICommunicationView

        public event EventHandler<FormatCollectionRequestEventArgs> FormatCollectionRequested;
        public event EventHandler<InterfaceCollectionRequestEventArgs> InterfaceCollectionRequest;
        public event EventHandler<PortDirectionCollectionRequestEventArgs> PortDirectionCollectionRequest;
        public event EventHandler<AvailableIOTypesRequestEventArgs> AvailableIOTypesRequest;
        public event EventHandler<BaudRatesRequestEventArgs> BaudRatesRequest;
        public event EventHandler<DefaultPortSetupRequestEventArgs> DefaultPortSetupRequest;
        public event EventHandler<DataSourceRequestEventArgs> DataSourceRequest;
        public event EventHandler<MonitoringPointCollectionRequestEventArgs> MonitoringPointCollectionRequest;
        public event EventHandler<InterfaceEnableChangedEventArgs> InterfaceEnableChanged;
        public event EventHandler<RequestPortSetupTranslationEventArgs> RequestPortSetupTranslation;
        public event EventHandler<InterfaceValidationRequestEventArgs> InterfaceValidationRequest;
        public event EventHandler<InterfaceChangedEventArgs> InterfaceChanged;
        public event EventHandler<SharedPropertiesCancelEventArgs> InvalidSerialPortClick;
        public event EventHandler<SharedPropertiesCancelEventArgs> InvalidEthernetInterfaceClick;
        public event EventHandler<SharedPropertiesCancelEventArgs> AdvancedEthernetInterfaceClick;
        public event EventHandler<RequestDefaultIpAddressEventArgs> RequestDefaultIpAddress;
        public event EventHandler<ValidateIpAddressEventArgs> RequestIpAddressValidation;

        public List<SharedProperties> InterfaceList { get; set; }

        public List<SharedProperties> AvailableInterfaceList { get; set; }

        public void InitializeList(bool preserveSelection)
        {
            string selectedName = preserveSelection ? _selected?.InterfaceName : null;

            SuspendEvents();
            communicationGrid.Items.Clear();
            foreach (var properties in InterfaceList ?? new List<SharedProperties>())
            {
                var item = new ListViewItem(new string[5]) { Tag = properties };
                communicationGrid.Items.Add(item);
                UpdateItem(item);
            }
            ResumeEvents();

            var selectedItem = communicationGrid.Items.Cast<ListViewItem>()
                .FirstOrDefault(i => ((SharedProperties)i.Tag).InterfaceName == selectedName);
            if (selectedItem != null)
            {
                selectedItem.Selected = true;
            }
            else
            {
                ShowInterface(null);
            }

            CheckInterfacePortStatus();
        }

        public IDictionary<ElectricalInterface, string> Electric { set { } }

        public IDictionary<EParity, string> Parity
        {
            set { SetDataSource(cmbParity, value); }
        }

        public ICollection<string> DataBits
        {
            set { SetDataSource(cmbDataBits, value.ToDictionary(v => byte.Parse(v), v => v)); }
        }

        public ICollection<string> StopBits
        {
            set { SetDataSource(cmbStopBits, value.ToDictionary(v => byte.Parse(v), v => v)); }
        }

        public IDictionary<int, string> DgnssAntennas { set { } }

        public string[] FlowControl { set { } }

        public Dictionary<string, string> Protocol { set { } }

        public Dictionary<string, string> ProtocolIn { set { } }

        public Dictionary<string, string> ProtocolOut { set { } }

        public Dictionary<string, string> ProtocolInOut { set { } }

        public Dictionary<string, string> IpAddressMap { set { } }

        public bool CheckForConflicts(out string message)
        {
            message = string.Empty;
            foreach (var properties in InterfaceList ?? new List<SharedProperties>())
            {
                if (properties.IsDisabled)
                {
                    continue;
                }

                var e = new InterfaceValidationRequestEventArgs(properties);
                InterfaceValidationRequest?.Invoke(this, e);
                if (!e.ValidationResult)
                {
                    message = $"{properties.DisplayName}: {e.ValidationMessage}";
                    CheckInterfacePortStatus();
                    return true;
                }
            }

            CheckInterfacePortStatus();
            return false;
        }

        public void CheckInterfacePortStatus()
        {
            foreach (ListViewItem item in communicationGrid.Items)
            {
                var properties = (SharedProperties)item.Tag;
                item.ImageIndex = (int)(properties.IsDisabled
                    ? CommunicationConfigurationGrid.Status.Disabled
                    : properties.HasErrors ? CommunicationConfigurationGrid.Status.Alarm : CommunicationConfigurationGrid.Status.OK);
            }
        }

        public PortSetup CreatePortSetup(SharedProperties properties, InterfaceType ifType, out bool requireReload)
        {
            requireReload = false;
            var e = new DefaultPortSetupRequestEventArgs(ifType, properties);
            DefaultPortSetupRequest?.Invoke(this, e);
            return e.Setup;
        }

        #endregion

        #region Private Methods

        private static void SetDataSource<TKey>(ComboBox comboBox, IDictionary<TKey, string> source)
        {
            comboBox.DataSource = DataSourceFromObject(source);
            comboBox.DisplayMember = "Value";
            comboBox.ValueMember = "Key";
        }

        private void UpdateItem(ListViewItem item)
        {
            var properties = (SharedProperties)item.Tag;
            item.SubItems[0].Text = properties.DisplayName;
            item.SubItems[1].Text = properties.IOType.ToString();
            item.SubItems[2].Text = SharedProperties.PortDirectionToString(properties.Direction);
            item.SubItems[3].Text = properties.PortSetup.Value.ToDisplayString();
            item.SubItems[4].Text = properties.Description.Value;
            item.Checked = !properties.IsDisabled;
        }

        private void ShowInterface(SharedProperties properties)
        {
            _selected = properties;
            configurationDetails.Visible = properties != null;
            grpSerial.Visible = properties?.PortSetup.Value is MrcSerialPortSetup;
            if (properties == null)
            {
                return;
            }

            SuspendEvents();
            configurationDetails.Interface = properties.DisplayName;
            configurationDetails.Info = properties.Info;
            configurationDetails.Description.InitialValue = properties.Description.Value;
            configurationDetails.CableID.InitialValue = properties.CableID.Value;
            var types = new AvailableIOTypesRequestEventArgs(properties);
            AvailableIOTypesRequest?.Invoke(this, types);
            if (types.IoTypesDictionary != null)
            {
                configurationDetails.TypeSource = types.IoTypesDictionary;
                configurationDetails.Type.InitialValue = properties.IOType;
            }

            if (properties.PortSetup.Value is MrcSerialPortSetup serial)
            {
                if (cmbBaudRate.DataSource == null)
                {
                    var baudRates = new BaudRatesRequestEventArgs();
                    BaudRatesRequest?.Invoke(this, baudRates);
                    SetDataSource(cmbBaudRate, baudRates.BaudRates);
                }
                cmbBaudRate.SelectedValue = serial.BaudRate;
                cmbParity.SelectedValue = serial.Parity;
                cmbDataBits.SelectedValue = serial.DataBits;
                cmbStopBits.SelectedValue = serial.StopBits;
                txtProtocol.Text = serial.Protocol.ToString();
            }
            ResumeEvents();
        }

        private void OnInterfaceChanged()
        {
            foreach (ListViewItem item in communicationGrid.Items)
            {
                if (item.Tag == _selected)
                {
                    UpdateItem(item);
                }
            }
            InterfaceChanged?.Invoke(this, new InterfaceChangedEventArgs(_selected));
        }

        private void OnInterfaceSelected(object sender, InterfaceSelectedEventArgs e)
        {
            ShowInterface(communicationGrid.SelectedItem?.Tag as SharedProperties);
        }

        private void OnDetailsChanged(object sender, EventArgs e)
        {
            if (EventsSuspended || _selected == null)
            {
                return;
            }

            _selected.Description.Value = configurationDetails.Description.Value;
            _selected.CableID.Value = configurationDetails.CableID.Value;
            OnInterfaceChanged();
        }

        private void OnSerialSettingChanged(object sender, EventArgs e)
        {
            var serial = _selected?.PortSetup.Value as MrcSerialPortSetup;
            if (EventsSuspended || serial == null || cmbBaudRate.SelectedValue == null)
            {
                return;
            }

            var protocol = new MrcProtocol(serial.Protocol, serial.Interval, serial.MeasurementPointID, serial.Talker, serial.Token, serial.Variables);
            var changed = MrcSerialPortSetup.Create(serial.Name, (EBaudRate)cmbBaudRate.SelectedValue, (EParity)cmbParity.SelectedValue,
                (byte)cmbDataBits.SelectedValue, (byte)cmbStopBits.SelectedValue, serial.IsTerminated, serial.Extrapolate, protocol, serial.Comment);
            changed.SetDirection();
            _selected.PortSetup.Value = changed;
            OnInterfaceChanged();
        }

        #endregion
    }
}
