/*
 * Lets the user pick a sensor's mounting angles in two pages: first a coarse main orientation from
 * a list, then offset angles typed in degrees. The constructor builds the list of distinct
 * quarter-turn orientations, preselects the one matching the stored angles and opens page 0.
 * Changes to an offset box go to the ValidationRequest listener. If the listener accepts the
 * value, the mounting angles are recomposed from the main rotation and the offsets and shown in
 * degrees. SuspendEvents and EventsSuspended come from BaseView and mark changes made by code, so
 * the handlers can skip work during them. Page changes raise PreStepChanged before the switch and
 * StepChanged after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Core;
using Taltezo.Apps.MRC.Configuration.Properties;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Wizards;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;
using Taltezo.Sensors.MRUV;
using Taltezo.UI.Core.AppInfo;
using Taltezo.UI.WinForms.Controls.Wizard;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    /// <summary>
    /// Two-step mounting wizard: step 0 picks the main rotation of the unit (one of the 24
    /// orientations in steps of 90°), step 1 adds the bracket offset angles to it.
    /// </summary>
    public partial class AutomountView : BaseView, IAutomountView
    {
        /// <summary>
        /// Three decimals, used for both the offset boxes and the displayed mounting angles.
        /// </summary>
        private const string AngleFormat = "0.000";

        private readonly int _id;
        private readonly IMUType _sensorType;
        private readonly IMUVariant _sensorVariant;
        /// <summary>
        /// Filled once in the constructor, holding one entry per distinct image direction.
        /// </summary>
        private readonly List<MainRotation> _mainRotations;
        private uint _currentPage;
        private string _imageString;
        /// <summary>
        /// Held in radians; the text boxes show degrees.
        /// </summary>
        private EulerAngles _mountingAngles;
        private EulerAngles _mainRotation;

        public AutomountView(TaltezoProduct p, int id, EulerAngles angle, IMUType sensorType, IMUVariant sensorVariant)
            : base(p)
        {
            _id = id;
            _sensorType = sensorType;
            _sensorVariant = sensorVariant;
            // Invalid input falls back to zero, so the lookup and display below always get defined
            // values.
            _mountingAngles = EulerAngles.IsValid(angle) ? angle : EulerAngles.Zero;
            _mainRotations = CreateMainRotations();

            InitializeComponent();

            mainRotationList.Items.AddRange(_mainRotations.Cast<object>().ToArray());
            // The first entry is roll, pitch and yaw all zero, because that combination is
            // generated first and always kept; it is the fallback when no direction matches.
            mainRotationList.SelectedItem = FindMainRotation(_mountingAngles) ?? _mainRotations[0];
            // Resetting runs with events suspended, so the incoming mounting angles are displayed
            // as given rather than recomputed from the zero offsets.
            ResetOffsetAngles();
            ShowMountingAngles();
            ShowPage(0);
        }

        #region IAutomountView

        public event EventHandler<MruGeometryValidationEventArgs> ValidationRequest;
        public event EventHandler<PreStepChangedEventArgs> PreStepChanged;
        public event EventHandler<StepChangedEventArgs> StepChanged;
        public event EventHandler Finished;
        public event EventHandler Cancelled;
        public event EventHandler ShowMisalignButtonPressed;

        public bool BackButtonEnabled
        {
            get { return btnBack.Enabled; }
            set { btnBack.Enabled = value; }
        }

        public bool NextButtonEnabled
        {
            get { return btnNext.Enabled; }
            set { btnNext.Enabled = value; }
        }

        public uint CurrentPage => _currentPage;

        public double MainRotationRoll
        {
            get { return _mainRotation.Roll; }
            // Each setter replaces one axis and then reselects the list entry whose direction
            // matches the new triple.
            set { SetMainRotation(new EulerAngles(value, _mainRotation.Pitch, _mainRotation.Yaw)); }
        }

        public double MainRotationPitch
        {
            get { return _mainRotation.Pitch; }
            set { SetMainRotation(new EulerAngles(_mainRotation.Roll, value, _mainRotation.Yaw)); }
        }

        public double MainRotationYaw
        {
            get { return _mainRotation.Yaw; }
            set { SetMainRotation(new EulerAngles(_mainRotation.Roll, _mainRotation.Pitch, value)); }
        }

        public string ImageString
        {
            get { return _imageString; }
            // The value is stored even when no image is found; the picture then keeps its previous
            // image.
            set
            {
                _imageString = value;
                if (MruWizardHelper.GetImageString(_sensorType, _sensorVariant, value, out var imageName)
                    && Resources.ResourceManager.GetObject(imageName) is System.Drawing.Image image)
                {
                    mountPicture.Image = image;
                }
            }
        }

        public double MountAngRoll
        {
            get { return _mountingAngles.Roll; }
            // These setters only store and redisplay; they neither validate nor raise events.
            set { SetMountingAngles(new EulerAngles(value, _mountingAngles.Pitch, _mountingAngles.Yaw)); }
        }

        public double MountAngPitch
        {
            get { return _mountingAngles.Pitch; }
            set { SetMountingAngles(new EulerAngles(_mountingAngles.Roll, value, _mountingAngles.Yaw)); }
        }

        public double MountAngYaw
        {
            get { return _mountingAngles.Yaw; }
            set { SetMountingAngles(new EulerAngles(_mountingAngles.Roll, _mountingAngles.Pitch, value)); }
        }

        /// <summary>
        /// Hides BaseView.Show, so a call through a BaseView reference skips BringToFront.
        /// </summary>
        public new void Show()
        {
            base.Show();
            BringToFront();
        }

        public void ShowMisalignHelp(Control container)
        {
            // Each call adds a new overlay, which removes itself from the container and disposes
            // itself when its CloseView fires.
            var help = new MisalignmentHelp(Product) { Dock = DockStyle.Fill };
            help.CloseView += (sender, e) =>
            {
                container.Controls.Remove(help);
                help.Dispose();
            };
            container.Controls.Add(help);
            help.BringToFront();
        }

        /// <summary>
        /// The mounting angles are the main rotation followed by the offset rotation, both as
        /// roll-pitch-yaw (ZYX) Euler angles in radians.
        /// </summary>
        public void ComputeMountingAngles()
        {
            // The offset is applied in the frame left by the main rotation. Example: main yaw 90°
            // and offset roll 5° give roll 5°, pitch 0°, yaw 90°. The clamp keeps rounding from
            // pushing the element past ±1, where Asin would return NaN.
            var total = Multiply(RotationMatrix(_mainRotation), RotationMatrix(OffsetAngles));
            SetMountingAngles(new EulerAngles(
                Math.Atan2(total[2, 1], total[2, 2]),
                -Math.Asin(Math.Max(-1.0, Math.Min(1.0, total[2, 0]))),
                Math.Atan2(total[1, 0], total[0, 0])));
        }

        public void ResetOffsetAngles()
        {
            // Suspending keeps the text changes from triggering validation and recomputation for
            // each box.
            SuspendEvents();
            foreach (var textBox in new[] {offsetRoll, offsetPitch, offsetYaw})
            {
                textBox.Text = ENFormat.DoubleToString(0.0, AngleFormat);
                // All three boxes now hold zero without an error, which is why Finish can be
                // re-enabled.
                errorProvider.SetError(textBox, string.Empty);
            }
            ResumeEvents();
            btnFinish.Enabled = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Re-read from the text on every access and converted to radians.
        /// </summary>
        private EulerAngles OffsetAngles => new EulerAngles(
            ParseDegrees(offsetRoll.Text), ParseDegrees(offsetPitch.Text), ParseDegrees(offsetYaw.Text));

        private static double ParseDegrees(string text)
        {
            // Example: "90" gives π/2.
            return ENFormat.StringToDouble(text) * Math.PI / 180.0;
        }

        private static string FormatDegrees(double radians)
        {
            // Example: π/2 gives "90.000".
            return ENFormat.DoubleToString(radians * 180.0 / Math.PI, AngleFormat);
        }

        private MainRotation FindMainRotation(EulerAngles angles)
        {
            string direction = MRUUtils.GetMountImageDirection(angles);
            // Returns null when no entry has that direction; the list selection is then cleared.
            return _mainRotations.FirstOrDefault(r => r.ImageString == direction);
        }

        private void SetMainRotation(EulerAngles angles)
        {
            _mainRotation = angles;
            // Suspending stops the selection handler from overwriting the exact angles with the
            // list entry's angles.
            SuspendEvents();
            mainRotationList.SelectedItem = FindMainRotation(angles);
            ResumeEvents();
        }

        private void SetMountingAngles(EulerAngles angles)
        {
            _mountingAngles = angles;
            ShowMountingAngles();
        }

        private void ShowMountingAngles()
        {
            mountRoll.Text = FormatDegrees(_mountingAngles.Roll);
            mountPitch.Text = FormatDegrees(_mountingAngles.Pitch);
            mountYaw.Text = FormatDegrees(_mountingAngles.Yaw);
        }

        private void ShowPage(uint page)
        {
            _currentPage = page;
            pnlMainRotation.Visible = page == 0;
            pnlOffsets.Visible = page == 1;
            // Back is usable only on the offset page, and Next and Finish swap visibility between
            // the pages.
            btnBack.Enabled = page == 1;
            btnNext.Visible = page == 0;
            btnFinish.Visible = page == 1;
        }

        private void ChangePage(uint newPage, StepDirection direction)
        {
            // Listeners receive the page being left, then the page entered once the panels have
            // switched.
            PreStepChanged?.Invoke(this, new PreStepChangedEventArgs(_currentPage, direction));
            ShowPage(newPage);
            StepChanged?.Invoke(this, new StepChangedEventArgs(newPage, direction));
        }

        private void OnNextClick(object sender, EventArgs e)
        {
            ChangePage(1, StepDirection.Next);
        }

        private void OnBackClick(object sender, EventArgs e)
        {
            ChangePage(0, StepDirection.Previous);
        }

        private void OnFinishClick(object sender, EventArgs e)
        {
            // Finish reports leaving the current page but raises no StepChanged and keeps the page
            // unchanged.
            PreStepChanged?.Invoke(this, new PreStepChangedEventArgs(_currentPage, StepDirection.Next));
            Finished?.Invoke(this, EventArgs.Empty);
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            Cancelled?.Invoke(this, EventArgs.Empty);
        }

        private void OnMisalignHelpClick(object sender, EventArgs e)
        {
            ShowMisalignButtonPressed?.Invoke(this, EventArgs.Empty);
        }

        private void OnMainRotationChanged(object sender, EventArgs e)
        {
            // Returns early on a cleared selection, which happens when SetMainRotation finds no
            // match.
            if (!(mainRotationList.SelectedItem is MainRotation selected))
                return;

            if (!EventsSuspended)
            {
                // During a programmatic selection, the angles set by the caller are kept; the
                // image below is updated either way.
                _mainRotation = selected.Angles;
            }
            ImageString = selected.ImageString;
        }

        private void OnOffsetChanged(object sender, EventArgs e)
        {
            if (EventsSuspended)
                return;

            var textBox = (TextBox)sender;
            // Any box other than roll or pitch is treated as yaw.
            var type = textBox == offsetRoll ? MruGeometryPropertyType.AngleRoll
                : textBox == offsetPitch ? MruGeometryPropertyType.AnglePitch
                : MruGeometryPropertyType.AngleYaw;
            // The value is sent in radians; the listener fills in Result and ValidationMessage.
            var request = new MruGeometryValidationEventArgs(_id, type, ParseDegrees(textBox.Text));
            ValidationRequest?.Invoke(this, request);

            // Only Error rejects the value; any other result is accepted.
            bool valid = request.Result != MruGeometryValidationType.Error;
            errorProvider.SetError(textBox, valid ? string.Empty : request.ValidationMessage);
            // An error still shown on another box keeps Finish disabled.
            btnFinish.Enabled = new[] {offsetRoll, offsetPitch, offsetYaw}.All(t => string.IsNullOrEmpty(errorProvider.GetError(t)));
            if (valid)
            {
                // On rejected input, the mounting angles keep their last accepted value.
                ComputeMountingAngles();
            }
        }

        /// <summary>
        /// Builds Rz(yaw)·Ry(pitch)·Rx(roll), which ComputeMountingAngles inverts. All-zero angles
        /// give the identity matrix.
        /// </summary>
        private static double[,] RotationMatrix(EulerAngles a)
        {
            double sr = Math.Sin(a.Roll), cr = Math.Cos(a.Roll);
            double sp = Math.Sin(a.Pitch), cp = Math.Cos(a.Pitch);
            double sy = Math.Sin(a.Yaw), cy = Math.Cos(a.Yaw);
            return new[,]
            {
                {cy * cp, cy * sp * sr - sy * cr, cy * sp * cr + sy * sr},
                {sy * cp, sy * sp * sr + cy * cr, sy * sp * cr - cy * sr},
                {-sp, cp * sr, cp * cr}
            };
        }

        private static double[,] Multiply(double[,] a, double[,] b)
        {
            // New arrays start zeroed, so the sums can accumulate directly.
            var result = new double[3, 3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    for (int k = 0; k < 3; k++)
                        result[i, j] += a[i, k] * b[k, j];
            return result;
        }

        private static List<MainRotation> CreateMainRotations()
        {
            // Four values per axis give 64 combinations. Duplicates by direction are dropped,
            // keeping the first one reached in yaw, pitch, roll loop order.
            var quarterTurns = new[] {0.0, Math.PI / 2, Math.PI, -Math.PI / 2};
            var result = new List<MainRotation>();
            foreach (var yaw in quarterTurns)
                foreach (var pitch in quarterTurns)
                    foreach (var roll in quarterTurns)
                    {
                        var rotation = new MainRotation(new EulerAngles(roll, pitch, yaw));
                        if (result.All(r => r.ImageString != rotation.ImageString))
                        {
                            result.Add(rotation);
                        }
                    }
            return result;
        }

        #endregion

        private class MainRotation
        {
            public MainRotation(EulerAngles angles)
            {
                Angles = angles;
                ImageString = MRUUtils.GetMountImageDirection(angles);
            }

            public EulerAngles Angles { get; }

            public string ImageString { get; }

            public override string ToString()
            {
                // Needs a direction string with at least three underscore-separated parts, and
                // shows parts one and two.
                var parts = ImageString.Split('_');
                return $"-X towards {parts[1]}, -Y towards {parts[2]}";
            }
        }
    }
}
