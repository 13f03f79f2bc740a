/*
 * Provides the shared model behind a configuration editor for a product's communication
 * interfaces: serial, UDP Ethernet and analog ports. InitializeData walks a storage tree, lets the
 * derived class decide which containers become interface entities, loads each entity and fills
 * OutList. Every later validation, conflict check and bulk update reads OutList, so InitializeData
 * has to run before them. Derived classes supply the product-specific parts through the abstract
 * members: entity creation, direction checks, offered port names and I/O types, monitoring points
 * and saving. The CreateValid* methods turn an interface's current port setup into a usable one,
 * falling back to defaults. ValidateInterface and CheckForErrors check a setup on its own and
 * against the other enabled entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.CommonNG.NMEA0183;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.CommonNG.Utils;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.i18n;
using Taltezo.Infrastructure.Utils;
using Taltezo.Rpc.ICD;
using Taltezo.Rpc.Network;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation
{
    using SolteTor.Helpers;

    /// <summary>
    /// Base for product-specific communication models. It holds the loaded interface list and
    /// shared lookup tables, and implements validation and default port creation on top of the
    /// abstract hooks.
    /// </summary>
    public abstract class CommunicationModel : Interface.ICommunicationModel
    {
        /// <summary>
        /// Inclusive range of UDP port numbers that ValidateSharedProperties rejects for both local
        /// and remote ports: 30999 through 31010, twelve values.
        /// </summary>
        private const ushort ReservedPortsStart = 30999;
        private const ushort ReservedPortsEnd = 31010;

        /// <summary>
        /// InitializeData calls this after each interface is loaded, with the loaded entity, before
        /// adding it to OutList.
        /// </summary>
        public abstract void CheckDirection(ISharedProperties properties);
        /// <summary>
        /// Returns the entity for a storage container, or null when the pair is not an interface.
        /// InitializeData first calls it with an empty identifier for each top-level container, and
        /// asks about that container's children only when this returns null.
        /// </summary>
        protected abstract ISharedProperties BuildPropertyEntity(string group, string identifier);
        /// <summary>
        /// InitializeData calls this last, once OutList is complete, with the same storage root and
        /// externals it was given.
        /// </summary>
        protected abstract void InitializeMonitoringPoints(IStorageContainer parent, IDictionary<string, IStorageContainer> externals);
        public abstract bool Save(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals);
        /// <summary>
        /// Returns the port names offered for an I/O type. CreateValidAnalogPortSetup and
        /// CreateValidSerialPortSetup take the first entry as their fallback channel or port name.
        /// </summary>
        public abstract ICollection<string> ConstructInterfaceList(InterfaceType type, ISharedProperties properties);
        public abstract IDictionary<InterfaceType, string> ConstructAvailableIOTypes(ISharedProperties properties);
        private readonly Dictionary<string, string> _sensorCollection = new Dictionary<string, string>();

        #region Properties
        /// <summary>
        /// Base set of monitoring points. ConstructMonitoringPointCollection returns copies, so
        /// changes to its result do not reach this dictionary.
        /// </summary>
        protected Dictionary<string, string> MonitoringPointCollection { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Interfaces loaded by InitializeData, in storage order. Validation, the conflict checks,
        /// GetUdpPortCount and UpdateAllInterfacesOfType all scan this list, and InitializeData
        /// clears it at its start.
        /// </summary>
        public List<SharedProperties> OutList { get; } = new List<SharedProperties>();

        /// <summary>
        /// Display text for the four electrical interfaces, including Unknown, as produced by
        /// SerialPortSetup.ElectricalInterfaceToString.
        /// </summary>
        public IDictionary<ElectricalInterface, string> Electric { get; } = new Dictionary<ElectricalInterface, string>
                                                                  {
                                                                      {
                                                                          ElectricalInterface.Unknown, 
                                                                          SerialPortSetup.ElectricalInterfaceToString(ElectricalInterface.Unknown)
                                                                      }, 
                                                                      {
                                                                          ElectricalInterface.RS232, 
                                                                          SerialPortSetup.ElectricalInterfaceToString(ElectricalInterface.RS232)
                                                                      }, 
                                                                      {
                                                                          ElectricalInterface.RS422, 
                                                                          SerialPortSetup.ElectricalInterfaceToString(ElectricalInterface.RS422)
                                                                      },
                                                                      {
                                                                          ElectricalInterface.Rs485,
                                                                          SerialPortSetup.ElectricalInterfaceToString(ElectricalInterface.Rs485)
                                                                      }
                                                                  };

        /// <summary>
        /// Choices for the serial data-bit and stop-bit lists, as text. CreateValidSerialPortSetup
        /// falls back to 8 data bits and 1 stop bit.
        /// </summary>
        public string[] DataBits { get; } = { "5", "6", "7", "8" };
        public string[] StopBits { get; } = { "1", "2" };

        /// <summary>
        /// Maps protocol names to short codes. ProtocolIn and ProtocolOut are the receive and send
        /// subsets. UNICAST is the one entry present in both, and ProtocolInOut holds just that
        /// entry.
        /// </summary>
        public Dictionary<string, string> Protocol { get; } = new Dictionary<string, string>
                                                 {
                                                     {"MULTICAST_TX", "mctx"}, 
                                                     {"MULTICAST_RX", "mcrx"}, 
                                                     {"BROADCAST_TX", "bctx"}, 
                                                     {"BROADCAST_RX", "bcrx"}, 
                                                     {"UNICAST", "uc"}
                                                 };

        public Dictionary<string, string> ProtocolIn { get; } = new Dictionary<string, string>
                                                 {
                                                     { "MULTICAST_RX", "mcrx" }, 
                                                     { "BROADCAST_RX", "bcrx" }, 
                                                     { "UNICAST", "uc" }
                                                 };

        public Dictionary<string, string> ProtocolOut { get; } = new Dictionary<string, string>
                                                 {
                                                     { "MULTICAST_TX", "mctx" }, 
                                                     { "BROADCAST_TX", "bctx" }, 
                                                     { "UNICAST", "uc" }
                                                 };

        public Dictionary<string, string> ProtocolInOut { get; } = new Dictionary<string, string>
                                                 {
                                                     { "UNICAST", "uc" }
                                                 };

        #endregion

        protected CommunicationModel()
        {
            // Parity choices are limited to None, Even and Odd, each labelled by SerialPortSetup
            // with an upper-case first letter.
            Parity = new Dictionary<SerialPortSetup.EParity, string>
                         {
                             { SerialPortSetup.EParity.None, SerialPortSetup.ParityToUpperFirstLetterString(SerialPortSetup.EParity.None) },
                             { SerialPortSetup.EParity.Even, SerialPortSetup.ParityToUpperFirstLetterString(SerialPortSetup.EParity.Even) },
                             { SerialPortSetup.EParity.Odd, SerialPortSetup.ParityToUpperFirstLetterString(SerialPortSetup.EParity.Odd) }
                         };
        }

        /// <summary>
        /// Broadcast and unicast accept any address that IPAddressUtil.IsValid approves. Multicast
        /// must parse with IPAddress.TryParse and fall in the multicast range. Any other mode fails
        /// with a fixed message. On success the message stays empty.
        /// </summary>
        public virtual bool ValidateIpAddress(NetworkTransferMode type, string address, out string message)
        {
            message = "";
            switch (type)
            {
                case NetworkTransferMode.Broadcast:
                case NetworkTransferMode.Unicast:
                    if (IPAddressUtil.IsValid(address))
                    {
                        return true;
                    }
                    message = address + " is not a valid IP address";
                    return false;
                case NetworkTransferMode.Multicast:
                    System.Net.IPAddress multicastAddress;
                    if (System.Net.IPAddress.TryParse(address, out multicastAddress) && IPAddressUtil.IsMulticastAddress(multicastAddress))
                    {
                        return true;
                    }
                    message = address + " is not a multicast address";
                    return false;
                default:
                    message = "Unsupported network type";
                    return false;
            }
        }

        /// <summary>
        /// Holds the message of the most recent failed Load during InitializeData. A later
        /// successful load does not clear it.
        /// </summary>
        public string InitializeDataErrorMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns true when an error is found, not when the data is valid. Enabled interfaces are
        /// validated in OutList order and the loop stops at the first failure. So message and
        /// HasErrors reflect only the interfaces up to that point, and disabled ones keep their
        /// HasErrors as it was.
        /// </summary>
        public bool CheckForErrors(out string message)
        {
            bool ret = false;
            int i = 0;
            message = string.Empty;
            while (!ret && i < OutList.Count)
            {
                ISharedProperties properties = OutList[i++];
                if (!properties.IsDisabled)
                {
                    // ValidateInterface leaves HasErrors alone for read-only interfaces that
                    // cannot be enabled. This line also sets it for those, to false, since they
                    // pass.
                    properties.HasErrors = !ValidateInterface(properties, out message);
                    if (properties.HasErrors)
                    {
                        // A check that fails without text gets a generic message naming the
                        // interface's display name.
                        if (string.IsNullOrEmpty(message)) 
                        { 
                            message = "Error detected for interface " + properties.DisplayName;
                        }
                        ret = true;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Runs two passes over the top-level containers. The first asks BuildPropertyEntity which
        /// containers, or children of containers, are interfaces, and keys the results by
        /// identifier. The second loads each match and appends it to OutList.
        /// </summary>
        public virtual void InitializeData(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals)
        {
            // Clearing first means a repeated call replaces the list rather than adding to it.
            OutList.Clear();
            Dictionary<string, ISharedProperties> eligibleProperties = new Dictionary<string, ISharedProperties>();
            // A foreach with an explicit element type casts each child, so every child here must
            // be a ConfigurationStorageContainer.
            foreach (ConfigurationStorageContainer container in storageContainer.ChildContainers)
            {
                var component = container.Identifier;
                // An empty identifier asks whether the whole component is one interface. Only when
                // that gives null are its children tried one by one.
                ISharedProperties prop = BuildPropertyEntity(component, string.Empty);
                if (prop == null)
                {
                    foreach (ConfigurationStorageContainer childContainer in container.ChildContainers)
                    {
                        prop = BuildPropertyEntity(component, childContainer.Identifier);
                        if (prop != null)
                        {
                            // Dictionary.Add throws when two containers share an identifier, so
                            // identifiers must be unique across both levels of the tree.
                            eligibleProperties.Add(childContainer.Identifier, prop);
                        }
                    }
                }
                else
                {
                    eligibleProperties.Add(component, prop);
                }
            }

            // The second pass follows storage order, so the order of OutList matches the order of
            // the containers in the tree.
            foreach (ConfigurationStorageContainer container in storageContainer.ChildContainers)
            {
                string errorMessage;
                ISharedProperties info;
                if (eligibleProperties.TryGetValue(container.Identifier, out info))
                {
                    // A failed load does not stop the loop. The entity is still direction-checked
                    // and added, and only the error message is kept.
                    if (!info.Load(container, externals, out errorMessage))
                    {
                        InitializeDataErrorMessage = errorMessage;
                    }
                    CheckDirection(info);
                    OutList.Add(info as SharedProperties);
                }
                else
                {
                    // When the top-level container was not itself an interface, its children are
                    // looked up by their own identifiers.
                    foreach (ConfigurationStorageContainer childContainer in container.ChildContainers)
                    {
                        if (eligibleProperties.TryGetValue(childContainer.Identifier, out info))
                        {
                            if (info != null)
                            {
                                if (!info.Load(childContainer, externals, out errorMessage))
                                {
                                    InitializeDataErrorMessage = errorMessage;
                                }
                            }
                            CheckDirection(info);
                            OutList.Add(info as SharedProperties);
                        }
                    }
                }
            }
            // Monitoring points are initialized only after OutList is complete.
            InitializeMonitoringPoints(storageContainer, externals);
        }

        public IDictionary<SerialPortSetup.EParity, string> Parity { get; }
        public TaltezoProduct Product { get; protected set; }

        /// <summary>
        /// Writes one interface into the storage child named after its InterfaceName. Nothing is
        /// written when that child does not exist.
        /// </summary>
        private void SaveProperties(ISharedProperties props, IStorageContainer container, IDictionary<string, IStorageContainer> externals)
        {
            var name = props.InterfaceName;
            var xElement = container.GetChildContainer(name);
            if (xElement != null)
            {
                props.Save(xElement, externals);
            }
        }

        /// <summary>
        /// Returns a new empty dictionary on every call, whatever the arguments.
        /// </summary>
        public IDictionary<string, string> ConstructFormatList(PropertyType propertyType, ISharedProperties properties)
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Offers only Input and InputOutput, with Output left out. Derived classes can override
        /// this to change the choices.
        /// </summary>
        public virtual IDictionary<PortDirection, string> ConstructPortDirectionDictionary(ISharedProperties properties)
        {
            var result = new Dictionary<PortDirection, string>(3) 
                {
                    { PortDirection.Input, "In" },
                    { PortDirection.InputOutput, "In/Out" }
                };
            return result;
        }

        /// <summary>
        /// Builds a fresh dictionary on each call: eleven rates from 150 to 115200 in ascending
        /// order, with text from SerialPortSetup.BaudRateToString.
        /// </summary>
        public virtual IDictionary<SerialPortSetup.EBaudRate, string> ConstructBaudRates()
        {
            Dictionary<SerialPortSetup.EBaudRate, string> result = new Dictionary<SerialPortSetup.EBaudRate, string>();
            result.Add(SerialPortSetup.EBaudRate.Baud150, SerialPortSetup.BaudRateToString(SerialPortSetup.EBaudRate.Baud150));
            result.Add(SerialPortSetup.EBaudRate.Baud300, SerialPortSetup.BaudRateToString(SerialPortSetup.EBaudRate.Baud300));
            result.Add(SerialPortSetup.EBaudRate.Baud600, SerialPortSetup.BaudRateToString(SerialPortSetup.EBaudRate.Baud600));
            result.Add(SerialPortSetup.EBaudRate.Baud1200, SerialPortSetup.BaudRateToString(SerialPortSetup.EBaudRate.Baud1200));
            result.Add(SerialPortSetup.EBaudRate.Baud2400, SerialPortSetup.BaudRateToString(SerialPortSetup.EBaudRate.Baud2400));
            result.Add(SerialPortSetup.EBaudRate.Baud4800, SerialPortSetup.BaudRateToString(SerialPortSetup.EBaudRate.Baud4800));
            result.Add(SerialPortSetup.EBaudRate.Baud9600, SerialPortSetup.BaudRateToString(SerialPortSetup.EBaudRate.Baud9600));
            result.Add(SerialPortSetup.EBaudRate.Baud19200, SerialPortSetup.BaudRateToString(SerialPortSetup.EBaudRate.Baud19200));
            result.Add(SerialPortSetup.EBaudRate.Baud38400, SerialPortSetup.BaudRateToString(SerialPortSetup.EBaudRate.Baud38400));
            result.Add(SerialPortSetup.EBaudRate.Baud57600, SerialPortSetup.BaudRateToString(SerialPortSetup.EBaudRate.Baud57600));
            result.Add(SerialPortSetup.EBaudRate.Baud115200, SerialPortSetup.BaudRateToString(SerialPortSetup.EBaudRate.Baud115200));
            return result;
        }

        /// <summary>
        /// Broadcast gets the limited broadcast address that IPAddress.Broadcast yields. Multicast
        /// gets NavEngineConnection's default sensor address, and every other mode its default PU
        /// interface address.
        /// </summary>
        public virtual string CreateValidDefaultEthernetAddress(NetworkTransferMode type)
        {
            string address;
            if (type == NetworkTransferMode.Broadcast)
            {
                address = System.Net.IPAddress.Broadcast.ToString();
            }
            else if (type == NetworkTransferMode.Multicast)
            {
                address = NavEngineConnection.DefaultSensorAddress;
            }
            else
            {
                address = NavEngineConnection.DefaultPuInterfaceAddress;
            }
            return address;
        }

        /// <summary>
        /// Dispatches on the interface type. Serial and analog results can be null when no setup
        /// exists and no port is offered. An unknown type gets an undefined setup labelled NONE and
        /// flagged IsNone.
        /// </summary>
        public PortSetup CreateValidPortSetup(InterfaceType interfaceType, ISharedProperties properties)
        {
            PortSetup portSetup;
            switch (interfaceType)
            {
                case InterfaceType.Serial:
                    portSetup = CreateValidSerialPortSetup(properties);
                    break;
                case InterfaceType.Ethernet:
                    portSetup = CreateValidEthernetPortSetup(properties);
                    break;
                case InterfaceType.Analog:
                    portSetup = CreateValidAnalogPortSetup(Product, properties);
                    break;
                default:
                    portSetup = new UndefinedPortSetup("NONE");
                    portSetup.IsNone = true;
                    break;
            }
            return portSetup;
        }

        /// <summary>
        /// Takes the first offered analog channel as a fallback. VMM and HMS products use
        /// VmsAnalogPortSetup, and all others use SeapathAnalogPortSetup. An existing setup of the
        /// matching class is rebuilt from its own values; otherwise a default is built on the
        /// fallback channel. Null is returned when there is neither.
        /// </summary>
        protected virtual PortSetup CreateValidAnalogPortSetup(TaltezoProduct product, ISharedProperties properties)
        {
            PortSetup result = null;
            string channel = string.Empty;
            var availableInterfaces = ConstructInterfaceList(InterfaceType.Analog, properties);
            if (availableInterfaces.Count > 0)
            {
                channel = availableInterfaces.First();
            }
            
            if (TaltezoProductUtils.IsVMM(product) || TaltezoProductUtils.IsHMS(product))
            {
                // An existing setup of the other analog class does not match here, so it is
                // replaced by the default.
                if (properties.PortSetup.Value is VmsAnalogPortSetup port)
                {
                    result = VmsAnalogPortSetup.Create(port.Channel, port.Interval, port.MinValue, port.MaxValue, port.ValueType);
                }
                else if (!string.IsNullOrEmpty(channel))
                {
                    // Default VMS setup: interval 250, minimum and maximum 0, value type Rpm.
                    result = VmsAnalogPortSetup.Create(channel, 250, 0d, 0d, AnalogValueType.Rpm);
                }
            }
            else
            {
                if (properties.PortSetup.Value is SeapathAnalogPortSetup port)
                {
                    // The rebuild keeps the setup's kind: function setups keep their gain and
                    // offset, and min/max setups keep their limits.
                    if (port.Type == AnalogPortType.Function)
                    {
                        result = SeapathAnalogPortSetup.CreateFunctionSetup(port.Channel, port.Gain, port.Offset, port.ValueType);
                    }
                    else
                    {
                        result = SeapathAnalogPortSetup.CreateMinMaxSetup(port.Channel, port.MinValue, port.MaxValue, port.ValueType);
                    }
                }
                else if (!string.IsNullOrEmpty(channel))
                {
                    // Default Seapath setup is a function setup with gain 0, offset 0 and value
                    // type Unknown.
                    result = SeapathAnalogPortSetup.CreateFunctionSetup(channel, 0d, 0d, AnalogValueType.Unknown);
                }
            }

            return result;
        }

        /// <summary>
        /// Starts from defaults: interface any, both ports 13001, type SimpleUnicast and the
        /// default PU address. Each default is overridden by the existing UDP setup's value when
        /// that value is set. A setup that is none, or not UDP, yields the full defaults.
        /// </summary>
        private static PortSetup CreateValidEthernetPortSetup(ISharedProperties properties)
        {
            string networkInterface = "any";
            string localPort = "13001";
            string remotePort = "13001";
            UdpPortSetup.EUdpType udpType = UdpPortSetup.EUdpType.SimpleUnicast;
            string remoteIp = NavEngineConnection.DefaultPuInterfaceAddress;

            if (properties.PortSetup.Value is UdpPortSetup port)
            {
                if (!port.IsNone)
                {
                    // The network interface is kept only when the setup is not marked invalid;
                    // otherwise it falls back to any.
                    if (!string.IsNullOrEmpty(port.UdpPortKey.NetworkInterface) &&
                        !port.IsInvalid)
                    {
                        networkInterface = port.UdpPortKey.NetworkInterface;
                    }
                    if (!string.IsNullOrEmpty(port.UdpPortKey.LocalPort))
                    {
                        localPort = port.UdpPortKey.LocalPort;
                    }
                    if (!string.IsNullOrEmpty(port.UdpPortKey.RemotePort))
                    {
                        remotePort = port.UdpPortKey.RemotePort;
                    }
                    // An enum value equal to default, numeric zero, counts as not set and keeps
                    // the SimpleUnicast default.
                    if (port.UdpType != default)
                    {
                        udpType = port.UdpType;
                    }
                    // Unlike the other fields, the remote IP is copied without a check, even when
                    // it is empty.
                    remoteIp = port.RemoteIp;
                }
            }

            return UdpPortSetup.Create(networkInterface, localPort, remotePort, udpType, remoteIp);
        }

        /// <summary>
        /// Defaults are 9600 baud, no parity, 8 data bits, 1 stop bit and RS232. Each default is
        /// replaced by the existing serial setup's value when that value differs from default, or,
        /// for the electrical interface, from Unknown. If no usable port name results, the first
        /// offered serial interface is taken. Null is returned when none is offered.
        /// </summary>
        private PortSetup CreateValidSerialPortSetup(ISharedProperties properties)
        {
            string portName = string.Empty;
            SerialPortSetup.EBaudRate baudRate = SerialPortSetup.EBaudRate.Baud9600;
            SerialPortSetup.EParity parity = SerialPortSetup.EParity.None;
            byte dataBits = 8;
            byte stopBits = 1;
            ElectricalInterface electricalInterface = ElectricalInterface.RS232;

            if (properties.PortSetup.Value is SerialPortSetup port)
            {
                if (!port.IsNone)
                {
                    // The port name is dropped when the key is none or the setup is invalid, which
                    // sends the method down the fallback path below.
                    if (!port.SerialPortKey.IsNone &&
                        !port.IsInvalid)
                    {
                        portName = port.SerialPortKey.PortName;
                    }
                    if (port.BaudRate != default)
                    {
                        baudRate = port.BaudRate;
                    }
                    if (port.Parity != default)
                    {
                        parity = port.Parity;
                    }
                    if (port.DataBits != default)
                    {
                        dataBits = port.DataBits;
                    } 
                    if (port.StopBits != default)
                    {
                        stopBits = port.StopBits;
                    }
                    if (port.ElectricalInterface != ElectricalInterface.Unknown)
                    {
                        electricalInterface = port.ElectricalInterface;
                    }
                }
            }

            if (string.IsNullOrEmpty(portName))
            {
                var availableInterfaces = ConstructInterfaceList(InterfaceType.Serial, properties);
                if (availableInterfaces.Count > 0)
                {
                    portName = availableInterfaces.First();
                    // The mapper's electrical type for the chosen port overrides the earlier
                    // choice. The text unknown maps to Unknown, user keeps the value already
                    // chosen, and any other text is parsed by SerialPortSetup. An empty result
                    // changes nothing.
                    string electricalType = NavEngineInterfaceMapper.Instance.GetElectricType(portName);
                    if (!string.IsNullOrEmpty(electricalType))
                    {
                        if (string.Equals(electricalType, "unknown", StringComparison.OrdinalIgnoreCase))
                        {
                            electricalInterface = ElectricalInterface.Unknown;
                        }
                        else if (!string.Equals(electricalType, "user", StringComparison.OrdinalIgnoreCase))
                        {
                            electricalInterface = SerialPortSetup.ParseElectricalInterface(electricalType);
                        }
                    }
                }
                else
                {
                    return null;
                }
            }

            return SerialPortSetup.Create(portName, baudRate, parity, dataBits, stopBits, electricalInterface);
        }

        /// <summary>
        /// Builds NMEA sentence or XDR filter choices for NMEA interfaces, depending on the
        /// product. Other property types get an empty list but the same dataSourceType. Entries are
        /// ordered by display text before being returned.
        /// </summary>
        public virtual IDictionary<object, string> ConstructDataSource(ISharedProperties properties, DataSourceType type, out Type dataSourceType)
        {
            Dictionary<object, string> dataSource = new Dictionary<object, string>();
            switch (type)
            {
                case DataSourceType.NmeaFilter:
                    if (properties is NmeaProperties)
                    {
                        dataSource.Add(NmeaType.Aam, NmeaTypeConversion.NmeaTypeToString(NmeaType.Aam));
                        dataSource.Add(NmeaType.Apb, NmeaTypeConversion.NmeaTypeToString(NmeaType.Apb));
                        dataSource.Add(NmeaType.Bwc, NmeaTypeConversion.NmeaTypeToString(NmeaType.Bwc));
                        dataSource.Add(NmeaType.Gga, NmeaTypeConversion.NmeaTypeToString(NmeaType.Gga));
                        dataSource.Add(NmeaType.Gsa, NmeaTypeConversion.NmeaTypeToString(NmeaType.Gsa));
                        dataSource.Add(NmeaType.Rmb, NmeaTypeConversion.NmeaTypeToString(NmeaType.Rmb));
                        dataSource.Add(NmeaType.Rmc, NmeaTypeConversion.NmeaTypeToString(NmeaType.Rmc));
                        dataSource.Add(NmeaType.Rot, NmeaTypeConversion.NmeaTypeToString(NmeaType.Rot));
                        dataSource.Add(NmeaType.Vtg, NmeaTypeConversion.NmeaTypeToString(NmeaType.Vtg));
                        dataSource.Add(NmeaType.Wcv, NmeaTypeConversion.NmeaTypeToString(NmeaType.Wcv));
                        dataSource.Add(NmeaType.Wnc, NmeaTypeConversion.NmeaTypeToString(NmeaType.Wnc));
                        dataSource.Add(NmeaType.Rma, NmeaTypeConversion.NmeaTypeToString(NmeaType.Rma));
                        dataSource.Add(NmeaType.Xte, NmeaTypeConversion.NmeaTypeToString(NmeaType.Xte));
                        dataSource.Add(NmeaType.Rpc, NmeaTypeConversion.NmeaTypeToString(NmeaType.Rpc));
                        // Products for which SupportsRelPos holds add Rbv, and also Rha unless the
                        // product is Hms.
                        if (TaltezoProductUtils.SupportsRelPos(Product))
                        {
                            dataSource.Add(NmeaType.Rbv, NmeaTypeConversion.NmeaTypeToString(NmeaType.Rbv));
                            if (Product != TaltezoProduct.Hms)
                            {
                                dataSource.Add(NmeaType.Rha, NmeaTypeConversion.NmeaTypeToString(NmeaType.Rha));
                            }
                        }
                        // Seapath products get Hdg, Pkon and the full set of Pkon and Kon
                        // sentences. 5D or heading-link products get only Hdg and Pkon. Eta is
                        // added for every product.
                        if (TaltezoProductUtils.IsSeapath(Product))
                        {
                            dataSource.Add(NmeaType.Pkonf, NmeaTypeConversion.NmeaTypeToString(NmeaType.Pkonf));
                            dataSource.Add(NmeaType.Pkonx, NmeaTypeConversion.NmeaTypeToString(NmeaType.Pkonx));
                            dataSource.Add(NmeaType.Pkons, NmeaTypeConversion.NmeaTypeToString(NmeaType.Pkons));
                            dataSource.Add(NmeaType.Pkonl, NmeaTypeConversion.NmeaTypeToString(NmeaType.Pkonl));
                            dataSource.Add(NmeaType.Pkonv, NmeaTypeConversion.NmeaTypeToString(NmeaType.Pkonv));
                            dataSource.Add(NmeaType.Pkont, NmeaTypeConversion.NmeaTypeToString(NmeaType.Pkont));
                            dataSource.Add(NmeaType.Pkonp, NmeaTypeConversion.NmeaTypeToString(NmeaType.Pkonp));
                            dataSource.Add(NmeaType.Konfmsg, NmeaTypeConversion.NmeaTypeToString(NmeaType.Konfmsg));
                            dataSource.Add(NmeaType.Konv, NmeaTypeConversion.NmeaTypeToString(NmeaType.Konv));
                            dataSource.Add(NmeaType.Hdg, NmeaTypeConversion.NmeaTypeToString(NmeaType.Hdg));
                            dataSource.Add(NmeaType.Pkon, NmeaTypeConversion.NmeaTypeToString(NmeaType.Pkon));
                            dataSource.Add(NmeaType.Pkond, NmeaTypeConversion.NmeaTypeToString(NmeaType.Pkond));
                        }
                        else if (TaltezoProductUtils.Is5D(Product) || TaltezoProductUtils.SupportsHeadingLink(Product))
                        {
                            dataSource.Add(NmeaType.Hdg, NmeaTypeConversion.NmeaTypeToString(NmeaType.Hdg));
                            dataSource.Add(NmeaType.Pkon, NmeaTypeConversion.NmeaTypeToString(NmeaType.Pkon));
                        }
                        dataSource.Add(NmeaType.Eta, NmeaTypeConversion.NmeaTypeToString(NmeaType.Eta));
                    }
                    dataSourceType = typeof(NmeaType);
                    break;
                case DataSourceType.XdrFilter:
                    if (properties is NmeaProperties)
                    {
                        dataSource.Add(XdrName.Pitch, EnumHelper.Description(XdrName.Pitch));
                        dataSource.Add(XdrName.Heave, EnumHelper.Description(XdrName.Heave));
                        dataSource.Add(XdrName.Roll, EnumHelper.Description(XdrName.Roll));
                        // Temperature is offered only for HMS products; Pitch, Heave and Roll are
                        // offered for all.
                        if (TaltezoProductUtils.IsHMS(Product))
                        {
                            dataSource.Add(XdrName.Temperature, EnumHelper.Description(XdrName.Temperature));
                        }
                    }
                    dataSourceType = typeof(XdrName);
                    break;
                default:
                    // Other filter types return an empty list, with typeof(Nullable) as the
                    // reported type.
                    dataSourceType = typeof(Nullable);
                    break;
            }
            return dataSource.OrderBy(x => x.Value).ToDictionary(x => x.Key, y => y.Value);
        }

        /// <summary>
        /// Returns a copy of MonitoringPointCollection. Analog interfaces get it without the GPS
        /// entry, and Remove does nothing when that key is absent.
        /// </summary>
        public IDictionary<string, string> ConstructMonitoringPointCollection(ISharedProperties properties)
        {
            IDictionary<string, string> result = new Dictionary<string, string>(MonitoringPointCollection);
            if (properties.IOType == InterfaceType.Analog)
            {
                result.Remove("GPS");
            }
            return result;
        }

        /// <summary>
        /// Not supported by this model; every call throws NotSupportedException.
        /// </summary>
        public void MakeInterfaceUserEditable(ref ISharedProperties readOnlyInterface)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses reflection to copy the named property from properties to every other OutList entry
        /// of exactly the same runtime type. A writable property is assigned directly. A read-only
        /// one is updated through a writable Value property on its type, so the target keeps its
        /// own wrapper object and only the wrapped value changes. An unknown property name changes
        /// nothing.
        /// </summary>
        public void UpdateAllInterfacesOfType(ISharedProperties properties, string propertyName)
        {
            Type interfaceType = properties.GetType();
            var property = interfaceType.GetProperty(propertyName);
            foreach (ISharedProperties target in OutList)
            {
                if (!ReferenceEquals(target, properties))
                {
                    Type targetInterfaceType = target.GetType();
                    // This is an exact type comparison, so subclasses and base classes of the
                    // source type are skipped.
                    if (targetInterfaceType == interfaceType)
                    {
                        var targetProperty = targetInterfaceType.GetProperty(propertyName);
                        if (targetProperty != null && targetProperty.CanWrite)
                        {
                            if (property != null)
                            {
                                targetProperty.SetValue(target, property.GetValue(properties, null), null);
                            }
                        }
                        else if (targetProperty != null)
                        {
                            PropertyInfo value = targetProperty.PropertyType.GetProperty("Value");
                            if (value != null                   
                                && value.CanWrite 
                                && property != null)
                            {
                                // Both runtime types are equal here, so property can read the
                                // target's wrapper object just as targetProperty would.
                                var oldValue = property.GetValue(target, null);
                                var newValue = property.GetValue(properties, null);
                                value.SetValue(oldValue, value.GetValue(newValue, null), null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read-only interfaces that cannot be enabled pass without any check and keep their
        /// HasErrors as it was. All others are checked by ValidateSharedProperties, and HasErrors
        /// is set from the result.
        /// </summary>
        public virtual bool ValidateInterface(ISharedProperties properties, out string message)
        {
            message = string.Empty;
            if (properties.ReadOnlyPortSetup)
            {
                if (!properties.AllowEnable)
                {
                    return true;
                }
            }

            bool result = ValidateSharedProperties(properties, out message);

            properties.HasErrors = !result;

            return result;
        }

        /// <summary>
        /// Checks by setup class: UDP, serial or analog. Any other setup class passes unchecked.
        /// Each check returns at its first failure, with a message.
        /// </summary>
        private bool ValidateSharedProperties(ISharedProperties properties, out string message)
        {
            message = string.Empty; 
            var candidatePortSetup = properties.PortSetup.Value;
            
            if (candidatePortSetup is UdpPortSetup candiateUdpPort)
            {
                // IsInvalid on a UDP setup is reported as a network interface missing on the unit.
                if (candiateUdpPort.IsInvalid)
                {
                    message = "Network interface is missing on unit";
                    return false;
                }

                if (!candiateUdpPort.ValidRemoteIp)
                {
                    message = "Invalid IP address.";
                    return false;
                }

                UdpPortSetup.EUdpType candidateType;
                // The type implied by the remote IP and the interface direction must match the
                // configured UDP type. For example, a multicast address on an Input interface
                // implies Multicast, and on an Output interface it implies JoystickMulticast.
                AnalyzeIpAddress(candiateUdpPort.RemoteIp, properties.Direction, out candidateType);
                if (!UdpPortSetup.IsProtocolMatch(candidateType, candiateUdpPort.UdpType))
                {
                    message = "IP address doesn't match type of protocol.";
                    return false;
                }

                // This direction comes from the UDP type, not from properties.Direction, and it
                // decides which port may be any.
                PortDirection direction = DirectionFromUdpType(candiateUdpPort.UdpType);

                bool isAny;
                // The remote port must be any or a number from 1025 to 65535. Any is refused when
                // the UDP type sends, that is for Output or InputOutput.
                if (InvalidPortSetting(candiateUdpPort.UdpPortKey.RemotePort, out isAny))
                {
                    message = "Invalid remote port setting.";
                    return false;
                }
                if ((direction == PortDirection.InputOutput || direction == PortDirection.Output) && isAny)
                {
                    message = "Remote port cannot be \"any\".";
                    return false;
                }

                // The same rule applies to the local port, where any is refused when the UDP type
                // receives.
                if (InvalidPortSetting(candiateUdpPort.UdpPortKey.LocalPort, out isAny))
                {
                    message = "Invalid local port setting.";
                    return false;
                }
                if ((direction == PortDirection.Input || direction == PortDirection.InputOutput) && isAny)
                {
                    message = "Local port cannot be \"any\".";
                    return false;
                }

                // This check uses properties.Direction instead: SimpleUnicast, Broadcast,
                // JoystickMulticast and Multicast setups are all refused on an in/out interface.
                switch (candiateUdpPort.UdpType)
                {
                    case UdpPortSetup.EUdpType.SimpleUnicast:
                    case UdpPortSetup.EUdpType.Broadcast:
                        if (properties.Direction == PortDirection.InputOutput)
                        {
                            message = "Cannot specify broadcast when direction is in/out.";
                            return false;
                        }
                        break;
                    case UdpPortSetup.EUdpType.JoystickMulticast:
                    case UdpPortSetup.EUdpType.Multicast:
                        // Multicast
                        if (properties.Direction == PortDirection.InputOutput)
                        {
                            message = "Cannot specify multicast when direction is in/out.";
                            return false;
                        }
                        break;
                }

                // A port that is any or cannot be parsed gives null. A lifted comparison with null
                // is false, so such ports skip the reserved-range check. For example, local port
                // 31000 is rejected and 31011 is accepted.
                ushort? candidateLocalPort = GetLocalEthernetPort(properties.PortSetup.Value);
                ushort? candidateRemotePort = GetRemoteEthernetPort(properties.PortSetup.Value);

                if (candidateLocalPort >= ReservedPortsStart && candidateLocalPort <= ReservedPortsEnd)
                {
                    message = "The port setting is reserved and cannot be used.";
                    return false;
                }
                if (candidateRemotePort >= ReservedPortsStart && candidateRemotePort <= ReservedPortsEnd)
                {
                    message = "The port setting is reserved and cannot be used.";
                    return false;
                }

                // Conflicts are checked against the other enabled Ethernet interfaces in OutList.
                // Two interfaces share a network interface when either one is any or their names
                // match ignoring case.
                var candidateNetworkInterface = GetNetworkInterface(properties.PortSetup.Value);
                foreach (var currentUdp in OutList.Where(candidate => !candidate.IsDisabled && candidate.IOType == InterfaceType.Ethernet))
                {
                    if (ReferenceEquals(currentUdp, properties))
                    {
                        continue;
                    }

                    var currentLocalPort = GetLocalEthernetPort(currentUdp.PortSetup.Value);
                    ushort? currentRemotePort = GetRemoteEthernetPort(currentUdp.PortSetup.Value);

                    var currentNetworkInterface = GetNetworkInterface(currentUdp.PortSetup.Value);
                    if (string.Equals(candidateNetworkInterface, "any", StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(currentNetworkInterface, "any", StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(candidateNetworkInterface, currentNetworkInterface, StringComparison.OrdinalIgnoreCase))
                    {
                        // A receiving candidate clashes with another interface on the same local
                        // port unless both are Unicast and their remote IPs differ. For example,
                        // two Unicast interfaces on local port 13001 with different remote IPs are
                        // allowed; if either one is Multicast, they clash.
                        if (properties.Direction == PortDirection.Input ||
                            properties.Direction == PortDirection.InputOutput)
                        {
                            // localport should not be equal currentUdp's local port
                            if (candidateLocalPort.HasValue && currentLocalPort.HasValue)
                            {
                                if (candidateLocalPort == currentLocalPort)
                                {
                                    // commonType stays Unknown when the two UDP types differ, and
                                    // that always counts as a clash here.
                                    UdpPortSetup.EUdpType commonType;
                                    bool sameRemote = IsEqualRemoteAddress(properties.PortSetup.Value, currentUdp.PortSetup.Value, out commonType);
                                    if (commonType != UdpPortSetup.EUdpType.Unicast || sameRemote)
                                    {
                                        message = "The port settings are used by " + currentUdp.DisplayName;
                                        return false;
                                    }
                                }
                            }
                        }
                        
                        // Extra rules by the candidate's direction: an Output interface must not
                        // share a local port, and an in/out interface must not share a remote port
                        // either.
                        switch (properties.Direction)
                        {
                            case PortDirection.Output:
                                // candidateLocalPort should not be equal currentLocalPort
                                if (candidateLocalPort.HasValue && currentLocalPort.HasValue)
                                {
                                    if (candidateLocalPort == currentLocalPort)
                                    {
                                        message = "The port settings are used by " + currentUdp.DisplayName;
                                        return false;
                                    }
                                }
                                break;
                            case PortDirection.InputOutput:
                                // candidateRemotePort should not be equal currentRemotePort
                                if (candidateRemotePort.HasValue && currentRemotePort.HasValue)
                                {
                                    if (candidateRemotePort == currentRemotePort)
                                    {
                                        message = "The port settings are used by " + currentUdp.DisplayName;
                                        return false;
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            else if (candidatePortSetup is SerialPortSetup candidateSerialPort)
            {

                // The serial setup must not be invalid, and its port name must not be used by
                // another enabled serial interface. Names are compared ignoring case, so COM1 and
                // com1 clash.
                SerialPortKey candidateSerialPortKey = candidateSerialPort.SerialPortKey;
                if (candidateSerialPort.IsInvalid)
                {
                    message = "Communication port is missing on unit";
                    return false;
                }
                foreach (var current in OutList.Where(candidate => !candidate.IsDisabled && candidate.IOType == InterfaceType.Serial))
                {
                    if (ReferenceEquals(properties, current))
                    {
                        continue;
                    }

                    // Other entries whose port key is not a SerialPortKey are skipped.
                    SerialPortKey currentKey = current.PortSetup.Value.PortKey as SerialPortKey;
                    if (currentKey != null && string.Equals(candidateSerialPortKey.PortName, currentKey.PortName, StringComparison.OrdinalIgnoreCase))
                    {
                        message = "The port settings are used by " + current.DisplayName;
                        return false;
                    }
                }
            }
            else if (candidatePortSetup is AnalogPortSetup candidateAnalogPort)
            {
                if (candidateAnalogPort.IsInvalid)
                {
                    message = "Communication port is missing on unit";
                    return false;
                }

                // Min/max setups need both limits to be numbers. Function setups need gain and
                // offset to be numbers within -1000 to 1000 inclusive, so 1000 passes and 1000.5
                // fails. Any other analog type fails.
                switch (candidateAnalogPort.Type)
                {
                    case AnalogPortType.MinMax:
                        if (double.IsNaN(candidateAnalogPort.MinValue))
                        {
                            message = "Minimum value is not a valid number";
                            return false;
                        }
                        if (double.IsNaN(candidateAnalogPort.MaxValue))
                        {
                            message = "Maximum value is not a valid number";
                            return false;
                        }
                        break;
                    case AnalogPortType.Function:
                        if (double.IsNaN(candidateAnalogPort.Gain))
                        {
                            message = "Gain is not a valid number";
                            return false;
                        }
                        if (candidateAnalogPort.Gain < -1000 || candidateAnalogPort.Gain > 1000)
                        {
                            message = "Gain has to be in the range [-1000.00, 1000.00]";
                            return false;
                        }

                        if (double.IsNaN(candidateAnalogPort.Offset))
                        {
                            message = "Offset is not a valid number";
                            return false;
                        }
                        if (candidateAnalogPort.Offset < -1000 || candidateAnalogPort.Offset > 1000)
                        {
                            message = "Offset has to be in the range [-1000.00, 1000.00]";
                            return false;
                        }
                        break;
                    default:
                        message = "Analog port is of unknown type";
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps a UDP type to the direction it implies. Broadcast and Multicast receive;
        /// SimpleUnicast and JoystickMulticast send; Unicast, PuTtPortComplex and Anchor do both;
        /// anything else is Undefined.
        /// </summary>
        private static PortDirection DirectionFromUdpType(UdpPortSetup.EUdpType udpType)
        {
            switch (udpType)
            {
                case UdpPortSetup.EUdpType.Broadcast:
                case UdpPortSetup.EUdpType.Multicast: return PortDirection.Input;
                case UdpPortSetup.EUdpType.SimpleUnicast:
                case UdpPortSetup.EUdpType.JoystickMulticast: return PortDirection.Output;
                case UdpPortSetup.EUdpType.Unicast:
                case UdpPortSetup.EUdpType.PuTtPortComplex:
                case UdpPortSetup.EUdpType.Anchor: return PortDirection.InputOutput;
                default: return PortDirection.Undefined;
            }
        }

        /// <summary>
        /// Counts the other enabled Ethernet interfaces that use the same port as this setup.
        /// Entries with the same PortNumber, the setup itself included, are not counted. Input
        /// setups are compared by local port and all others by remote port, as exact strings.
        /// Throws ArgumentException for a setup that is not an MrcUdpPortSetup.
        /// </summary>
        protected int GetUdpPortCount(UdpPortSetup portSetup)
        {
            MRCLibrary.Network.MrcUdpPortSetup port = portSetup as MRCLibrary.Network.MrcUdpPortSetup;
            if (port == null)
            {
                throw new ArgumentException("Expecting MrcUdpPortSetup", "portSetup");
            }

            int configuredSameRemotePorts = 0;
            var availableBroadcastInterfaces = OutList.Where(candidate => !candidate.IsDisabled && candidate.IOType == InterfaceType.Ethernet);
            PortDirection candidateDirection = port.Direction;
            int candidatePortNumber = port.PortNumber;
            foreach (var properties in availableBroadcastInterfaces)
            {
                MRCLibrary.Network.MrcUdpPortSetup currentPort = properties.PortSetup.Value as MRCLibrary.Network.MrcUdpPortSetup;
                if (currentPort != null && candidatePortNumber != currentPort.PortNumber)
                {
                    PortDirection currentDirection = currentPort.Direction;
                    // For example, an Input candidate with local port 13001 and an Output entry
                    // with remote port 13001 count as one match.
                    string compareCandidate = candidateDirection == PortDirection.Input ? port.Key.LocalPort : port.Key.RemotePort; 
                    string compareCurrent = currentDirection == PortDirection.Input ? currentPort.Key.LocalPort : currentPort.Key.RemotePort;
                    if (string.Equals(compareCandidate, compareCurrent, StringComparison.Ordinal))
                    {
                        configuredSameRemotePorts++;
                    }
                }
            }

            return configuredSameRemotePorts;
        }

        /// <summary>
        /// Returns null when the setup has no UdpPortKey, or when the local port is not a number
        /// from 0 to 65535, such as any.
        /// </summary>
        private static ushort? GetLocalEthernetPort(PortSetup portSetup)
        {
            UdpPortKey udpKey = portSetup.PortKey as UdpPortKey;
            ushort result;

            if (udpKey == null || 
                !ushort.TryParse(udpKey.LocalPort, out result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Works the same way as GetLocalEthernetPort, but for the remote port.
        /// </summary>
        private static ushort? GetRemoteEthernetPort(PortSetup portSetup)
        {
            UdpPortKey udpKey = portSetup.PortKey as UdpPortKey;
            ushort result;

            if (udpKey == null ||
                !ushort.TryParse(udpKey.RemotePort, out result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string for setups without a UdpPortKey. The conflict check then
        /// compares that empty name like any other.
        /// </summary>
        private static string GetNetworkInterface(PortSetup portSetup)
        {
            UdpPortKey udpKey = portSetup.PortKey as UdpPortKey;
            if (udpKey != null)
            {
                return udpKey.NetworkInterface;
            }
            return string.Empty;
        }

        /// <summary>
        /// Reports whether both UDP setups have the same remote IP string, compared exactly.
        /// commonType is their shared UDP type when the types are equal, and Unknown otherwise.
        /// Non-UDP input gives false and Unknown.
        /// </summary>
        private static bool IsEqualRemoteAddress(PortSetup candidate1, PortSetup candidate2, out UdpPortSetup.EUdpType commonType)
        {
            UdpPortSetup port1 = candidate1 as UdpPortSetup;
            UdpPortSetup port2 = candidate2 as UdpPortSetup;
            commonType = UdpPortSetup.EUdpType.Unknown;

            if (port1 != null && port2 != null)
            {
                if (port1.UdpType == port2.UdpType)
                {
                    commonType = port1.UdpType;
                }
                return port1.RemoteIp.Equals(port2.RemoteIp);
            }
            return false;
        }

        /// <summary>
        /// Derives a UDP type from an address and a direction. Multicast addresses give Multicast
        /// when receiving and JoystickMulticast when sending. Addresses that
        /// IPAddressUtil.IsBroadcastAddress accepts with the arguments shown give Broadcast or
        /// SimpleUnicast. All other addresses give Unicast, and an unparsable address leaves
        /// Unknown.
        /// </summary>
        private static void AnalyzeIpAddress(string address, PortDirection direction, out UdpPortSetup.EUdpType type)
        {
            type = UdpPortSetup.EUdpType.Unknown;
            // InputOutput counts as incoming, so it picks the receiving type.
            bool incoming = (direction == PortDirection.Input || direction == PortDirection.InputOutput);
            System.Net.IPAddress candidate;
            if (!System.Net.IPAddress.TryParse(address, out candidate))
            {
                // Should not be possible, we test it elsewhere
                return;
            }

            if (IPAddressUtil.IsMulticastAddress(candidate))
            {
                type = incoming ? UdpPortSetup.EUdpType.Multicast : UdpPortSetup.EUdpType.JoystickMulticast;
            }
            else if (IPAddressUtil.IsBroadcastAddress(candidate, 24, null))
            {
                type = incoming ? UdpPortSetup.EUdpType.Broadcast : UdpPortSetup.EUdpType.SimpleUnicast;
            }
            else
            {
                type = UdpPortSetup.EUdpType.Unicast;
            }
        }

        /// <summary>
        /// Returns true for an error. Any is not an error and sets isAny. Otherwise the text must
        /// parse as an integer in the framework culture and lie between 1025 and 65535. For
        /// example, 1024 and 70000 are errors, while 1025 is not.
        /// </summary>
        private static bool InvalidPortSetting(string candidate, out bool isAny)
        {
            bool isError = false;
            if (!UdpPortSetup.IsPortAny(candidate))
            {
                isAny = false;
                int candidateInt;
                if (int.TryParse(candidate, System.Globalization.NumberStyles.Integer, ENFormat.FrameworkCulture, out candidateInt))
                {
                    // Port 0 - 1024 are reserved for special stuff
                    isError = (candidateInt <= 1024 || candidateInt > ushort.MaxValue);
                }
                else
                {
                    isError = true;
                }
            }
            else
            {
                // Is any
                isAny = true;
            }

            return isError;
        }

        /// <summary>
        /// raw selects the configuration string instead of the display string. A missing port
        /// setup, or one without a value, gives NONE.
        /// </summary>
        public string TranslatePortString(ISharedProperties properties, bool raw)
        {
            if (properties.PortSetup?.Value != null)
            {
                if (!raw)
                {
                    return properties.PortSetup.Value.ToDisplayString();
                }

                return properties.PortSetup.Value.ToConfigString();
            }
            else
            {
                return "NONE";
            }
        }
    }
}
