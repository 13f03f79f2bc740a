/*
 * Base contract for configuration pages: showing and hiding, a DataChanged event, the product, and
 * setup from named panel specifications plus a position and visibility for each control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View
{
	public interface ISubView
	{
		event EventHandler DataChanged;

	    void ShowView();
	    void HideView();

	    TaltezoProduct Product { get; }

		void SetControlProperties(string controlName, Point location, bool visible);
		void InitializeView(IDictionary<string, ConfigurationPanelSpecification> panels);
	}
}
