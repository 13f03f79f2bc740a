/*
 * Vessel geometry view that raises shape-type and survey-origin change events, fills its shape
 * list from a shape-to-label map, and can disable its input fields.
 */
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using SolteTor.Ui.Drawing;
using System;
using System.Collections.Generic;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface
{
    public interface IVesselGeometryView : IBaseVesselView
    {
        event EventHandler<VesselShapeTypeChangedEventArgs> VesselShapeTypeChanged;
	    event EventHandler SurveyOriginChanged;

	    void PopulateShapeList(IDictionary<SymbolShape, string> shapes);
	    void DisableInputFields(bool disabled);
    }
}
