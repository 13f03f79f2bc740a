/*
 * View for network interface settings. It lists the interfaces, tracks the current one, and raises
 * IP validation, restore, apply and load events. The owner enables the apply and restore buttons,
 * and ShowDhcp switches the DHCP option on or off.
 */
using Taltezo.Apps.MRC.Configuration.Windowed.Controller;
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.DataEntity;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface
{
	public interface INetworkView : ISubView
	{
		event EventHandler<IpAddressValidationEventArgs> ValidatingIpAddress;
		event EventHandler RestoreRequested;
		event EventHandler ApplyRequested;
		event EventHandler LoadNetworkInfo;

		ICollection<NetworkInterfaceViewItem> InterfaceCollection { get; set; }
		NetworkInterfaceViewItem CurrentInterface { get; }
		bool ShowDhcp { get; set; }

		void EnableApplyButton(bool enable);
		void EnableRestoreButton(bool enable);
    }
}
