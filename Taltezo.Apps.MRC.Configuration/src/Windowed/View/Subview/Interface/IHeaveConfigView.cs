/*
 * Heave settings view matching IHeaveConfigModel. Period, damping, filter and filter mode are
 * exposed as DirtyValue wrappers rather than plain values, and the filter choices are pushed in
 * through a write-only map. It raises an option-changed event and a filter validation request.
 */
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.Infrastructure.Config;
using System;
using System.Collections.Generic;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface
{
    public interface IHeaveConfigView : ISubView, IDisposable
    {
        event EventHandler HeaveOptionChanged;
        event EventHandler<FilterValidationEventArgs> FilterValidationRequest;

        bool ShowWarning { get; set; }
        DirtyValue<double> HeavePeriod { get; }
        DirtyValue<double> HeaveDamping { get; }
        DirtyValue<int> HeaveFilter { get; }
        bool HeaveFilterEnabled { get; set; }
        DirtyValue<bool> FilterMode { get; }

        bool AutomaticHeaveSelected { set; }
        Dictionary<int, string> FilterDataSource { set; }
        bool HeaveDampingVisible { get; set; }

        void OverridePeriodAndDamping(double period, double damping);

        void ShowGeneralPurposeWarning(bool showWarning);

    }
}
