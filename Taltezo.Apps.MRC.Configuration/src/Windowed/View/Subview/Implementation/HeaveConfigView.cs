/*
 * Lets the user edit heave filter settings: period, damping, roll/pitch dependence, filter option
 * and filter mode, each held in a DirtyValue. Values pushed in from outside raise
 * InitialValueChanged, whose handlers copy the current Value into the matching control. User edits
 * flow the other way: combo, checkbox and text-box handlers write the DirtyValues, and the text
 * boxes first ask FilterValidationRequest subscribers whether the number is acceptable. Every
 * DirtyValue's ValueChanged is routed to the base OnDataChanged overload, so any accepted edit is
 * reported the same way.
 */
using System;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Common;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.Infrastructure.Config;
using Taltezo.Infrastructure.i18n;
using Taltezo.UI.Core;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    public partial class HeaveConfigView : BaseView, IHeaveConfigView
    {
        /// <summary>
        /// As a .NET custom numeric format, this gives one to two decimals: 3 shows as "3.0", 3.456
        /// as "3.46".
        /// </summary>
        private const string PrecisionString = "0.0#";
        /// <summary>
        /// Decimal count passed to StringToDouble on TextChanged; the Validating handlers parse
        /// with StringToFloat instead.
        /// </summary>
        private const int Precision = 2;

        /// <summary>
        /// Each DirtyValue gets two subscriptions: InitialValueChanged mirrors the value into its
        /// control, ValueChanged forwards to OnDataChanged.
        /// </summary>
        public HeaveConfigView()
            : base(Taltezo.UI.Core.AppInfo.TaltezoProduct.MRU)
        {
            HeavePeriod = new DirtyValue<double>();
            HeavePeriod.InitialValueChanged += OnHeavePeriodInitialValueChanged;
            HeavePeriod.ValueChanged += OnDataChanged;

            HeaveDamping = new DirtyValue<double>();
            HeaveDamping.InitialValueChanged += OnHeaveDampingInitialValueChanged;
            HeaveDamping.ValueChanged += OnDataChanged;

            RollPitchDependent = new DirtyValue<bool>();
            RollPitchDependent.InitialValueChanged += OnRollPitchDependentInitialValueChanged;
            RollPitchDependent.ValueChanged += OnDataChanged;

            HeaveFilter = new DirtyValue<int>();
            HeaveFilter.InitialValueChanged += OnHeaveFilterInitialValueChanged;
            HeaveFilter.ValueChanged += OnDataChanged;

            FilterMode = new DirtyValue<bool>();
            FilterMode.InitialValueChanged += OnFilterModeInitialValueChanged;
            FilterMode.ValueChanged += OnDataChanged;

            InitializeComponent();

            // Puts the general-purpose warning on the same spot as warningBox so they overlap;
            // ShowGeneralPurposeWarning leaves it untouched while warningBox is visible.
            grpGeneralPurposeFilterWarning.Location = warningBox.Location;
        }

        public event EventHandler HeaveOptionChanged;
        public event EventHandler<FilterValidationEventArgs> FilterValidationRequest;

        public bool ShowWarning { get { return warningBox.Visible; } set { warningBox.Visible = value; } }

        public DirtyValue<double> HeavePeriod { get; }

        public DirtyValue<double> HeaveDamping { get; }

        public DirtyValue<bool> RollPitchDependent { get; }

        public DirtyValue<int> HeaveFilter { get; }

        public bool HeaveFilterEnabled
        {
            get { return heaveOption.Enabled; }
            set { heaveOption.Enabled = value; }
        }

        public DirtyValue<bool> FilterMode { get; }

        /// <summary>
        /// Write-only; true hides the period and damping inputs together with their labels and
        /// unit.
        /// </summary>
        public bool AutomaticHeaveSelected
        {
            set
            {
                heaveDamping.Visible = !value;
                lblDamping.Visible = !value;
                heavePeriod.Visible = !value;
                lblPeriod.Visible = !value;
                lblPeriodUnit.Visible = !value;
            }
        }

        /// <summary>
        /// Dictionary keys become the combo's SelectedValue (read into HeaveFilter) and dictionary
        /// values the displayed text.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> FilterDataSource
        {
            set
            {
                heaveOption.DataSource = DataSourceFromObject(value);
                heaveOption.DisplayMember = "Value";
                heaveOption.ValueMember = "Key";
            }
        }

        public bool HeaveDampingVisible
        {
            get { return heaveDamping.Visible; }
            set
            {
                heaveDamping.Visible = value;
                lblDamping.Visible = value;
            }
        }

        /// <summary>
        /// Writes both Values and then the box texts; setting Text raises TextChanged, which
        /// validates the new text again through ValidatePeriod or ValidateDamping. A negative
        /// period is shown as an empty box.
        /// </summary>
        public void OverridePeriodAndDamping(double period, double damping)
        {
            HeavePeriod.Value = period;
            heavePeriod.Text = HeavePeriod.Value < 0 ? string.Empty : ENFormat.DoubleToString(HeavePeriod.Value, PrecisionString);

            HeaveDamping.Value = damping;
            heaveDamping.Text = ENFormat.DoubleToString(HeaveDamping.Value, PrecisionString);
        }

        /// <summary>
        /// While the heave warning is visible the request is ignored, so the overlapping boxes do
        /// not both show.
        /// </summary>
        public void ShowGeneralPurposeWarning(bool showWarning)
        {
            if (warningBox.Visible)
            {
                return;
            }

            grpGeneralPurposeFilterWarning.Visible = showWarning;
        }

        private void OnHeaveOptionSelectionChanged(object sender, EventArgs e)
        {
            // With an item selected its key is used; with none selected but in advanced mode,
            // AdvancedItem (set from HeaveFilter in OnHeaveFilterInitialValueChanged) is used;
            // otherwise the filter falls back to 1.
            if (heaveOption.SelectedIndex >= 0)
            {
                HeaveFilter.Value = (int)heaveOption.SelectedValue;
            }
            else if (heaveOption.InAdvancedMode)
            {
                HeaveFilter.Value = (int)heaveOption.AdvancedItem;
            }
            else
            {
                HeaveFilter.Value = 1;
            }

            // The warning appears only for the first list entry, and HeaveOptionChanged is raised
            // after HeaveFilter already holds the new value.
            ShowGeneralPurposeWarning(heaveOption.SelectedIndex == 0);
            OnHeaveOptionChanged(e);
        }

        private void OnHeaveOptionChanged(EventArgs e)
        {
            HeaveOptionChanged?.Invoke(this, e);
        }

        private void OnFilterValidationRequest(FilterValidationEventArgs e)
        {
            FilterValidationRequest?.Invoke(this, e);
        }

        /// <summary>
        /// On leaving the box, resetControl is true: rejected text is replaced by the last accepted
        /// value, and focus is never held because e.Cancel is not set.
        /// </summary>
        private void OnHeavePeriodValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var period = ENFormat.StringToFloat(heavePeriod.Text);
            ValidatePeriod(heavePeriod, period, true);
        }

        private void OnHeaveDampingValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var damping = ENFormat.StringToFloat(heaveDamping.Text);
            ValidateDamping(heaveDamping, damping, true);
        }

        /// <summary>
        /// Builds a period-only request with the damping slot NaN and flagged false; subscribers
        /// set Valid and Message. Typing "12.5" validates "1", "12", "12." and "12.5" in turn;
        /// rejected steps show an error icon but leave HeavePeriod unchanged. If the final text is
        /// still rejected on leaving, the box reverts, for example to "10.0".
        /// </summary>
        private void ValidatePeriod(Control control, double period, bool resetControl)
        {
            var eventArgs = new FilterValidationEventArgs(double.NaN, false, period, true, -1);
            OnFilterValidationRequest(eventArgs);

            if (!eventArgs.Valid)
            {
                if (resetControl)
                {
                    periodErrorProvider.SetError(control, string.Empty);
                    heavePeriod.Text = ENFormat.DoubleToString(HeavePeriod.Value, PrecisionString);
                }
                else
                {
                    periodErrorProvider.SetError(control, eventArgs.Message);
                    periodErrorProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
                }
                return;
            }

            periodErrorProvider.SetError(control, string.Empty);

            // Only an accepted value reaches the DirtyValue, which raises ValueChanged and so
            // OnDataChanged.
            HeavePeriod.Value = period;
        }

        /// <summary>
        /// Same flow as ValidatePeriod, with the damping slot filled and the period slot NaN.
        /// </summary>
        private void ValidateDamping(Control control, double damping, bool resetControl)                                                           
        {
            var eventArgs = new FilterValidationEventArgs(damping, true, double.NaN, false, -1);                                               
            OnFilterValidationRequest(eventArgs);

            if (!eventArgs.Valid)
            {
                if (resetControl)
                {
                    dampingErrorProvider.SetError(control, string.Empty);
                    heaveDamping.Text = ENFormat.DoubleToString(HeaveDamping.Value, PrecisionString);
                }
                else
                {
                    dampingErrorProvider.SetError(control, eventArgs.Message);
                    dampingErrorProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
                }
                return;
            }
            dampingErrorProvider.SetError(control, string.Empty);
            HeaveDamping.Value = damping;
        }

        /// <summary>
        /// The single checkbox drives both RollPitchDependent and FilterMode, so one click can
        /// raise OnDataChanged twice.
        /// </summary>
        private void OnRollPitchCheckChanged(object sender, EventArgs e)
        {
            RollPitchDependent.Value = rollPitchDependent.Checked;
            FilterMode.Value = rollPitchDependent.Checked;
        }

        /// <summary>
        /// Runs on every keystroke with resetControl false, so invalid text stays in the box with
        /// its error shown.
        /// </summary>
        private void OnHeavePeriodChanged(object sender, EventArgs e)
        {
            var period = ENFormat.StringToDouble(heavePeriod.Text, Precision);

            ValidatePeriod(heavePeriod, period, false);
        }

        private void OnHeaveDampingChanged(object sender, EventArgs e)
        {
            var damping = ENFormat.StringToDouble(heaveDamping.Text, Precision);

            ValidateDamping(heaveDamping, damping, false);
        }

        private void OnFilterModeInitialValueChanged(object sender, EventArgs e)
        {
            // Setting Checked raises CheckedChanged when the state changes, which writes the same
            // bool back into both DirtyValues.
            rollPitchDependent.Checked = FilterMode.Value;
        }

        private void OnHeaveFilterInitialValueChanged(object sender, EventArgs e)
        {
            // AdvancedItem is kept equal to the filter so the selection handler can recover it
            // when no list index is selected.
            heaveOption.AdvancedItem = HeaveFilter.Value;
            heaveOption.SelectedValue = HeaveFilter.Value;
        }

        private void OnRollPitchDependentInitialValueChanged(object sender, EventArgs e)
        {
            rollPitchDependent.Checked = RollPitchDependent.Value;
        }

        private void OnHeaveDampingInitialValueChanged(object sender, EventArgs e)
        {
            heaveDamping.Text = ENFormat.DoubleToString(HeaveDamping.Value, PrecisionString);
        }

        private void OnHeavePeriodInitialValueChanged(object sender, EventArgs e)
        {
            // Negative periods are shown as an empty box rather than a number.
            heavePeriod.Text = HeavePeriod.Value < 0 ? string.Empty : ENFormat.DoubleToString(HeavePeriod.Value, PrecisionString);
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            OnDataChanged(e);
        }

        private void grpGeneralPurposeFilterWarning_VisibleChanged(object sender, EventArgs e)
        {
        }
    }
}
