/*
 * Lists each port line of the unit in a grid and edits the serial, analog or replica setup of the
 * selected line. The presenter fills InterfaceList and the lookup tables through the interface
 * members; anything else (baud rates, IO types, monitoring points, serial port names, defaults,
 * validation) is asked for by raising a request event whose argument object the handler fills in.
 * InitializeList rebuilds the grid, and selecting a row leads to ShowInterface, which loads the
 * matching group while events are suspended. Control edits go to one of three change handlers.
 * Each rebuilds a setup from the controls, stores it in the shared _selected properties, refreshes
 * that row and raises InterfaceChanged.
 */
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
using Taltezo.Infrastructure.i18n;
using Taltezo.Sensors.MRUV;
using Taltezo.UI.Core.AppInfo;
using static Taltezo.CommonNG.PortSetup.SerialPortSetup;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    /// <summary>
    /// Lists the unit's port lines and edits the serial, analog or replica setup of the selected one.
    /// </summary>
    public partial class CommunicationView : BaseView, ICommunicationView
    {
        /// <summary>
        /// Used both as the key and the display text of the first replicate entry;
        /// OnReplicaSettingChanged compares the selected key with it to choose ReplicaType.Off.
        /// </summary>
        private const string Off = "OFF";

        /// <summary>
        /// Display text per variable Id, formatted as "Id Name", shared by the source combo and the
        /// variable checklist; ToDictionary throws if two variables share an Id.
        /// </summary>
        private static readonly Dictionary<ushort, string> Variables = MruVariableRepository.GetAllVariables().ToDictionary(v => v.Id, v => $"{v.Id} {v.Name}");

        /// <summary>
        /// Line currently shown in the editor, or null when no row is selected; every change
        /// handler reads the old setup from it and writes the new one back to it.
        /// </summary>
        private SharedProperties _selected;

        public CommunicationView(TaltezoProduct p)
            : base(p)
        {
            InitializeComponent();
            // All three setup groups stay hidden until ShowInterface shows the one that matches
            // the selected setup type.
            grpSerial.Visible = grpAnalog.Visible = grpReplica.Visible = false;
            configurationDetails.ShowCableID = false;
            configurationDetails.EnableType = false;
            lstVariables.StringConverter = v => (string)v;
            // Only Normal user level variables are offered. Keys are the Id as text, so the
            // Selection read back in OnSerialSettingChanged joins into a space separated Id list.
            lstVariables.SelectionDataSource = MruVariableRepository.GetAllVariables().Where(v => v.UserLevel == MRUVUserLevel.Normal)
                .ToDictionary(v => (object)v.Id.ToString(), v => Variables[v.Id]);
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

        /// <summary>
        /// Rows are rebuilt from InterfaceList and the old selection is found again by
        /// InterfaceName rather than by reference, so a list with fresh objects still keeps the
        /// selection.
        /// </summary>
        public void InitializeList(bool preserveSelection)
        {
            string selectedName = preserveSelection ? _selected?.InterfaceName : null;

            // Events are suspended while rows are added because UpdateItem sets Checked, and
            // OnItemChecked ignores changes only while EventsSuspended is true.
            SuspendEvents();
            communicationGrid.Items.Clear();
            foreach (var properties in InterfaceList ?? new List<SharedProperties>())
            {
                // Five empty sub-items are created up front so that UpdateItem can index columns 0
                // to 4; Tag carries the SharedProperties that every other method maps rows back
                // to.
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
                // With no matching row, or with preserveSelection false, the editor is cleared
                // explicitly.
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
            // Keys are parsed to byte so that SelectedValue later unboxes with the (byte) cast in
            // OnSerialSettingChanged; for example, "8" becomes key 8. A non-numeric entry makes
            // byte.Parse throw.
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

        /// <summary>
        /// Returns true at the first enabled line whose validation fails, with a message of the
        /// form "DisplayName: reason". Disabled lines are skipped, and status icons are refreshed
        /// on both exit paths.
        /// </summary>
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
                // Disabled wins over errors, so a disabled line with errors still shows the
                // Disabled icon; otherwise HasErrors chooses Alarm over OK.
                item.ImageIndex = (int)(properties.IsDisabled
                    ? CommunicationConfigurationGrid.Status.Disabled
                    : properties.HasErrors ? CommunicationConfigurationGrid.Status.Alarm : CommunicationConfigurationGrid.Status.OK);
            }
        }

        /// <summary>
        /// requireReload is always false here, and the result is whatever the
        /// DefaultPortSetupRequest handler left in e.Setup.
        /// </summary>
        public PortSetup CreatePortSetup(SharedProperties properties, InterfaceType ifType, out bool requireReload)
        {
            requireReload = false;
            var e = new DefaultPortSetupRequestEventArgs(ifType, properties);
            DefaultPortSetupRequest?.Invoke(this, e);
            return e.Setup;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Binds the dictionary entries with Key as the value member, so SelectedValue returns the
        /// key in its original type and casts elsewhere depend on the key type passed here.
        /// </summary>
        private static void SetDataSource<TKey>(ComboBox comboBox, IDictionary<TKey, string> source)
        {
            comboBox.DataSource = DataSourceFromObject(source);
            comboBox.DisplayMember = "Value";
            comboBox.ValueMember = "Key";
        }

        /// <summary>
        /// A line counts as off when its analog Option is 0, its replica Type is Off, or its serial
        /// Protocol is OFF. Any other setup type is never off, so it is in use unless disabled.
        /// </summary>
        private static bool IsInUse(SharedProperties properties)
        {
            var setup = properties.PortSetup.Value;
            var off = setup is MrcAnalogPortSetup analog ? analog.Option == 0
                : setup is MrcReplicaPortSetup replica ? replica.Type == MrcReplicaPortSetup.ReplicaType.Off
                : setup is MrcSerialPortSetup serial && serial.Protocol == MRUVOutputProtocol.OFF;
            return !off && !properties.IsDisabled;
        }

        /// <summary>
        /// Fills the five columns: name, IO type, direction, setup text and comment. The comment is
        /// null for setups that are not IMrcPortSetup, and the check mark mirrors IsInUse.
        /// </summary>
        private void UpdateItem(ListViewItem item)
        {
            var properties = (SharedProperties)item.Tag;
            item.SubItems[0].Text = properties.DisplayName;
            item.SubItems[1].Text = properties.IOType.ToString();
            item.SubItems[2].Text = SharedProperties.PortDirectionToString(properties.Direction);
            item.SubItems[3].Text = properties.PortSetup.Value.ToDisplayString();
            item.SubItems[4].Text = (properties.PortSetup.Value as IMrcPortSetup)?.Comment;
            item.Checked = IsInUse(properties);
        }

        private void ShowInterface(SharedProperties properties)
        {
            _selected = properties;
            // Visibility is set before the null check so that a null argument hides the details
            // and all three groups.
            configurationDetails.Visible = properties != null;
            grpSerial.Visible = properties?.PortSetup.Value is MrcSerialPortSetup;
            grpAnalog.Visible = properties?.PortSetup.Value is MrcAnalogPortSetup;
            grpReplica.Visible = properties?.PortSetup.Value is MrcReplicaPortSetup;
            configurationDetails.ShowDescription = grpSerial.Visible;
            if (properties == null)
            {
                return;
            }

            // Events stay suspended while controls are loaded so that setting SelectedValue and
            // Text does not run the change handlers and write a setup back.
            SuspendEvents();
            // The shared combo sources are filled only on the first non-null call, with the baud
            // rate source used as the marker.
            if (cmbBaudRate.DataSource == null)
            {
                var baudRates = new BaudRatesRequestEventArgs();
                BaudRatesRequest?.Invoke(this, baudRates);
                SetDataSource(cmbBaudRate, baudRates.BaudRates);
                // ANALOG is excluded from the serial protocol list.
                SetDataSource(cmbProtocol, Enum.GetValues(typeof(MRUVOutputProtocol)).Cast<MRUVOutputProtocol>()
                    .Where(protocol => protocol != MRUVOutputProtocol.ANALOG).ToDictionary(protocol => protocol, protocol => protocol.ToString()));
                // Options 0 to 9; option 0 is what IsInUse treats as off.
                SetDataSource(cmbOption, Enumerable.Range(0, 10).ToDictionary(option => option, option => option.ToString()));
                SetDataSource(cmbSource, Variables);
            }
            configurationDetails.Interface = properties.DisplayName;
            configurationDetails.Info = properties.Info;
            configurationDetails.Description.InitialValue = (properties.PortSetup.Value as IMrcPortSetup)?.Comment;
            var types = new AvailableIOTypesRequestEventArgs(properties);
            AvailableIOTypesRequest?.Invoke(this, types);
            if (types.IoTypesDictionary != null)
            {
                configurationDetails.TypeSource = types.IoTypesDictionary;
                configurationDetails.Type.InitialValue = properties.IOType;
            }

            if (properties.PortSetup.Value is MrcSerialPortSetup serial)
            {
                var points = new MonitoringPointCollectionRequestEventArgs(properties);
                MonitoringPointCollectionRequest?.Invoke(this, points);
                // Entry 0 is always present so that a null MeasurementPointID, mapped to 0 below,
                // still has an item to select.
                var locations = new Dictionary<int, string> { { 0, "0" } };
                foreach (var point in points.MonitoringPoints ?? new Dictionary<string, string>())
                {
                    // The number after the first two characters of the point key becomes the combo
                    // key; a key such as "XX12" maps to 12 with the text "XX12 value". A later
                    // point with the same number overwrites an earlier one, and a non-numeric
                    // remainder makes int.Parse throw.
                    locations[int.Parse(point.Key.Substring(2))] = $"{point.Key} {point.Value}";
                }
                SetDataSource(cmbLocation, locations);
                cmbBaudRate.SelectedValue = serial.BaudRate;
                cmbParity.SelectedValue = serial.Parity;
                cmbDataBits.SelectedValue = serial.DataBits;
                cmbStopBits.SelectedValue = serial.StopBits;
                cmbProtocol.SelectedValue = serial.Protocol;
                txtInterval.Text = serial.Interval.ToString();
                cmbLocation.SelectedValue = serial.MeasurementPointID ?? 0;
                // The same field holds the talker for NMEAN and the token text for every other
                // protocol.
                txtTalker.Text = serial.Protocol == MRUVOutputProtocol.NMEAN ? serial.Talker : serial.Token?.ToString();
                // Variables are stored as a space separated list; empty entries from repeated
                // spaces are dropped.
                lstVariables.Selection = CollapsableCheckList.TranslateTo(serial.Variables.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                EnableProtocolFields(serial.Protocol);
            }
            else if (properties.PortSetup.Value is MrcAnalogPortSetup analog)
            {
                cmbOption.SelectedValue = analog.Option;
                cmbSource.SelectedValue = analog.SourceID;
                txtGain.Text = ENFormat.DoubleToString(analog.Gain, "0.0000");
                txtOffset.Text = ENFormat.DoubleToString(analog.Offset, "0.0000");
            }
            else if (properties.PortSetup.Value is MrcReplicaPortSetup replica)
            {
                var serialPorts = new InterfaceCollectionRequestEventArgs(InterfaceType.Serial, properties);
                InterfaceCollectionRequest?.Invoke(this, serialPorts);
                // Off comes first, followed by the serial port names; keys are the plain names,
                // and the display adds " TX" to every name except Off.
                SetDataSource(cmbReplicates, new[] { Off }.Concat(serialPorts.InterfaceCollection).ToDictionary(port => port, port => port == Off ? port : port + " TX"));
                // Only a Serial replica shows its replicated port name; any other type selects
                // Off.
                cmbReplicates.SelectedValue = replica.Type == MrcReplicaPortSetup.ReplicaType.Serial ? replica.Replicates.PortName : Off;
            }
            ResumeEvents();
        }

        private static bool TakesToken(MRUVOutputProtocol protocol)
        {
            return protocol == MRUVOutputProtocol.NMEAP || protocol == MRUVOutputProtocol.MRUBIN;
        }

        private void EnableProtocolFields(MRUVOutputProtocol protocol)
        {
            // Talker and variables are editable for NMEAP, MRUBIN and NMEAN. Location is editable
            // only for protocols that do not take a token.
            txtTalker.Enabled = lstVariables.Enabled = TakesToken(protocol) || protocol == MRUVOutputProtocol.NMEAN;
            cmbLocation.Enabled = !TakesToken(protocol);
        }

        private void Refuse(string message)
        {
            // An empty message clears the grid message. A non-empty one is prefixed with the
            // selected line's name, so it needs _selected to be set.
            communicationGrid.Message = message.Length > 0 ? $"{_selected.DisplayName}: {message}" : message;
        }

        private void OnInterfaceChanged()
        {
            foreach (ListViewItem item in communicationGrid.Items)
            {
                // Rows are matched to the selection by reference, so only the selected line's row
                // is refreshed.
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

        private void OnItemChecked(object sender, ItemCheckedEventArgs e)
        {
            var properties = (SharedProperties)e.Item.Tag;
            // Returns when the new check state already matches IsInUse, which also absorbs check
            // changes made by UpdateItem itself.
            if (EventsSuspended || e.Item.Checked == IsInUse(properties))
            {
                return;
            }

            e.Item.Selected = true;
            ShowInterface(properties);
            // Unchecking selects the first entry of the combo for the line's type: the first
            // protocol for Serial, option 0 for Analog, Off for replica.
            if (!e.Item.Checked)
            {
                (properties.IOType == InterfaceType.Serial ? cmbProtocol : properties.IOType == InterfaceType.Analog ? cmbOption : cmbReplicates).SelectedIndex = 0;
            }
            // Checking a line does not change its setup here; it only reports the new state
            // through InterfaceEnableChanged.
            InterfaceEnableChanged?.Invoke(this, new InterfaceEnableChangedEventArgs(properties, e.Item.Checked));
        }

        private void OnSerialSettingChanged(object sender, EventArgs e)
        {
            var serial = _selected?.PortSetup.Value as MrcSerialPortSetup;
            if (EventsSuspended || serial == null || cmbBaudRate.SelectedValue == null || cmbProtocol.SelectedValue == null)
            {
                return;
            }

            var name = (MRUVOutputProtocol)cmbProtocol.SelectedValue;
            EnableProtocolFields(name);
            var talker = txtTalker.Text.Trim();
            // If the checklist holds an invalid value, the previously stored variable list is kept
            // instead of the current selection.
            var variables = lstVariables.SelectionHasInvalidValue ? serial.Variables : string.Join(" ", lstVariables.Selection);
            var protocol = new MrcProtocol();
            // The controls are joined into one protocol text: name, interval, location, talker,
            // variables. Token protocols leave the location empty, and an empty talker becomes ''
            // so later fields keep their positions. For example, NMEAN, "1", location 0, talker
            // "GP" and variables 1 and 2 give "NMEAN 1 0 GP 1 2".
            if (!protocol.Parse($"{name} {txtInterval.Text} {(TakesToken(name) ? null : cmbLocation.SelectedValue)} {(talker.Length > 0 ? talker : "''")} {variables}", out _, out var message))
            {
                // On a parse failure the message is shown and the stored setup stays unchanged.
                Refuse(message);
                return;
            }

            Refuse(string.Empty);
            // Name, IsTerminated and Extrapolate carry over from the old setup; the remaining
            // values come from the controls and the description box.
            var changed = MrcSerialPortSetup.Create(serial.Name, (EBaudRate)cmbBaudRate.SelectedValue, (EParity)cmbParity.SelectedValue,
                (byte)cmbDataBits.SelectedValue, (byte)cmbStopBits.SelectedValue, serial.IsTerminated, serial.Extrapolate, protocol, configurationDetails.Description.Value);
            changed.SetDirection();
            _selected.PortSetup.Value = changed;
            OnInterfaceChanged();
        }

        private void OnAnalogSettingChanged(object sender, EventArgs e)
        {
            var analog = _selected?.PortSetup.Value as MrcAnalogPortSetup;
            if (EventsSuspended || analog == null || cmbOption.SelectedValue == null || cmbSource.SelectedValue == null)
            {
                return;
            }

            // Channel comes from the old setup, and the other four fields from the controls, in
            // the order option, source, gain, offset.
            var changed = MrcAnalogPortSetup.Parse($"{analog.Channel} {cmbOption.SelectedValue} {cmbSource.SelectedValue} {txtGain.Text} {txtOffset.Text}", out var message);
            // Runs before the null check, so whatever Parse reports replaces the grid message
            // whether or not parsing succeeded.
            Refuse(message);
            if (changed != null)
            {
                _selected.PortSetup.Value = changed;
                OnInterfaceChanged();
            }
        }

        private void OnReplicaSettingChanged(object sender, EventArgs e)
        {
            var replica = _selected?.PortSetup.Value as MrcReplicaPortSetup;
            if (EventsSuspended || replica == null || cmbReplicates.SelectedValue == null)
            {
                return;
            }

            var port = (string)cmbReplicates.SelectedValue;
            // Off produces a replica with no port and an Undefined direction. Any port name
            // produces a Serial replica of that port with an Output direction. PortNumber is kept
            // in both cases.
            _selected.PortSetup.Value = port == Off
                ? MrcReplicaPortSetup.Create(replica.PortNumber, MrcReplicaPortSetup.ReplicaType.Off, null, PortDirection.Undefined)
                : MrcReplicaPortSetup.Create(replica.PortNumber, MrcReplicaPortSetup.ReplicaType.Serial, new SerialPortKey(port), PortDirection.Output);
            OnInterfaceChanged();
        }

        #endregion
    }
}
