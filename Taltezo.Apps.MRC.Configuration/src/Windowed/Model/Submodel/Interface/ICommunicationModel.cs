/*
 * Model side of the communication page. It loads interface settings from a storage container and a
 * set of named external containers, and Save takes the same container-and-externals pair. It
 * exposes the lookup tables a view needs to fill its choices, such as electrical interface,
 * parity, data and stop bits and protocols. It also builds lists, defaults and validation results
 * for a single interface, passed in as ISharedProperties. Each validation call returns a bool and
 * hands back a message through an out parameter.
 */
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.PortSetup.Enums;
using static Taltezo.CommonNG.PortSetup.SerialPortSetup;
using Taltezo.Infrastructure;
using Taltezo.Sensors.MRUV;
using Taltezo.UI.Core.AppInfo;
using System;
using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface
{
    public interface ICommunicationModel
    {
        List<SharedProperties> OutList { get; }

        void InitializeData(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals);
        IDictionary<ElectricalInterface, string> Electric { get; }
        IDictionary<EParity, string> Parity { get; }
        string[] DataBits { get; }
        string[] StopBits { get; }
        Dictionary<string, string> Protocol { get; }
        Dictionary<string, string> ProtocolIn { get; }
        Dictionary<string, string> ProtocolOut { get; }
        Dictionary<string, string> ProtocolInOut { get; }
        
        TaltezoProduct Product { get; }

        bool Save(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals);
	    IDictionary<string, string> ConstructFormatList(PropertyType propertyType, ISharedProperties properties);
	    ICollection<string> ConstructInterfaceList(InterfaceType type, ISharedProperties properties);
	    IDictionary<PortDirection, string> ConstructPortDirectionDictionary(ISharedProperties properties);
	    IDictionary<EBaudRate, string> ConstructBaudRates();
	    IDictionary<InterfaceType, string> ConstructAvailableIOTypes(ISharedProperties properties);
	    string CreateValidDefaultEthernetAddress(NetworkTransferMode type);
	    PortSetup CreateValidPortSetup(InterfaceType interfaceType, ISharedProperties properties);
	    /// <summary>
	    /// Keys come back typed only as object, with a separate Type returned through
	    /// dataSourceType; the DataSourceType argument selects which list is built.
	    /// </summary>
	    IDictionary<object, string> ConstructDataSource(ISharedProperties properties, DataSourceType type, out Type dataSourceType);
	    IDictionary<string, string> ConstructMonitoringPointCollection(ISharedProperties properties);
	    /// <summary>
	    /// Takes the interface by ref, so an implementation may replace the caller's reference with
	    /// a different, editable instance instead of changing the one passed in.
	    /// </summary>
	    void MakeInterfaceUserEditable(ref ISharedProperties readOnlyInterface);
	    /// <summary>
	    /// Gives the model a chance to update the PortSetup data in the string for readable presentation
	    /// </summary>
	    /// <param name="properties">The shared properties (interface) used</param>
	    /// <param name="raw">True: Only the port setup string, False: "already existing/None" plus the port setup string</param>
	    /// <returns>The translated port string</returns>
	    string TranslatePortString(ISharedProperties properties, bool raw);
	    void UpdateAllInterfacesOfType(ISharedProperties properties, string propertyName);
	    /// <summary>
	    /// The out message is assigned on every normal return, so callers can read it whether
	    /// validation passes or fails.
	    /// </summary>
	    bool ValidateInterface(ISharedProperties properties, out string message);
	    bool ValidateIpAddress(NetworkTransferMode type, string address, out string message);
		string InitializeDataErrorMessage { get; }
		bool CheckForErrors(out string message);

        void CheckDirection(ISharedProperties properties);
    }
}
