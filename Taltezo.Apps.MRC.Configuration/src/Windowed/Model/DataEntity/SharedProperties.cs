/*
 * Base for the properties of one configurable input/output interface: it loads the description,
 * port setup, display name, cable ID and enable flag from a storage container, and writes back
 * only what has changed. Each editable value sits in a DirtyValue; Load sets its InitialValue, and
 * Save checks its dirty flag and resets it after writing. Subclasses supply the direction, the
 * port setup validation and the port setup change handlers, and may widen AcceptEmpty;
 * NmeaProperties, for example, calls base.Load first and base.Save last. An empty description or
 * cable ID is stored as the 'Not defined' text and shown as empty.
 */
using log4net;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.CommonNG.Utils;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure;
using Taltezo.Infrastructure.Config;
using Taltezo.Infrastructure.i18n;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.WinForms.Forms;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity
{
    public abstract class SharedProperties : ISharedProperties
    {
        /// <summary>
        /// Class logger; ValueIsEqual uses it to record conversion failures.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        #region - Constants -

        /// <summary>
        /// Text stored for an empty description or cable ID; ValueToDisplay and ValueToConfig
        /// translate it in both directions.
        /// </summary>
        public const string NavengineNotDefined = "Not defined";
        /// <summary>
        /// Pending and stored enable state: Enable and Disable change its Value, and Save writes it
        /// as '1' or '0'.
        /// </summary>
        private readonly DirtyValue<bool> _enabled;
        /// <summary>
        /// Builds a port setup object from its stored text during Load.
        /// </summary>
        private readonly PortSetupFactory _portSetupFactory;

        private string _displayName;

        #endregion

        #region Constructors

        /// <summary>
        /// The port setup starts as an undefined setup named 'none', so PortSetup.Value is not null
        /// before Load. The change handlers are abstract, so these subscriptions bind to the
        /// subclass overrides.
        /// </summary>
        protected SharedProperties()
        {
            _portSetupFactory = new PortSetupFactory();
            PortSetup = new DirtyValue<PortSetup>(new UndefinedPortSetup("none"));
            PortSetup.InitialValueChanged += OnInitialPortSetupChanged;
            PortSetup.ValueChanged += OnPortSetupChanged;
            Description = new DirtyValue<string>();
            CableID = new DirtyValue<string>();
            _enabled = new DirtyValue<bool>();
            HasErrors = false;
        }
        #endregion

        #region Properties

        /// <summary>
        /// In/Out
        /// </summary>
        public abstract PortDirection Direction { get; protected set; }

        /// <summary>
        /// Shared by all instances; ReadOnlyPortSetup reads it to apply its product-specific rule.
        /// </summary>
        public static TaltezoProduct Product { get; set; }

        public string InterfaceName { get; set; }

        /// <summary>
        /// Falls back to InterfaceName when no display name was loaded or the loaded one is empty.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (!string.IsNullOrEmpty(_displayName))
                {
                    return _displayName;
                }
                return InterfaceName;
            }
            protected set
            {
                _displayName = value;
            }
        }

        public DirtyValue<string> Description { get; }

        /// <summary>
        /// The constructor subscribes the two change handlers to this value.
        /// </summary>
        public DirtyValue<PortSetup> PortSetup { get; }

        /// <summary>
        /// The interface type (serial, analog, ethernet)
        /// </summary>
        public InterfaceType IOType { set; get; }

        /// <summary>
        /// Textual description of parameters in parameter setup which will be presented in parameter info panel.
        /// </summary>
        public virtual string Info => string.Empty;

        /// <summary>
        /// Determines if the interface allows the user to edit its values.
        /// </summary>
        public abstract bool AllowUserEdit { get; }

        public DirtyValue<string> CableID { get; }

        /// <summary>
        /// Interfaces that must work together.
        /// </summary>
        public virtual SharedProperties LinkedProperties => null;

        /// <summary>
        /// Message explaining linkage between two interfaces.
        /// </summary>
        public virtual string LinkedMessage => string.Empty;

        /// <summary>
        /// True if the port setup lookup failed to find a valid port setup.
        /// </summary>
        public bool IsUndefinedPortSetup { get; set; }

        /// <summary>
        /// True if this interface should be removed from the data collection and therefore not be a part of the final config.
        /// </summary>
        public bool Exclude { get; set; }

        /// <summary>
        /// Interface is disabled if inConfig is false and ValidatePortSetup(...) is false
        /// </summary>
        public virtual bool IsDisabled
        {
            get
            {
                string message;
                // Example: with the flag off and a port setup the subclass rejects, the result is
                // true. An enabled interface never counts as disabled, and a disabled flag with a
                // valid setup also gives false.
                return !_enabled.Value && !ValidatePortSetup(out message);
            }
        }

        /// <summary>
        /// Interface cannot be enabled or disabled when its port setup is read-only.
        /// </summary>
        public virtual bool AllowEnable => !ReadOnlyPortSetup;

        /// <summary>
        /// Interface does not allow port setup modification because it was determined 
        /// during the lookup phase. As with 'AllowEnable', this flag is coded directly.
        /// </summary>
        public virtual bool ReadOnlyPortSetup
        {
            get
            {
                bool readOnly = false;
                // Applies only outside the VMM and HMS products. There the port setup is read-only
                // for an MRU or GNSS sensor; the base class reports neither, so only subclasses
                // that override those flags can become read-only.
                if (!TaltezoProductUtils.IsVMM(Product) && !TaltezoProductUtils.IsHMS(Product))
                    readOnly = IsMruSensor || IsGnssSensor;
                return readOnly;
            }
        }

        /// <summary>
        /// Default value for AutoDetection.
        /// </summary>
        public virtual bool IsMruSensor => false;

        public virtual bool IsGnssSensor => false;

        #endregion
        #region Methods

        #region abstract methods

        /// <summary>
        /// Any value other than the three directions gives an empty string.
        /// </summary>
        public static string PortDirectionToString(PortDirection PortDirection)
        {
            var result = string.Empty;
            switch (PortDirection)
            {
                case PortDirection.Input:
                    result = "In";
                    break;

                case PortDirection.Output:
                    result = "Out";
                    break;

                case PortDirection.InputOutput:
                    result = "In/Out";
                    break;
            }

            return result;
        }

        #region IInterfaceProperties members

        /// <summary>
        /// Empty when no port setup is set or the setup carries no message.
        /// </summary>
        public string PortSetupMessage =>
            PortSetup.Value?.Message ?? string.Empty;

        /// <summary>
        /// The flag changes only when ValidatePortSetup accepts the setup; on rejection, its
        /// message is passed on to the caller and false is returned.
        /// </summary>
        public virtual bool Enable(out string message)
        {
            if (!ValidatePortSetup(out message)) { return false; }
            message = string.Empty;
            _enabled.Value = true;
            return true;
        }

        /// <summary>
        /// Always succeeds, with an empty message.
        /// </summary>
        public virtual bool Disable(out string message)
        {
            message = string.Empty;
            _enabled.Value = false;
            return true;
        }

        public abstract bool ValidatePortSetup(out string message);

        public bool HasErrors { get; set; }

        /// <summary>
        /// Lets subclasses read the pending enable flag, as NmeaProperties does in Save before
        /// base.Save writes it.
        /// </summary>
        protected bool EnableFlagStatus
        {
            get => _enabled.Value;
            set => _enabled.Value = value;
        }

        /// <summary>
        /// Every parameter is checked for an empty value, but parsing goes on after a rejection.
        /// error keeps only the message of the last rejected parameter, while the result stays
        /// false.
        /// </summary>
        public virtual bool Load(IStorageContainer container,
            IDictionary<string, IStorageContainer> externals, out string error)
        {
            var result = true;
            error = string.Empty;

            foreach (IStorageParameter p in container.Parameters)
            {
                if (string.IsNullOrEmpty(p.Value?.ToString()))
                {
                    if (!AcceptEmpty(p))
                    {
                        error = ConstructErrorMessage(container, p);
                        result = false;
                    }
                }

                switch (p.Identifier)
                {
                    case VesselStorage.Inout.Description:
                        Description.InitialValue = ValueToDisplay(p.Value.ToString());
                        break;

                    case "PortSetup":
                        // IOType follows the concrete port setup type: serial, UDP as Ethernet,
                        // analog, and anything else, including an undefined setup, as Undefined.
                        var ps = _portSetupFactory.Create(p.Value.ToString());
                        PortSetup.InitialValue = ps;
                        IsUndefinedPortSetup = ps is UndefinedPortSetup;
                        if (ps is SerialPortSetup)
                        {
                            IOType = InterfaceType.Serial;
                        }
                        else if (ps is UdpPortSetup)
                        {
                            IOType = InterfaceType.Ethernet;
                        }
                        else if (ps is AnalogPortSetup)
                        {
                            IOType = InterfaceType.Analog;
                        }
                        else
                        {
                            IOType = InterfaceType.Undefined;
                        }
                        break;
                    case "DisplayName":
                        DisplayName = p.Value.ToString();
                        break;
                    case VesselStorage.Inout.CableId:
                        CableID.InitialValue = ValueToDisplay(p.Value.ToString());
                        break;

                    case "Enable":
                        // Any nonzero integer counts as enabled; '0', or text that is not an
                        // integer, counts as disabled.
                        _enabled.InitialValue = int.TryParse(p.Value.ToString(), out var flag) && flag != 0;
                        break;
                }
            }

            // Set after the loop from the container name, so PortIdFromInterfaceName works only
            // after Load or Save has run.
            InterfaceName = container.Identifier;

            return result;
        }

        /// <summary>
        /// Reads the integer after the first '#', so 'Serial #3' gives 3. A name without '#', or
        /// with non-integer text after it, throws IndexOutOfRangeException.
        /// </summary>
        public virtual int PortIdFromInterfaceName()
        {
            int hashIndex = InterfaceName.IndexOf('#');

            if (hashIndex == (-1)
                || !int.TryParse(InterfaceName.Substring(hashIndex + 1).Trim(), out int number))
            {
                throw new IndexOutOfRangeException("InterfaceName does not have a valid index");
            }

            return number;
        }

        /// <summary>
        /// By default only Description and CableId may be empty; subclasses add their own
        /// identifiers.
        /// </summary>
        protected virtual bool AcceptEmpty(IStorageParameter parameter)
        {
            return string.Equals(parameter.Identifier, VesselStorage.Inout.Description, StringComparison.OrdinalIgnoreCase)
                || string.Equals(parameter.Identifier, VesselStorage.Inout.CableId, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns false only for a null container. Each known parameter is written only when its
        /// value is dirty, and the dirty flag is reset after writing, so a second Save with no
        /// edits in between changes nothing.
        /// </summary>
        public virtual bool Save(IStorageContainer container,
            IDictionary<string, IStorageContainer> externals)
        {
            if (container == null) { return false; }

            foreach (IStorageParameter parameter in container.Parameters)
            {
                switch (parameter.Identifier)
                {
                    case VesselStorage.Inout.Description:
                        if (Description.IsDirty)
                        {
                            parameter.Value = ValueToConfig(Description.Value);
                            Description.ResetDirtyFlag();
                        }
                        break;

                    case "PortSetup":
                        if (PortSetup.IsDirty)
                        {
                            // A serial setup may get an 'async ' prefix here; see
                            // PreparePortSetupForSave.
                            parameter.Value = PreparePortSetupForSave(this);
                            PortSetup.ResetDirtyFlag();
                        }
                        if (HasErrors)
                        {
                            ValidatePortSetup(out var message);
                        }
                        break;

                    case VesselStorage.Inout.CableId:
                        if (CableID.IsDirty)
                        {
                            parameter.Value = ValueToConfig(CableID.Value);
                            CableID.ResetDirtyFlag();
                        }
                        break;

                    case "Enable":
                        if (_enabled.IsDirty)
                        {
                            // Written as '1' or '0', which Load reads back through int.TryParse.
                            parameter.Value = _enabled.Value ? "1" : "0";
                            _enabled.ResetDirtyFlag();
                        }
                        break;
                }
            }
            InterfaceName = container.Identifier;
            return true;
        }

        /// <summary>
        /// The comparison ignores case, so 'Not defined' and 'NOT DEFINED' both display as empty;
        /// any other text is returned unchanged.
        /// </summary>
        protected static string ValueToDisplay(string value)
        {
            return string.Equals(value, NavengineNotDefined, StringComparison.OrdinalIgnoreCase)
                ? string.Empty
                : value;
        }

        /// <summary>
        /// Null or empty becomes 'Not defined', so a field the user emptied comes back empty
        /// through ValueToDisplay.
        /// </summary>
        protected static string ValueToConfig(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                value = NavengineNotDefined;
            }

            return value;
        }
        /// <summary>
        /// Example: container 'Serial #3' and parameter Description give 'Input/Output: Possible
        /// error in parameter Serial #3.Description.'
        /// </summary>
        protected string ConstructErrorMessage(IStorageContainer container, IStorageParameter parameter)
        {
            return $"Input/Output: Possible error in parameter {container.Identifier}.{parameter.Identifier}.";              
        }

        /// <summary>
        /// Converts the stored value to T with the framework culture and compares the two. A null
        /// value, or a failed conversion (which is logged), gives false, so the caller writes the
        /// new value. Example: stored '2' and value 2 give true.
        /// </summary>
        protected static bool ValueIsEqual<T>(IStorageParameter parameter, T value)
        {
            if (value == null)
            {
                return false;
            }

            try
            {
                var v = (T) Convert.ChangeType(parameter.Value, typeof(T), ENFormat.FrameworkCulture);
                return v.Equals(value);
            }
            catch (Exception ex)
            {
                Log.Error($"{ex.GetType()}: {ex}");
                return false;
            }
        }
        
        /// <summary>
        /// A serial setup gets the 'async ' prefix unless the interface is an MRU or GNSS sensor or
        /// the setup reports IsNone. Undefined, Ethernet and Analog use the plain config string,
        /// and any other type gives an empty string.
        /// </summary>
        public static string PreparePortSetupForSave(SharedProperties properties)
        {
            var result = string.Empty;

            switch (properties.IOType)
            {
                case InterfaceType.Serial:
                    bool prefix = !properties.IsMruSensor && !properties.IsGnssSensor
                                && !properties.PortSetup.Value.IsNone;
                    result = PortSetupAsyncPrefix(properties.PortSetup.Value, prefix);
                    break;

                case InterfaceType.Undefined:
                case InterfaceType.Ethernet:
                case InterfaceType.Analog:
                    result = properties.PortSetup.Value.ToConfigString();
                    break;
            }

            return result;
        }

        /// <summary>
        /// A null setup gives an empty string, and the prefix is added only when the setup is a
        /// SerialPortSetup.
        /// </summary>
        private static string PortSetupAsyncPrefix(PortSetup portSetup, bool prefix)
        {
            var result = string.Empty;
            if (portSetup != null)
            {
                if (portSetup is SerialPortSetup)
                {
                    result = prefix
                        ? "async " + portSetup.ToConfigString()
                        : portSetup.ToConfigString();
                }
                else
                {
                    result = portSetup.ToConfigString();
                }
            }
            return result;
        }

        /// <summary>
        /// Hooks subscribed in the constructor; NmeaProperties implements both as empty.
        /// </summary>
        protected abstract void OnInitialPortSetupChanged(object sender, EventArgs e);

        protected abstract void OnPortSetupChanged(object sender, EventArgs e);
        #endregion

        #endregion
        #endregion

    }
}
