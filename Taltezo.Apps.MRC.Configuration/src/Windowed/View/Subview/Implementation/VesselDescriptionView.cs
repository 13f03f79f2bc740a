using System;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.Infrastructure.Config;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.WinForms.Controls;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    public partial class VesselDescriptionView : BaseView, IVesselDescriptionView
    {
        private bool _showMetarAirportCode;

        public VesselDescriptionView(TaltezoProduct p)
            : base(p)
        {
            // The fields are created before InitializeComponent. Each takes a lambda so the text
            // box is looked up only when a value arrives, after the controls exist.
            VesselDescription = CreateField(() => txtDescription);
            VesselName = CreateField(() => txtName);
            VesselOwner = CreateField(() => txtOwner);
            CountryOfOrigin = CreateField(() => txtCountry);
            MMSI = CreateField(() => txtMmsi);
            IMONumber = CreateField(() => txtImo);
            MetarLocationCode = CreateField(() => txtMetarLocationCode);

            InitializeComponent();

            // The METAR row starts hidden.
            ShowMetarAirporCode = false;
        }

        public DirtyValue<string> VesselDescription { get; }

        public DirtyValue<string> VesselName { get; }

        public DirtyValue<string> VesselOwner { get; }

        public DirtyValue<string> CountryOfOrigin { get; }

        public DirtyValue<string> MMSI { get; }

        public DirtyValue<string> IMONumber { get; }

        public DirtyValue<string> MetarLocationCode { get; }

        public bool ShowMetarAirporCode
        {
            get { return _showMetarAirportCode; }
            set
            {
                _showMetarAirportCode = value;
                lblMetarLocationCode.Visible = value;
                txtMetarLocationCode.Visible = value;
            }
        }

        private DirtyValue<string> CreateField(Func<StxTextBox> textBox)
        {
            var field = new DirtyValue<string>();
            // A loaded initial value is written to the box with events suspended, so it does not
            // flow back through OnFieldTextChanged as an edit.
            field.InitialValueChanged += (sender, e) =>
            {
                SuspendEvents();
                textBox().Text = field.Value;
                ResumeEvents();
            };
            // Changes to Value are reported as DataChanged.
            field.ValueChanged += OnDataChanged;
            return field;
        }

        private void OnFieldTextChanged(object sender, EventArgs e)
        {
            if (EventsSuspended)
            {
                return;
            }

            var textBox = (StxTextBox)sender;
            // Maps the sending box to its field. Every text box in the designer file is wired to
            // this handler.
            if (textBox == txtDescription) VesselDescription.Value = textBox.Text;
            else if (textBox == txtName) VesselName.Value = textBox.Text;
            else if (textBox == txtOwner) VesselOwner.Value = textBox.Text;
            else if (textBox == txtCountry) CountryOfOrigin.Value = textBox.Text;
            else if (textBox == txtMmsi) MMSI.Value = textBox.Text;
            else if (textBox == txtImo) IMONumber.Value = textBox.Text;
            else if (textBox == txtMetarLocationCode) MetarLocationCode.Value = textBox.Text;
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            OnDataChanged(e);
        }
    }
}
