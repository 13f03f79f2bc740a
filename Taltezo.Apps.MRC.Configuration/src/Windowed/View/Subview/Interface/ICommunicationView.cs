/*
 * View for the communication page, driven mostly by request events: most of them ask the owner for
 * data such as format lists, baud rates, default port setups, data sources or address validation,
 * and the event argument types carry each request. The lookup tables are write-only properties, so
 * the owner pushes them in and the view cannot read them back. InterfaceList and
 * AvailableInterfaceList hold the entries, and InitializeList rebuilds the display, optionally
 * keeping the current selection.
 */
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.PortSetup.Enums;
using static Taltezo.CommonNG.PortSetup.SerialPortSetup;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using System;
using System.Collections.Generic;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface
{
	public interface ICommunicationView : ISubView
	{
		event EventHandler<FormatCollectionRequestEventArgs> FormatCollectionRequested;
		event EventHandler<InterfaceCollectionRequestEventArgs> InterfaceCollectionRequest;
		event EventHandler<PortDirectionCollectionRequestEventArgs> PortDirectionCollectionRequest;
		event EventHandler<AvailableIOTypesRequestEventArgs> AvailableIOTypesRequest;
		event EventHandler<BaudRatesRequestEventArgs> BaudRatesRequest;
		event EventHandler<DefaultPortSetupRequestEventArgs> DefaultPortSetupRequest;
		event EventHandler<DataSourceRequestEventArgs> DataSourceRequest;
		event EventHandler<MonitoringPointCollectionRequestEventArgs> MonitoringPointCollectionRequest;
		event EventHandler<InterfaceEnableChangedEventArgs> InterfaceEnableChanged;
		event EventHandler<RequestPortSetupTranslationEventArgs> RequestPortSetupTranslation;
		event EventHandler<InterfaceValidationRequestEventArgs> InterfaceValidationRequest;
		event EventHandler<InterfaceChangedEventArgs> InterfaceChanged;
		event EventHandler<SharedPropertiesCancelEventArgs> InvalidSerialPortClick;
		event EventHandler<SharedPropertiesCancelEventArgs> InvalidEthernetInterfaceClick;
		event EventHandler<SharedPropertiesCancelEventArgs> AdvancedEthernetInterfaceClick;
		event EventHandler<RequestDefaultIpAddressEventArgs> RequestDefaultIpAddress;
		event EventHandler<ValidateIpAddressEventArgs> RequestIpAddressValidation;

		List<SharedProperties> InterfaceList { get; set; }
		List<SharedProperties> AvailableInterfaceList { get; set; }
		void InitializeList(bool preserveSelection);

		IDictionary<ElectricalInterface, string> Electric { set; }
		IDictionary<EParity, string> Parity { set; }
		ICollection<string> DataBits { set; }
		ICollection<string> StopBits { set; }
	    IDictionary<int, string> DgnssAntennas { set; }
		string[] FlowControl { set; }
		Dictionary<string, string> Protocol { set; }
		Dictionary<string, string> ProtocolIn { set; }
		Dictionary<string, string> ProtocolOut { set; }
		Dictionary<string, string> ProtocolInOut { set; }
		Dictionary<string, string> IpAddressMap { set; }

		bool Enabled { get; set; }

		/// <summary>
		/// The conflict text comes back through message, which as an out parameter is set on every
		/// normal return.
		/// </summary>
		bool CheckForConflicts(out string message);
		void CheckInterfacePortStatus();
		/// <summary>
		/// Along with the port setup, returns a requireReload flag through an out parameter, which
		/// the caller has to check after the call.
		/// </summary>
		PortSetup CreatePortSetup(SharedProperties properties, InterfaceType ifType, out bool requireReload);
    }
}
