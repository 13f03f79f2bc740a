/*
 * Shows and edits GNSS antenna geometry on a vessel drawing: the primary antenna position, the
 * selected secondary antenna's baseline, heading offset, height difference and beam mounting, and
 * an MRU-to-GNSS lever arm kept only in text fields. AddGnssSensor builds the antenna view objects
 * and registers them with the drawing. Selection and drag events then call ShowSelectedAntenna,
 * which copies model values into the fields while events are suspended. Field edits build a cloned
 * candidate and pass it through the validating hook in CommitAntenna, and values reach the live
 * antenna only if that hook does not cancel. A primary antenna must be added before any secondary,
 * because each secondary is attached to it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    public sealed partial class GnssGeometryView : BaseVesselView, IGnssGeometryView
    {
        /// <summary>
        /// Distances and angles are shown with three decimals, and DistancePrecision passes the
        /// same three places to ParseDistance when fields are read back.
        /// </summary>
        private const string DistanceFormat = "0.000";
        private const int DistancePrecision = 3;
        private const string AngleFormat = "0.000";

        /// <summary>
        /// The last non-secondary antenna added; secondaries are attached to it, and its location
        /// fills the position fields. It is null after Clear until the next primary is added.
        /// </summary>
        private GnssAntennaViewObject _primaryAntenna;

        public GnssGeometryView(TaltezoProduct p)
            : base(p)
        {
            InitializeComponent();
            VesselPointDisplayName = "GNSS";
            ShowToolBar = false;

            // Runs after InitializeComponent because it writes unit text into labels that the
            // designer code creates.
            ChangeUnits();
        }

        #region Overrides

        public override void Clear()
        {
            base.Clear();
            // After Clear, a primary must be added again before any secondary, since AddGnssSensor
            // attaches secondaries to this field.
            _primaryAntenna = null;
            grpSecondaryAntenna.Visible = false;
        }

        public override int SelectedEquipmentId
        {
            set
            {
                base.SelectedEquipmentId = value;
                // Each selection made through this setter refreshes the fields, including the
                // selection that AddGnssSensor makes.
                ShowSelectedAntenna();
            }
        }

        protected override void OnScreenObjectSelected(object sender, ItemIdEventArgs e)
        {
            base.OnScreenObjectSelected(sender, e);
            ShowSelectedAntenna();
        }

        protected override void OnScreenObjectLocationChanged(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            if (e.Item == null)
                return;

            // A drag is checked by the same validating hook as field edits. If the hook cancels,
            // the object snaps back to the valid location carried by the event and the base
            // handler is skipped, so the change is not passed on.
            var eventArgs = new ItemValidationEventArgs<IConfigurationViewObject>(e.Item.ViewObject, ItemChangeType.Position);
            OnScreenObjectValidating(eventArgs);
            if (eventArgs.Cancel)
            {
                e.Item.ViewObject.Location = eventArgs.ValidItem.Location;
                VesselShapeView.Refresh();
                return;
            }

            base.OnScreenObjectLocationChanged(sender, e);
            ShowSelectedAntenna();
        }

        protected override void ChangeUnits()
        {
            base.ChangeUnits();

            gnssPosXUnit.Text = UnitConversion.UnitDistance;
            gnssPosYUnit.Text = UnitConversion.UnitDistance;
            gnssPosZUnit.Text = UnitConversion.UnitDistance;
            armXUnit.Text = UnitConversion.UnitDistance;
            armYUnit.Text = UnitConversion.UnitDistance;
            armZUnit.Text = UnitConversion.UnitDistance;
            baselineUnit.Text = UnitConversion.UnitDistance;
            heightDifferenceUnit.Text = UnitConversion.UnitDistance;
        }

        #endregion

        #region IGnssGeometryView

        public bool EnableMruToGnssLeverArmView
        {
            get { return grpMruToGnssArm.Enabled; }
            set { grpMruToGnssArm.Enabled = value; }
        }

        public PointF3D MruArmToGnssLocation
        {
            // Parsed from the text fields on every get, because nothing else in this class holds
            // the lever arm.
            get { return ReadPoint(armX, armY, armZ); }
            set { WritePoint(value, armX, armY, armZ); }
        }

        /// <summary>
        /// Returns the hosting parent, which is null until the view is placed in a container.
        /// </summary>
        public Control GetContainer()
        {
            return Parent;
        }

        public void AddGnssSensor(int id, string name, EquipmentType type, PointF3D location, SizeF3D size,
            float direction,
            float baselineLength, float headingOffset, float heightDifference, bool beamMounted, bool selected)
        {
            IEquipmentViewObject antenna;
            // A secondary antenna takes the current primary as its reference and is registered
            // with it. Any other type becomes the new primary and replaces the previous one in
            // _primaryAntenna.
            if (type == EquipmentType.GnssSecondaryAntenna)
            {
                var secondary = new GnssSecondaryAntennaViewObject(location, id, name, _primaryAntenna,
                    baselineLength, headingOffset, heightDifference) {BeamMounted = beamMounted};
                _primaryAntenna.AddSecondaryAntenna(secondary);
                antenna = secondary;
            }
            else
            {
                _primaryAntenna = new GnssAntennaViewObject(location, size, id, name);
                antenna = _primaryAntenna;
            }

            VesselPointDictionary.Add(id, antenna);
            VesselShapeView.AddEquipmentObject(EquipmentScreenObjectFactory.CreateEquipment(antenna, true));

            // A primary is always selected when added, and a secondary only when asked. For
            // example, adding primary 1 and then secondary 2 with selected false leaves 1
            // selected.
            if (selected || antenna == _primaryAntenna)
            {
                SelectedEquipmentId = id;
            }
        }

        #endregion

        #region Private Methods

        private void ShowSelectedAntenna()
        {
            if (_primaryAntenna != null)
            {
                // The primary position is written whatever point is selected.
                WritePoint(_primaryAntenna.Location, gnssPosX, gnssPosY, gnssPosZ);
            }

            var secondary = SelectedVesselPoint as GnssSecondaryAntennaViewObject;
            // The secondary group stays hidden unless the selected point is a secondary antenna.
            grpSecondaryAntenna.Visible = secondary != null;
            if (secondary == null)
            {
                return;
            }

            // Events are suspended so that filling the fields does not run the change handlers and
            // commit the same values back.
            SuspendEvents();
            baseline.Text = UnitConversion.FormatDistance(secondary.BaselineLength, DistanceFormat);
            // Heading offset is held in radians and shown in degrees, so 0.5 rad × 180/π is shown
            // as 28.648.
            headingOffset.Text = ENFormat.DoubleToString(secondary.HeadingOffset * 180.0 / Math.PI, AngleFormat);
            heightDifference.Text = UnitConversion.FormatDistance(secondary.HeightDifference, DistanceFormat);
            beamMounted.Checked = secondary.BeamMounted;
            ResumeEvents();
        }

        private PointF3D ReadPoint(TextBox x, TextBox y, TextBox z)
        {
            // Each field is parsed as a distance at three places and then narrowed to float.
            return new PointF3D(
                Convert.ToSingle(UnitConversion.ParseDistance(x.Text, DistancePrecision)),
                Convert.ToSingle(UnitConversion.ParseDistance(y.Text, DistancePrecision)),
                Convert.ToSingle(UnitConversion.ParseDistance(z.Text, DistancePrecision)));
        }

        private void WritePoint(PointF3D value, TextBox x, TextBox y, TextBox z)
        {
            // Suspended so these writes are not treated as user edits.
            SuspendEvents();
            x.Text = UnitConversion.FormatDistance(value.X, DistanceFormat);
            y.Text = UnitConversion.FormatDistance(value.Y, DistanceFormat);
            z.Text = UnitConversion.FormatDistance(value.Z, DistanceFormat);
            ResumeEvents();
        }

        /// <summary>
        /// Validates the candidate through EquipmentValidating and, when it passes, copies it into the
        /// antenna shown on screen and reports the change. A rejected value stays in the field with
        /// the error shown until the field is left.
        /// </summary>
        private void CommitAntenna(Control field, IEquipmentViewObject antenna, IEquipmentViewObject candidate, Action<IEquipmentViewObject> apply)
        {
            var eventArgs = new ItemValidationEventArgs<IConfigurationViewObject>(candidate, ItemChangeType.Position);
            OnScreenObjectValidating(eventArgs);
            if (eventArgs.Cancel)
            {
                errorProvider.SetError(field, eventArgs.ErrorMessage);
                return;
            }

            // A value that passes clears any earlier error on the field before the live antenna is
            // changed and the change is reported.
            errorProvider.SetError(field, string.Empty);
            apply(antenna);
            ProcessEquipmentChangedEvent(antenna);
        }

        private void OnGnssLocationChanged(object sender, EventArgs e)
        {
            if (EventsSuspended || _primaryAntenna == null)
                return;

            // The clone carries the new location through validation, so the live antenna is
            // untouched if the value is rejected; the apply step copies only Location.
            var candidate = (GnssAntennaViewObject)_primaryAntenna.Clone();
            candidate.Location = ReadPoint(gnssPosX, gnssPosY, gnssPosZ);
            CommitAntenna((Control)sender, _primaryAntenna, candidate, a => a.Location = candidate.Location);
        }

        private void OnSecondaryAntennaChanged(object sender, EventArgs e)
        {
            var secondary = SelectedVesselPoint as GnssSecondaryAntennaViewObject;
            // Edits are ignored while no secondary is selected or while the fields are being
            // filled.
            if (EventsSuspended || secondary == null)
                return;

            // All four values are read together, so a change to any one field validates and
            // commits the whole set.
            var candidate = (GnssSecondaryAntennaViewObject)secondary.Clone();
            candidate.BaselineLength = Convert.ToSingle(UnitConversion.ParseDistance(baseline.Text, DistancePrecision));
            // Typed degrees are converted back to radians, so 90 becomes about 1.5708.
            candidate.HeadingOffset = Convert.ToSingle(ENFormat.StringToDouble(headingOffset.Text) * Math.PI / 180.0);
            candidate.HeightDifference = Convert.ToSingle(UnitConversion.ParseDistance(heightDifference.Text, DistancePrecision));
            candidate.BeamMounted = beamMounted.Checked;
            CommitAntenna((Control)sender, secondary, candidate, a =>
            {
                var target = (GnssSecondaryAntennaViewObject)a;
                target.BaselineLength = candidate.BaselineLength;
                target.HeadingOffset = candidate.HeadingOffset;
                target.HeightDifference = candidate.HeightDifference;
                target.BeamMounted = candidate.BeamMounted;
            });
        }

        private void OnFieldValidating(object sender, CancelEventArgs e)
        {
            if (EventsSuspended)
                return;

            // Leaving a field clears its error and rewrites the fields from the model, which
            // replaces rejected text with the last committed values.
            errorProvider.SetError((Control)sender, string.Empty);
            ShowSelectedAntenna();
        }

        #endregion
    }
}
