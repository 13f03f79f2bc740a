/*
 * A WinForms control that edits a latitude stored in radians as a hemisphere, whole degrees, and
 * either minutes with decimal seconds or decimal minutes alone, depending on the checkbox. Setting
 * Latitude splits the value with Sexagesimal into the fields. Editing any field or the hemisphere
 * rebuilds _radians from the fields and raises LatitudeUpdated. Toggling the checkbox relays the
 * row out and refills the fields from the current _radians.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Taltezo.CommonNG.GeoLib;
using Taltezo.UI.WinForms;
using Taltezo.UI.WinForms.Controls;

namespace Taltezo.Apps.MRC.MRCLibrary.Controls
{
    public partial class SexagesimalEditor : StxUserControl
    {
        private double _radians;
        private IContainer components;

        public SexagesimalEditor()
        {
            InitializeComponent();
        }

        public double Latitude
        {
            get { return _radians; }
            set
            {
                var sexagesimal = new Sexagesimal(value);
                SuspendLayout();
                cbHemisphere.Text = value < 0 ? "S" : "N";
                numDegrees.Value = sexagesimal.Degrees;
                if (chkDecSec.Checked)
                {
                    numInteger.Value = sexagesimal.Minutes;
                    numDecimal.Value = sexagesimal.Seconds;
                }
                else
                {
                    // In decimal-minutes mode the minutes box is hidden, so it is zeroed and the
                    // decimal box carries the whole minutes value.
                    numInteger.Value = 0;
                    numDecimal.Value = sexagesimal.DecimalMinutes;
                }
                // Assigned after the fields so that it keeps the exact value passed in, replacing
                // anything the field handlers derive from the displayed, partly updated fields.
                _radians = value;
                ResumeLayout();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void chkDecSec_CheckedChanged(object sender, EventArgs e)
        {
            Sexagesimal sexagesimal = new Sexagesimal(_radians);
            if (chkDecSec.Checked)
            {
                numInteger.Visible = true;
                lblSeconds.Visible = true;
                // Chains each left edge 2 pixels past the previous control so the row reads
                // degrees, minutes, seconds again.
                numInteger.Left = lblDegrees.Right + 2;
                lblMinutes.Left = numInteger.Right + 2;
                numDecimal.Left = lblMinutes.Right + 2;
                lblSeconds.Left = numDecimal.Right + 2;
                numDegrees.Value = sexagesimal.Degrees;
                numInteger.Value = sexagesimal.Minutes;
                numDecimal.Value = sexagesimal.Seconds;
            }
            else
            {
                numInteger.Visible = false; 
                lblSeconds.Visible = false;
                // With the minutes box and seconds mark hidden, the decimal box moves up beside
                // the degree sign and the minute mark follows it.
                numDecimal.Left = lblDegrees.Right + 2;
                lblMinutes.Left = numDecimal.Right + 2;
                
                numDegrees.Value = sexagesimal.Degrees;
                numInteger.Value = 0;
                numDecimal.Value = sexagesimal.DecimalMinutes;
            }
        }
        
        public event EventHandler LatitudeUpdated;
    
        private void NumericField_TextChanged(object sender, EventArgs e)
        {
            double radians = double.NaN;
            if (chkDecSec.Checked)
            {
                // Text "S" gives sign -1 and any other text, including empty, gives +1. The int
                // casts drop any fraction in the degrees and minutes boxes.
                radians = Sexagesimal.SexagToRad(((cbHemisphere.Text == "S") ? -1 : 1),
                    (int)numDegrees.Value, (int)numInteger.Value, numDecimal.Value);
            }
            else
            {
                radians = Sexagesimal.SexagToRad(((cbHemisphere.Text == "S") ? -1 : 1),
                    (int)numDegrees.Value, numDecimal.Value);
            }
            _radians = radians;
            // Raised only when a handler is attached.
            if (LatitudeUpdated != null)
                LatitudeUpdated(this, EventArgs.Empty);
        }
    }
}
