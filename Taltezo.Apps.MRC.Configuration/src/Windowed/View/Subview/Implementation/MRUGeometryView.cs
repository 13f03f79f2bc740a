/*
 * Edits the geometry of motion sensors on a vessel: location text boxes, a read-only lever arm,
 * roll/pitch/yaw mounting angles and a picture of the mount. AddMRUSensor and AddSeapathSensor
 * register each sensor in VesselPointDictionary, draw it in VesselShapeView and list it in
 * unitList, and selecting in the list or the drawing loads that point into the boxes. Typing fires
 * TextChanged handlers that ask ValidationRequest subscribers to judge the value, mark the box
 * with an error or warning icon and, on success, push the whole geometry out through ValidateData.
 * Validating handlers, run when focus leaves a box, rewrite its text to either the formatted new
 * value or the original value the subscriber returned. Code that writes text itself wraps the
 * writes in SuspendEvents/ResumeEvents, and every handler checks EventsSuspended, so such writes
 * don't re-enter validation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Taltezo.Apps.MRC.Configuration.Common.Utility;
using Taltezo.Apps.MRC.Configuration.Core;
using Taltezo.Apps.MRC.Configuration.Properties;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Apps.MRC.Configuration.View.Screen;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Wizards;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Conversion;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;
using Taltezo.Sensors.MRUV;
using Taltezo.UI.Core;
using Taltezo.UI.WinForms.Controls;
using Taltezo.UI.WinForms.Drawing.Vessel;
using Taltezo.UI.WinForms.Forms;
using SolteTor.Ui.Drawing;
using FontStyle = System.Drawing.FontStyle;
using Type = System.Type;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Implementation
{
    public sealed partial class MRUGeometryView : BaseVesselView, IMRUGeometryView
    {
        /// <summary>
        /// Used only to warn when a mount image resource named by MruWizardHelper cannot be found.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IMUType _sensorType;

        /// <summary>
        /// Distances are parsed with DistancePrecision and shown with DistanceFormat; both mean
        /// three decimals, so 1.5 is shown as "1.500".
        /// </summary>
        private const string DistanceFormat = "0.000";
        private const int DistancePrecision = 3;

        /// <summary>
        /// Starts at 0 with a matching "0" format; the constructor sets it to 3, which differs from
        /// 0, so the setter's early return doesn't skip building the format.
        /// </summary>
        private int _anglePrecision;
        private string _angleFormat = "0";
        /// <summary>
        /// Private copy of the ErrorProvider's default icon, taken before SetWarning can replace
        /// errorProvider.Icon with the warning icon; SetError restores from it and OnViewDisposed
        /// disposes it.
        /// </summary>
        private readonly Icon _errorIcon;

        private IMUVariant _sensorVariant;
        /// <summary>
        /// True to match the mounting-angle group, which starts visible.
        /// </summary>
        private bool _showMountingAngles = true;

        #region Constructors

        public MRUGeometryView()
            : base(Taltezo.UI.Core.AppInfo.TaltezoProduct.MRU)
        {
            // Must run first so every control exists before the lines below touch them.
            InitializeComponent();
            VesselPointDisplayName = "MRU";
            
            this.mruPicture.Image = Resources.MRUV_Aft_Port.GetImage();
            
            // Angles get the same three decimals as distances.
            AnglePrecision = DistancePrecision;
            // Cloned now, while errorProvider.Icon still holds its default, since later icon swaps
            // overwrite it.
            _errorIcon = (Icon)errorProvider.Icon.Clone();
            ShowToolBar = false;

            // Writes the current distance and angle unit text into the unit labels next to the
            // boxes.
            ChangeUnits();

            Disposed += OnViewDisposed;
        }

        #endregion

        #region Overrides

        public override void Clear()
        {
            base.Clear();
            // The base clears its own state; the list entries added by the Add*Sensor methods are
            // removed here.
            unitList.Items.Clear();
        }

        /// <summary>
        /// When the unit list is shown, the first listed unit is selected; otherwise each point in
        /// VesselPointDictionary is loaded in turn, so the last one enumerated stays selected.
        /// </summary>
        public override void ShowView()
        {
            base.ShowView();
            if (grpMruDetails.Visible)
            {
                if (unitList.Items.Count > 0)
                {
                    SelectedEquipmentId = (unitList.Items[0] as UnitItem).Id;
                    MruLocation = SelectedVesselPoint.Location;
                    MountingAngle = SelectedVesselPoint.Angle;
                    unitList.SelectedIndex = 0;
                }
            }
            else
            {
                foreach (var vesselPoint in VesselPointDictionary)
                {
                    SelectedEquipmentId = vesselPoint.Key;
                    MruLocation = vesselPoint.Value.Location;
                    MountingAngle = vesselPoint.Value.Angle;
                }
            }

            // Re-runs layout after the selection and text changes above.
            OnResize(EventArgs.Empty);
        }

        /// <summary>
        /// Runs when a sensor is moved in the vessel drawing; the move is checked first and either
        /// accepted into the location boxes or undone.
        /// </summary>
        protected override void OnScreenObjectLocationChanged(object sender, ConfigurationItemEventArgs<IConfigurationScreenObject> e)
        {
            if (e.Item == null)
                return;

            SuspendEvents();

            // ItemChangeType.Position asks the validator to judge only the new position of the
            // dragged object.
            var eventArgs = new ItemValidationEventArgs<IConfigurationViewObject>(e.Item.ViewObject as IEquipmentViewObject, ItemChangeType.Position, false);
            OnScreenObjectValidating(eventArgs);
            if (!eventArgs.Cancel)
            {
                base.OnScreenObjectLocationChanged(sender, e);
                MruLocation = e.Item.ViewObject.Location;
            }
            else
            {
                // On rejection the object is snapped back to the last valid location from the
                // validator, and the drawing is repainted before the message box so the user sees
                // it back in place.
                e.Item.ViewObject.Location = eventArgs.ValidItem.Location;
                VesselShapeView.Refresh();
                StxMessageBox.Show(eventArgs.ErrorMessage, "Cannot move to location", MessageButtons.Ok, MessageIcons.Error);
            }

            ResumeEvents();
        }

        /// <summary>
        /// Loads the chosen point into the boxes, then finds its entry in unitList by Id with a
        /// linear search; events are suspended so the list change doesn't call back into
        /// SelectedEquipmentId.
        /// </summary>
        protected override void OnScreenObjectSelected(object sender, ItemIdEventArgs e)
        {
            base.OnScreenObjectSelected(sender, e);
            MruLocation = VesselPointDictionary[e.Id].Location;
            MountingAngle = VesselPointDictionary[e.Id].Angle;

            SuspendEvents();
            if (grpMruDetails.Visible)
            {
                int i = 0;
                foreach (var item in unitList.Items)
                {
                    if (((UnitItem)item).Id == e.Id)
                    {
                        unitList.SelectedIndex = i;
                        break;
                    }
                    i++;
                }
            }

            ResumeEvents();
        }

        /// <summary>
        /// With a single sensor it stays selected; with several, the location boxes are set from
        /// PointF3D.Empty and the list selection is cleared, while the angle boxes keep their text.
        /// </summary>
        protected override void OnScreenObjectDeselected(object sender, Configuration.View.EventArgument.ItemIdEventArgs e)
        {
            base.OnScreenObjectDeselected(sender, e);

            SuspendEvents();
            if (VesselPointDictionary.Count == 1)
            {
                SelectedEquipmentId = e.Id;
            }
            else
            {
                MruLocation = PointF3D.Empty;
                unitList.SelectedIndex = -1;
            }

            ResumeEvents();
        }

        /// <summary>
        /// A negative id means nothing is selected; the location group is disabled then only when
        /// the unit list is shown.
        /// </summary>
        public override int SelectedEquipmentId
        {
            set
            {
                base.SelectedEquipmentId = value;
                if (value < 0)
                {
                    if (grpMruDetails.Visible)
                    {
                        grpMruLocation.Enabled = false;    
                    }
                    return;
                }

                // Angles are set before location; the MountingAngle setter also refreshes the
                // mount picture.
                MountingAngle = SelectedVesselPoint.Angle;
                MruLocation = SelectedVesselPoint.Location;
                grpMruLocation.Enabled = true;
                // The angle group is hidden for points whose angle EulerAngles.IsValid rejects.
                ShowMountingAngle = EulerAngles.IsValid(SelectedVesselPoint.Angle);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The mount picture depends on type, variant and angles, so each setter redraws it.
        /// </summary>
        public IMUType SensorType
        {
            get { return _sensorType; }
            set
            {
                _sensorType = value;
                SelectMountImage();
            }
        }

        public IMUVariant SensorVariant
        {
            get { return _sensorVariant; }
            set
            {
                _sensorVariant = value;
                SelectMountImage();
            }
        }

        /// <summary>
        /// Strings.PrecisionToFormat builds the format used by the angle Validating path; the
        /// MountingAngle setter builds its own format from the same precision.
        /// </summary>
        public int AnglePrecision
        {
            get { return _anglePrecision; }
            set
            {
                if (value == _anglePrecision)
                    return;
                _anglePrecision = value;
                _angleFormat = Strings.PrecisionToFormat(value);
            }
        }

        /// <summary>
        /// The getter parses each box at three decimals and narrows to float; the setter suspends
        /// events so filling the boxes doesn't trigger validation.
        /// </summary>
        public PointF3D MruLocation
        {
            get
            {
                return new PointF3D(
                    Convert.ToSingle(UnitConversion.ParseDistance(mruPosX.Text, DistancePrecision)),
                    Convert.ToSingle(UnitConversion.ParseDistance(mruPosY.Text, DistancePrecision)),
                    Convert.ToSingle(UnitConversion.ParseDistance(mruPosZ.Text, DistancePrecision))
                    );
            }
            set
            {
                SuspendEvents();

                mruPosX.Text = UnitConversion.FormatDistance(value.X, DistanceFormat);
                mruPosY.Text = UnitConversion.FormatDistance(value.Y, DistanceFormat);
                mruPosZ.Text = UnitConversion.FormatDistance(value.Z, DistanceFormat);

                ResumeEvents();
            }
        }

        /// <summary>
        /// Shown in disabled, read-only boxes with no handlers, so it is only filled and read by
        /// callers.
        /// </summary>
        public PointF3D MruArmToReferencePoint
        {
            get
            {
                return new PointF3D(
                    Convert.ToSingle(UnitConversion.ParseDistance(mruCgArmX.Text, DistancePrecision)),
                    Convert.ToSingle(UnitConversion.ParseDistance(mruCgArmY.Text, DistancePrecision)),
                    Convert.ToSingle(UnitConversion.ParseDistance(mruCgArmZ.Text, DistancePrecision))
                    );
            }
            set
            {
                SuspendEvents();

                mruCgArmX.Text = UnitConversion.FormatDistance(value.X, DistanceFormat);
                mruCgArmY.Text = UnitConversion.FormatDistance(value.Y, DistanceFormat);
                mruCgArmZ.Text = UnitConversion.FormatDistance(value.Z, DistanceFormat);

                ResumeEvents();
            }
        }

        /// <summary>
        /// The getter joins the three boxes into one string, e.g. "1.500 -0.250 90.000 [deg]", in
        /// roll, pitch, yaw order, and lets EulerAngles.Parse read it.
        /// </summary>
        public EulerAngles MountingAngle
        {
            get
            {
                return
                    EulerAngles.Parse(string.Format("{0} {1} {2} [deg]", mountAngRoll.Text, mountAngPitch.Text, mountAngYaw.Text));
            }
            set
            {
                // A null or Empty angle leaves the previous text in the boxes unchanged.
                if (value == null || value.Equals(EulerAngles.Empty))
                    return;

                // With AnglePrecision 3 the format is "0.000"; the split expects the first three
                // space-separated tokens to be roll, pitch and yaw.
                string[] angles = value.ToString("0." + new string('0', AnglePrecision), AngleUnit.Degrees).Split(
                    " ".ToCharArray());

                SuspendEvents();
                mountAngRoll.Text = angles[0];
                mountAngPitch.Text = angles[1];
                mountAngYaw.Text = angles[2];
                ResumeEvents();

                // Runs after the boxes are filled because SelectMountImage reads the angles back
                // through the getter.
                SelectMountImage();
            }
        }

        public bool ShowMountingAngle
        {
            get { return _showMountingAngles; }
            set
            {
                if (_showMountingAngles != value)
                {
                    _showMountingAngles = value;
                    // Hides the whole group, including the wizard button.
                    grpMountingAngles.Visible = value;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The direction comes from the current angle text; if no resource name maps to type,
        /// variant and direction, or the resource is missing, the picture keeps its previous image.
        /// </summary>
        private void SelectMountImage()
        {
            string direction = MRUUtils.GetMountImageDirection(MountingAngle);

            string imageName;
            if (!MruWizardHelper.GetImageString(SensorType, SensorVariant, direction, out imageName)) 
                return;

            // Get image from resources
            var img = Resources.ResourceManager.GetObject(imageName) as System.Drawing.Image;

            if (img == null)
            {
                Log.Warn("Image " + imageName + " not found");
                return;
            }

            mruPicture.Image = img.GetImage();
        }

        public Control GetContainer()
        {
            return Parent;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// The new sensor is registered, drawn, listed by name, and becomes the selected point,
        /// whose angle and location are then loaded into the boxes.
        /// </summary>
        public void AddMRUSensor(PointF3D location, SizeF3D size, int id, string name, float direction, EulerAngles angle)
        {
            var mruViewObject = new MRUViewObject(location, size, id, name, direction, angle);
            var screenObject = EquipmentScreenObjectFactory.CreateEquipment(mruViewObject, true);

            VesselPointDictionary.Add(mruViewObject.Id, mruViewObject);

            VesselShapeView.AddEquipmentObject(screenObject);

            unitList.Items.Add(new UnitItem(name, id));

            SelectedVesselPoint = mruViewObject;
            MountingAngle = SelectedVesselPoint.Angle;
            MruLocation = SelectedVesselPoint.Location;
            grpMruLocation.Enabled = SelectedVesselPoint != null;
        }

        /// <summary>
        /// Same steps as AddMRUSensor, with no direction or angle given; if the object's Angle is
        /// null or Empty, the MountingAngle setter leaves the previous angle text.
        /// </summary>
        public void AddSeapathSensor(PointF3D location, SizeF3D size, int id, string name)
        {
            var seapathViewObject = new SeapathViewObject(location, size, id, name);
            var screenObject = EquipmentScreenObjectFactory.CreateEquipment(seapathViewObject, true);

            VesselPointDictionary.Add(seapathViewObject.Id, seapathViewObject);

            VesselShapeView.AddEquipmentObject(screenObject);
            
            unitList.Items.Add(new UnitItem(name, id));

            SelectedVesselPoint = seapathViewObject;
            MountingAngle = SelectedVesselPoint.Angle;
            MruLocation = SelectedVesselPoint.Location;
            grpMruLocation.Enabled = SelectedVesselPoint != null;
        }

        #endregion

        #region Mounting

        /// <summary>
        /// Shared KeyUp handler of all three angle boxes; any key released there shows the wizard
        /// recommendation as a warning.
        /// </summary>
        private void MountAngRoll_KeyUp(object sender, KeyEventArgs e)
        {
            var textBox = sender as Control;
            if (textBox == null)
            {
                return;
            }

            if (textBox != mountAngRoll && textBox != mountAngPitch && textBox != mountAngYaw)
            {
                return;
            }

            // KeyUp comes after the keystroke's text change was handled, so this warning replaces
            // the icon that OnMountingAngleChanged just set until the Validating handler clears
            // it.
            SetWarning(textBox, "It is strictly recommended to use the Mounting Wizard");
        }

        private void automountWizBtn_Click(object sender, EventArgs e)
        {
            // Raised only with a selected point and at least one subscriber; the wizard itself is
            // run by the subscriber.
            if (SelectedVesselPoint != null && StartAutomountWizardEvent != null)
                StartAutomountWizardEvent(this, new ConfigurationItemEventArgs<MRUViewObject>((MRUViewObject)SelectedVesselPoint));
        }

        #endregion

        private void unitList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selection changes made by code under SuspendEvents, such as the sync in
            // OnScreenObjectSelected.
            if (EventsSuspended)
                return;
            // With MultiExtended selection, SelectedItem is the first of the selected items.
            SelectedEquipmentId = (((ListBox)sender).SelectedItem as UnitItem).Id;
        }

        /// <summary>
        /// The three TextChanged handlers differ only in the box and the property type they pass
        /// on.
        /// </summary>
        private void OnMruLocationXChanged(object sender, EventArgs e)
        {
            if (!EventsSuspended)
                OnMruLocationChanged(mruPosX, MruGeometryPropertyType.LocationX);
        }

        private void OnMruLocationYChanged(object sender, EventArgs e)
        {
            if (!EventsSuspended)
                OnMruLocationChanged(mruPosY, MruGeometryPropertyType.LocationY);
        }

        private void OnMruLocationZChanged(object sender, EventArgs e)
        {
            if (!EventsSuspended)
                OnMruLocationChanged(mruPosZ, MruGeometryPropertyType.LocationZ);
        }

        /// <summary>
        /// Ok clears the icon and pushes the full geometry; Warning only marks the box; any other
        /// result marks an error. The typed text stays in every case until the Validating handler
        /// runs.
        /// </summary>
        private void OnMruLocationChanged(Control textBox, MruGeometryPropertyType type)
        {
            double newValue = UnitConversion.ParseDistance(textBox.Text, DistancePrecision);
            string errorMsg;
            double originalValue;
            switch (ValidateMruValue(newValue, type, out errorMsg, out originalValue))
            {
                case MruGeometryValidationType.Ok:
                    ResetError(textBox);
                    ValidateData();
                    break;
                case MruGeometryValidationType.Warning:
                    SetWarning(textBox, errorMsg);
                    break;
                default:
                    SetError(textBox, errorMsg);
                    break;
            }
        }

        /// <summary>
        /// These handlers never set e.Cancel, so focus always leaves the box; a bad value is
        /// handled by rewriting the text instead.
        /// </summary>
        private void OnMruXValidating(object sender, CancelEventArgs e)
        {
            if (!EventsSuspended)
                OnMruPositionValidating(mruPosX, MruGeometryPropertyType.LocationX);
        }

        private void OnMruYValidating(object sender, CancelEventArgs e)
        {
            if (!EventsSuspended)
                OnMruPositionValidating(mruPosY, MruGeometryPropertyType.LocationY);
        }

        private void OnMruZValidating(object sender, CancelEventArgs e)
        {
            if (!EventsSuspended)
                OnMruPositionValidating(mruPosZ, MruGeometryPropertyType.LocationZ);
        }

        /// <summary>
        /// Any non-Ok result, Warning included, reverts the text to the validator's OriginalValue;
        /// an Ok value is only reformatted, e.g. "2.5" becomes "2.500". Either way the icon is
        /// cleared, and suspension keeps the rewrite from firing TextChanged again.
        /// </summary>
        private void OnMruPositionValidating(TextBox textBox, MruGeometryPropertyType type)
        {
            double value = UnitConversion.ParseDistance(textBox.Text, DistancePrecision);
            var e = new MruGeometryValidationEventArgs(SelectedEquipmentId, type, value);
            OnValidationRequest(e);
            if (e.Result != MruGeometryValidationType.Ok)
            {
                SuspendEvents();
                textBox.Text = UnitConversion.FormatDistance(e.OriginalValue, DistanceFormat);
                ResetError(textBox);
                ResumeEvents();
            }
            else
            {
                SuspendEvents();
                textBox.Text = UnitConversion.FormatDistance(value, DistanceFormat);
                ResetError(textBox);
                ResumeEvents();
            }
        }

        private void OnAngleRollValidating(object sender, CancelEventArgs e)
        {
            if (!EventsSuspended)
                OnAngleTextValidating(mountAngRoll, MruGeometryPropertyType.AngleRoll);
        }

        private void OnAnglePitchValidating(object sender, CancelEventArgs e)
        {
            if (!EventsSuspended)
                OnAngleTextValidating(mountAngPitch, MruGeometryPropertyType.AnglePitch);
        }

        private void OnAngleYawValidating(object sender, CancelEventArgs e)
        {
            if (!EventsSuspended)
                OnAngleTextValidating(mountAngYaw, MruGeometryPropertyType.AngleYaw);
        }

        /// <summary>
        /// Same revert-or-reformat rule as for positions, using the angle format and precision.
        /// </summary>
        private void OnAngleTextValidating(TextBox textBox, MruGeometryPropertyType type)
        {
            double newValue = Angle.ParseAngle(textBox.Text, _anglePrecision);
            double originalValue;
            string validationMessage;
            if (ValidateMruValue(newValue, type, out validationMessage, out originalValue) != MruGeometryValidationType.Ok)
            {
                SuspendEvents();
                textBox.Text = Angle.FormatAngle(originalValue, _angleFormat);
                ResetError(textBox);
                ResumeEvents();
            }
            else
            {
                SuspendEvents();
                textBox.Text = Angle.FormatAngle(newValue, _angleFormat);
                ResetError(textBox);
                ResumeEvents();
            }
        }

        /// <summary>
        /// Returns the subscriber's result, message and original value; on Ok the message is empty
        /// and originalValue is NaN, so callers may only use originalValue for non-Ok results.
        /// </summary>
        private MruGeometryValidationType ValidateMruValue(double newValue, MruGeometryPropertyType type, out string errorMessage, out double originalValue)
        {
            var arg = new MruGeometryValidationEventArgs(SelectedEquipmentId, type, newValue);
            OnValidationRequest(arg);
            if (arg.Result != MruGeometryValidationType.Ok)
            {
                errorMessage = arg.ValidationMessage;
                originalValue = arg.OriginalValue;
                return arg.Result;
            }

            errorMessage = string.Empty;
            originalValue = double.NaN;
            return MruGeometryValidationType.Ok;
        }

        #region Validation

        /// <summary>
        /// Does nothing without a selection; otherwise rebuilds the point from the current location
        /// and angle text, keeping size, id, name and direction from the selected point, then
        /// updates the drawing and raises the change.
        /// </summary>
        private void ValidateData()
        {
            if (SelectedVesselPoint == null)
                return;

            UpdateEquipmentObject(MruLocation, SelectedVesselPoint.Size, EquipmentType.MRU, SelectedVesselPoint.Id, SelectedVesselPoint.Name, ((IEquipmentViewObject)SelectedVesselPoint).Direction, MountingAngle);

            var viewObject = new MRUViewObject(MruLocation, SelectedVesselPoint.Size, SelectedVesselPoint.Id,
                                                SelectedVesselPoint.Name, ((IEquipmentViewObject)SelectedVesselPoint).Direction, MountingAngle);
            OnScreenObjectChanged(new VerifiableConfigurationItemEventArgs<IConfigurationViewObject>(viewObject));
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called from the constructor so the unit labels next to the position and angle boxes show
        /// the current units.
        /// </summary>
        protected override void ChangeUnits()
        {
            base.ChangeUnits();

            positionXUnit.Text = UnitConversion.UnitDistance;
            positionYUnit.Text = UnitConversion.UnitDistance;
            positionZUnit.Text = UnitConversion.UnitDistance;
            
            rollUnit.Text = Angle.Unit(1);
            pitchUnit.Text = Angle.Unit(1);
            yawUnit.Text = Angle.Unit(1);
        }

        #endregion
        

        #region Mount On Change

        private void OnRollAngleChanged(object sender, EventArgs e)
        {
            if (!EventsSuspended)
                OnMountingAngleChanged(mountAngRoll, MruGeometryPropertyType.AngleRoll);
        }

        private void OnPitchAngleChanged(object sender, EventArgs e)
        {
            if (!EventsSuspended)
                OnMountingAngleChanged(mountAngPitch, MruGeometryPropertyType.AnglePitch);
        }

        private void OnYawAngleChanged(object sender, EventArgs e)
        {
            if (!EventsSuspended)
                OnMountingAngleChanged(mountAngYaw, MruGeometryPropertyType.AngleYaw);
        }

        /// <summary>
        /// Like OnMruLocationChanged, but an Ok angle also redraws the mount picture before the
        /// geometry is pushed.
        /// </summary>
        private void OnMountingAngleChanged(TextBox textBox, MruGeometryPropertyType type)
        {
            double newValue = Angle.ParseAngle(textBox.Text, _anglePrecision);
            string errorMsg;
            double originalValue;
            switch (ValidateMruValue(newValue, type, out errorMsg, out originalValue))
            {
                case MruGeometryValidationType.Ok:
                    ResetError(textBox);
                    SelectMountImage();
                    ValidateData();
                    break;
                case MruGeometryValidationType.Warning:
                    SetWarning(textBox, errorMsg);
                    break;
                default:
                    SetError(textBox, errorMsg);
                    break;
            }
        }

        /// <summary>
        /// Without a subscriber no validation happens and the args keep whatever result they were
        /// created with.
        /// </summary>
        private void OnValidationRequest(MruGeometryValidationEventArgs e)
        {
            if (ValidationRequest != null)
                ValidationRequest(this, e);
        }

        #endregion

        /// <summary>
        /// Disposes the private icon copy made in the constructor.
        /// </summary>
        private void OnViewDisposed(object sender, EventArgs e)
        {
            if (_errorIcon != null)
                _errorIcon.Dispose();
        }

        /// <summary>
        /// The icon belongs to the whole ErrorProvider, so setting it here also changes the icon
        /// beside any other box currently marked; errors blink when the message changes, warnings
        /// never blink.
        /// </summary>
        private void SetError(Control control, string message)
        {
            errorProvider.Icon = _errorIcon.GetIcon();
            errorProvider.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
            errorProvider.SetError(control, message);
        }

        private void SetWarning(Control control, string message)
        {
            errorProvider.Icon = Resources.warn.GetIcon();
            errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorProvider.SetError(control, message);
        }

        /// <summary>
        /// An empty message removes the icon from that control.
        /// </summary>
        private void ResetError(Control control)
        {
            errorProvider.SetError(control, string.Empty);
        }

        /// <summary>
        /// List entry whose ToString gives the text shown in unitList and whose Id maps a selection
        /// back to VesselPointDictionary.
        /// </summary>
        private class UnitItem
        {
            private string Name { get; }
            public int Id { get; }

            public UnitItem(string name, int id)
            {
                Name = name;
                Id = id;
            }

            public override string ToString()
            {
                return Name;
            }
        }

        #region Wizard Events

        /// <summary>
        /// Raised by the wizard button with the selected point; subscribers run the mounting
        /// wizard.
        /// </summary>
        public event EventHandler<ConfigurationItemEventArgs<MRUViewObject>> StartAutomountWizardEvent;

        #endregion
        #region IView

        /// <summary>
        /// Subscribers set Result, ValidationMessage and OriginalValue on the args; every
        /// validation path in this view depends on it.
        /// </summary>
        public event EventHandler<MruGeometryValidationEventArgs> ValidationRequest;

        #endregion
    }
}
