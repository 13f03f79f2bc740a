/*
 * Connects the IMU geometry view to its model. It loads the MRU, the vessel's centre of gravity,
 * monitoring points and other sensors into the view, checks each location or mounting angle the
 * user edits, and writes accepted changes back. PrepareForView must run first: it clears both
 * sides, loads the model and builds MRUTranslator from the MRU location before the CG, monitoring
 * points and sensors are loaded through it. Edits arrive as view events: OnValidationRequest and
 * OnEquipmentValidating check values, OnEquipmentChanged stores them and recomputes the arm shown,
 * and the automount wizard replaces the mounting angles through a callback. Changes are reported
 * through OnConfigurationModified, which also raises DataChanged.
 */
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure;
using Taltezo.Infrastructure.Conversion;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;
using Taltezo.Sensors.MRUV;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation
{
    /// <summary>
    /// Validation works at two levels. A coordinate must first fall in a fixed per-axis range, and
    /// then its distance from the CG on that axis must not exceed MaxMRUArm. An angle must lie in
    /// [-π, π], and for roll and yaw it is also compared with the nearest standard mounting.
    /// </summary>
    public class MRUGeometryController : BaseVesselController<IMRUGeometryModel, IMRUGeometryView>, 
        ISubController
    {
        #region Public members

        /// <summary>
        /// When set and not empty, PopulateView shows this text as the sensor's category in place
        /// of the MRU model's name.
        /// </summary>
        public string MruCategory { get; set; }

        #endregion


        #region Private members


        /// <summary>
        /// Largest allowed distance between the MRU and the CG on any one axis. The three
        /// coordinate validators compare it with each axis separately, and their error text formats
        /// it with Distance.FormatDistance.
        /// </summary>
        const float MaxMRUArm = 150F;   
 
        /// <summary>
        /// Built when the wizard is requested and cleared again after Run returns, so each request
        /// starts with a new controller and view.
        /// </summary>
        private AutomountController _automountController;

        
        /// <summary>
        /// Set only in the constructor and handed to the view in PrepareForView.
        /// </summary>
        private IMUType SensorType { get; }

        private IMUVariant SensorVariant { get; }
        #endregion

        #region Helper 

        /// <summary>
        /// Rebuilt from the MRU's stored location in PrepareForView and PrepareForSave. The CG,
        /// monitoring points and sensors are loaded through it, so it must exist before those loads
        /// run.
        /// </summary>
        public ReferencePointTranslator MRUTranslator { get; private set; } 

        #endregion

        #region Constructor

        public MRUGeometryController(IMRUGeometryView view, IMRUGeometryModel model, IVesselGeometryModel vesselGeometryModel)
            : base(view, model, vesselGeometryModel)
        {            

            // The automount request, per-field validation and equipment validation all reach this
            // controller through these view events.
            View.StartAutomountWizardEvent += _view_StartAutomountWizardEvent;
            View.ValidationRequest += OnValidationRequest;
            View.EquipmentValidating += OnEquipmentValidating;

            Identifier = "Sensors.MRU.Geometry";            

            // Only the concrete MRUGeometryModel exposes the sensor type and variant; with any
            // other IMRUGeometryModel both keep their enum defaults.
            if (DataModel is Model.Submodel.Implementation.MRUGeometryModel model1)
            {
                SensorType  = model1.SensorType;
                SensorVariant = model1.SensorVariant;
            }
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// Opens the automount wizard for the selected MRU, seeded with its Id, its current angle
        /// and the view's sensor type and variant. A lock is requested before Run. The cancel
        /// callback releases it, and the result callback releases it after applying the new angles.
        /// </summary>
        private void _view_StartAutomountWizardEvent(object sender, ConfigurationItemEventArgs<MRUViewObject> e)
        {
            if (_automountController == null)
            {
                var angle = e.Item.Angle;

                var automountView = new View.Subview.Implementation.AutomountView(Product, e.Item.Id, angle, View.SensorType, View.SensorVariant);
                _automountController = new AutomountController(automountView, new Model.Submodel.Implementation.AutomountModel(e.Item.Id));
            }
            
            // Raised before Run, so the lock is in place by the time either wizard callback
            // releases it.
            var requestEventArgument = new RequestLockEventArgs(true);
            OnRequestLock(requestEventArgument);

            _automountController.Run(View.GetContainer(), AutomountResultCallback, AutomountCancelCallback);
            // Cleared so the next request builds a fresh wizard from the item's current Id and
            // angle.
            _automountController = null;
        }

        

        /// <summary>
        /// Checks a moved equipment item's location axis by axis, X then Y then Z, and reports only
        /// the first axis that fails. On failure the event is cancelled, and ValidItem is a clone
        /// whose location is reset to the stored MRU location converted to user coordinates. That
        /// gives the view the position to restore.
        /// </summary>
        private void OnEquipmentValidating(object sender, ItemValidationEventArgs<UI.WinForms.Drawing.Vessel.IConfigurationViewObject> e)
        {
            // Without a stored MRUModelObject there is no position to restore, so the unchanged
            // item itself is returned as ValidItem.
            var configurationModelObject = DataModel.MRUModel as MRUModelObject;
            if (configurationModelObject == null)
            {
                e.Cancel = true;
                e.ErrorMessage = "No IMU found";
                e.ValidItem = e.Item;
                return;
            }

            // The clone is changed instead of e.Item, which leaves the item the user moved
            // untouched.
            var originalItem = e.Item.Clone() as IEquipmentViewObject;
            if (originalItem == null)
            {
                return; // should never happen
            }

            string errorMessage;
            // Example: with the CG at X = 200, a move to X = 400 passes the ±500 range but gives
            // an arm of 200, above MaxMRUArm (150). X then fails, and the Y and Z checks are not
            // reached.
            if (!ValidateXCoordinate(e.Item.Location.X, out errorMessage))
            {
                e.Cancel = true;
                e.ErrorMessage = errorMessage;
                originalItem.Location = PointToUserReferencePointSystem(configurationModelObject.Location);
                e.ValidItem = originalItem;
            }
            else if (!ValidateYCoordinate(e.Item.Location.Y, out errorMessage))
            {
                e.Cancel = true;
                e.ErrorMessage = errorMessage;
                originalItem.Location = PointToUserReferencePointSystem(configurationModelObject.Location);
                e.ValidItem = originalItem;
            }
            else if (!ValidateZCoordinate(e.Item.Location.Z, out errorMessage))
            {
                e.Cancel = true;
                e.ErrorMessage = errorMessage;
                originalItem.Location = PointToUserReferencePointSystem(configurationModelObject.Location);
                e.ValidItem = originalItem;
            }
        }

        /// <summary>
        /// Checks the one field named by e.PropertyType. On Error or Warning it fills
        /// ValidationMessage and sets OriginalValue to the stored value of that field; on success
        /// only Result is set. Roll and yaw are range-checked and then compared with the nearest
        /// standard mounting, while pitch gets only the range check. A property type not listed
        /// leaves e untouched.
        /// </summary>
        private void OnValidationRequest(object sender, MruGeometryValidationEventArgs e)
        {
            var configurationModelObject = DataModel.MRUModel as MRUModelObject;
            if (configurationModelObject == null)
            {
                // With no stored MRU the edited value has nothing to be compared with, so the
                // result is an Error with OriginalValue 0.
                e.Result = MruGeometryValidationType.Error;
                e.ValidationMessage = "No IMU found";
                e.OriginalValue = 0.0;
                return;
            }

            string errorMessage;

            switch (e.PropertyType)
            {
                case MruGeometryPropertyType.LocationX:

                    if (!ValidateXCoordinate(e.Value, out errorMessage))
                    {
                        e.Result = MruGeometryValidationType.Error;
                        e.ValidationMessage = errorMessage;
                        e.OriginalValue = configurationModelObject.Location.X;
                    }
                    else
                    {
                        e.Result = MruGeometryValidationType.Ok;
                    }
                    break;
                case MruGeometryPropertyType.LocationY:

                    if (!ValidateYCoordinate(e.Value, out errorMessage))
                    {
                        e.Result = MruGeometryValidationType.Error;
                        e.ValidationMessage = errorMessage;
                        e.OriginalValue = configurationModelObject.Location.Y;
                    }
                    else
                    {
                        e.Result = MruGeometryValidationType.Ok;
                    }
                    break;
                case MruGeometryPropertyType.LocationZ:

                    if (!ValidateZCoordinate(e.Value, out errorMessage))
                    {
                        e.Result = MruGeometryValidationType.Error;
                        e.ValidationMessage = errorMessage;
                        e.OriginalValue = configurationModelObject.Location.Z;
                    }
                    else
                    {
                        e.Result = MruGeometryValidationType.Ok;
                    }
                    break;
                case MruGeometryPropertyType.AngleRoll:

                    if (!IsAngleValid(e.Value, out errorMessage))
                    {
                        e.Result = MruGeometryValidationType.Error;
                        e.ValidationMessage = errorMessage;
                        e.OriginalValue = configurationModelObject.MountingAngle.Roll;
                        return;
                    }

                    // The candidate roll is combined with the stored pitch and yaw, so the
                    // mounting check sees the orientation this edit would produce. Example: stored
                    // yaw 0 and new roll 0.5 rad match orientation 0 (roll 0). Since 0.5 exceeds
                    // π/9 ≈ 0.349, the result is Warning rather than Error.
                    var mruMountResult = ValidateMruMounting(e.PropertyType, 
                        new EulerAngles(e.Value, configurationModelObject.MountingAngle.Pitch,
                            configurationModelObject.MountingAngle.Yaw), configurationModelObject.SensorType, out errorMessage
                        );
                    // A Warning from the mounting check is passed through unchanged, together with
                    // its message and the stored roll.
                    if (mruMountResult != MruGeometryValidationType.Ok)
                    {
                        e.Result = mruMountResult;
                        e.ValidationMessage = errorMessage;
                        e.OriginalValue = configurationModelObject.MountingAngle.Roll;
                    }
                    else
                    {
                        e.Result = MruGeometryValidationType.Ok;
                    }
                    break;
                case MruGeometryPropertyType.AnglePitch: 
                    // Pitch gets only the range check; it plays no part in choosing or comparing a
                    // standard mounting.
                    if (!IsAngleValid(e.Value, out errorMessage))
                    {
                        e.Result = MruGeometryValidationType.Error;
                        e.ValidationMessage = errorMessage;
                        e.OriginalValue = configurationModelObject.MountingAngle.Pitch;
                    }
                    else
                    {
                        e.Result = MruGeometryValidationType.Ok;
                    }
                    break;
                case MruGeometryPropertyType.AngleYaw:
                    if (!IsAngleValid(e.Value, out errorMessage))
                    {
                        e.Result = MruGeometryValidationType.Error;
                        e.ValidationMessage = errorMessage;
                        e.OriginalValue = configurationModelObject.MountingAngle.Yaw;
                        return;
                    }

                    // As with roll, the new yaw is joined with the stored roll and pitch before
                    // the mounting check.
                    var mruValidationResult = ValidateMruMounting(e.PropertyType, 
                        new EulerAngles(configurationModelObject.MountingAngle.Roll, 
                            configurationModelObject.MountingAngle.Pitch,
                            e.Value), configurationModelObject.SensorType, out errorMessage);
                    
                    if (mruValidationResult != MruGeometryValidationType.Ok)
                    {
                        e.Result = mruValidationResult;
                        e.ValidationMessage = errorMessage;
                        e.OriginalValue = configurationModelObject.MountingAngle.Yaw;
                    }
                    else
                    {
                        e.Result = MruGeometryValidationType.Ok;
                    }
                    break;
            }
        }


        /// <summary>
        /// Returns a vector from the location to the center of gravity
        /// </summary>
        /// <param name="location">MRU's location</param>
        /// <returns>Vector from MRU's center to CG</returns>
        public PointF3D CalculateArmToCG(PointF3D location)
        {
            // Subtracts the CG location from the given point, axis by axis; with no CG loaded the
            // result is PointF3D.Empty. The validators pass points with only one axis set and read
            // only that axis. Example: point (0, 0, 5) with the CG at (10, 2, -3) gives Z = 8.
            return DataModel.CG == null 
                ? PointF3D.Empty 
                : location - DataModel.CG.Location;
        }

        /// <summary>
        /// Returns a vector from the center of gravity to mru
        /// </summary>
        /// <returns>Vector from CG to MRU</returns>
        public PointF3D CalculateArmFromCG()
        {
            // Has the opposite sign to CalculateArmToCG: CG location minus stored MRU location.
            // Returns PointF3D.Empty if either the MRU or the CG is missing. Used to refresh
            // View.MruArmToReferencePoint after loads and edits.
            return DataModel.MRUModel == null || DataModel.CG == null
                ? PointF3D.Empty
                : DataModel.CG.Location - DataModel.MRUModel.Location;
        }

        /// <summary>
        /// Accepts Z when it is a number within ±100 and its distance from the CG's Z is at most
        /// MaxMRUArm. NaN is rejected explicitly, because any comparison with NaN is false and NaN
        /// would otherwise pass the range test. Unlike the X and Y checks this one returns straight
        /// away, but the rules and messages match.
        /// </summary>
        private bool ValidateZCoordinate(double zCoordinate, out string errorMessage)
        {
            errorMessage = string.Empty;
 
            if (double.IsNaN(zCoordinate) || Math.Abs(zCoordinate) > 100)
            {
                errorMessage = "Z coordinate out of range.";
                return false;
            }
        
            // Only Z is set; the X and Y of the resulting arm are not read.
            var pt = new PointF3D(0, 0, Convert.ToSingle(zCoordinate));
            var armToCG = CalculateArmToCG(pt);
            if (Math.Abs(armToCG.Z) > MaxMRUArm)
            {
                errorMessage = string.Format(ENFormat.FrameworkCulture, "Arm from {0} to MRU cannot exceed {1}{2}",
                    DataModel.CG.Name, Distance.FormatDistance(MaxMRUArm), Distance.Unit());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same rules as ValidateZCoordinate with a ±200 range on Y. The result stays false unless
        /// both the range check and the arm check pass.
        /// </summary>
        private bool ValidateYCoordinate(double yCoordinate, out string errorMessage)
        {
            var result = false;
            errorMessage = string.Empty;

            if (double.IsNaN(yCoordinate) || Math.Abs(yCoordinate) > 200)
            {
                errorMessage = "Y coordinate out of range.";
            }
            else
            {
                var pt = new PointF3D(0, Convert.ToSingle(yCoordinate), 0);
                var armToCG = CalculateArmToCG(pt);
                if (Math.Abs(armToCG.Y) > MaxMRUArm)
                {
                    errorMessage = string.Format(ENFormat.FrameworkCulture, "Arm from {0} to MRU cannot exceed {1}{2}",
                        DataModel.CG.Name, Distance.FormatDistance(MaxMRUArm), Distance.Unit());

                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// X has the widest range, ±500, before the same arm check. Example: X = 450 with CG X =
        /// 350 gives an arm of 100 and is accepted; the same X with CG X = 250 gives 200 and is
        /// rejected.
        /// </summary>
        private bool ValidateXCoordinate(double xCoordinate, out string errorMessage)
        {
            var result = false;
            errorMessage = string.Empty;

            if (double.IsNaN(xCoordinate) || Math.Abs(xCoordinate) > 500)
            {
                errorMessage = "X coordinate out of range.";
            }
            else
            {
                var pt = new PointF3D(Convert.ToSingle(xCoordinate), 0, 0);
                var armToCG = CalculateArmToCG(pt);
                if (Math.Abs(armToCG.X) > MaxMRUArm)
                {
                    errorMessage = string.Format(ENFormat.FrameworkCulture, "Arm from {0} to MRU cannot exceed {1}{2}",
                        DataModel.CG.Name, Distance.FormatDistance(MaxMRUArm), Distance.Unit());

                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Works in radians: ±Math.PI is the ±180 named in the message. Both ends are included, so
        /// exactly π or -π is accepted, and NaN is rejected explicitly.
        /// </summary>
        private static bool IsAngleValid(double angle, out string errorMessage)
        {
            if (double.IsNaN(angle) || angle > Math.PI || angle < -Math.PI)
            {
                errorMessage = "Angle should be in the range [-180, 180]";
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Returns Warning, never Error, when roll or yaw is more than π/9 (20 degrees) away from
        /// the standard mounting found by FindOrientation. Pitch is not compared, and any other
        /// candidate returns Ok. Math.IEEERemainder wraps the difference into [-π, π], so angles
        /// either side of ±180 count as close. Example: roll -3.1 against basis π differs by -6.24,
        /// which wraps to about 0.04.
        /// </summary>
        private static MruGeometryValidationType ValidateMruMounting(MruGeometryPropertyType candidate, EulerAngles newMounting,
            IMUType sensorType, out string errorMessage)
        {
            errorMessage = string.Empty;
            var offset = Math.PI / 9;

            EulerAngles basisMounting;
            // If no standard mounting matches, basisMounting stays new EulerAngles() and the
            // comparison is made against that.
            FindOrientation(newMounting, out basisMounting);

            if ((candidate == MruGeometryPropertyType.AngleRoll) && (Math.Abs(Math.IEEERemainder(newMounting.Roll - basisMounting.Roll, 2 * Math.PI)) > offset))
            {
                errorMessage = "Angle shouldn't exceed +-20 degrees compared to base mounting";
                return MruGeometryValidationType.Warning;
            }

            if ((candidate == MruGeometryPropertyType.AngleYaw) && (Math.Abs(Math.IEEERemainder(newMounting.Yaw - basisMounting.Yaw, 2 * Math.PI)) > offset))
            {
                errorMessage = "Angle shouldn't exceed +-20 degrees compared to base mounting";
                return MruGeometryValidationType.Warning;
            }
            return MruGeometryValidationType.Ok;
        }

        /// <summary>
        /// Only releases the lock taken before the wizard ran; the model is left unchanged.
        /// </summary>
        private void AutomountCancelCallback()
        {
            var requestEventArgument = new RequestLockEventArgs(false);
            OnRequestLock(requestEventArgument);
        }

        /// <summary>
        /// Applies the wizard's roll, pitch and yaw as the new mounting angle, redraws the view
        /// from the model, reports the change and then releases the lock. When no MRUModelObject is
        /// stored it returns at once.
        /// </summary>
        private void AutomountResultCallback(AutomountController.AutomountResult result)
        {
            if (!(DataModel.MRUModel is MRUModelObject configurationModelObject))
            {
                return;
            }

            // The model object is written directly here, whereas view edits go through
            // DataModel.SaveMRUGeometry in OnEquipmentChanged.
            configurationModelObject.MountingAngle = new EulerAngles(result.Roll, result.Pitch, result.Yaw);
            RepopulateView();
            OnConfigurationModified(EventArgs.Empty);

            var requestEventArgument = new RequestLockEventArgs(false);
            OnRequestLock(requestEventArgument);
        }
        /// <summary>
        /// Find the first vessel subsystem parent; the MRU should only ever be placed directly in vessel geometry or system geometry
        /// </summary>
        /// <param name="candidate">MRU sensor location</param>
        /// <returns>MRU's parent</returns>
        private IStorageContainer LocateSensorContainer(IStorageContainer candidate)
        {
            return candidate.Parent?.Parent;
        }
           
       
        /// <summary>
        /// Find a suitable mounting from a library. All of these mountings have a different roll/pitch/yaw value
        /// </summary>
        /// <param name="angles">Angles</param>
        /// <param name="basisMounting">Base mounting - this is based on the angles selection</param>
        /// <returns>Orientation index, or -1 if no known mounting matches</returns>
        private static int FindOrientation(EulerAngles angles, out EulerAngles basisMounting)
        {
            // Roll is sorted first into one of four bands around 0, 90, 180 and -90 degrees, each
            // reaching π/4 either side. Yaw is then sorted into the same four bands. The pair
            // picks an orientation index and a basis mounting whose pitch is always 0. Bounds are
            // strict, so an angle exactly on a boundary matches no band: roll = π/4 returns -1
            // with the default basis. Example: roll 1.4, yaw 0.1 gives orientation 15 with basis
            // (π/2, 0, 0).
            const double proposedZeroPitch = 0.0;
            const double proposedZeroRoll = 0;
            const double proposedZero90Roll = Math.PI / 2.0;
            const double proposedZero180Roll = Math.PI;
            const double proposedZeroMinus90Roll = -Math.PI / 2.0;

            const double proposedZeroYaw = 0.0;
            const double proposedZero90Yaw = Math.PI / 2.0;
            const double proposedZero180Yaw = Math.PI;
            const double proposedZeroMinus90Yaw = -Math.PI / 2.0;

            // π/4 is half the spacing between neighbouring bands, so the bands meet without
            // overlapping.
            const double offsetRadians = Math.PI / 4.0;

            // Stays -1, and basisMounting stays new EulerAngles(), unless some roll and yaw band
            // both match.
            var mruOrientation = -1;

            basisMounting = new EulerAngles();

            
            //// These checks are made to ensure that roll/pitch/yaw orientations fit one known mounting of an MRU

            if (angles.Roll > (proposedZeroRoll - offsetRadians) &&
                angles.Roll < (proposedZeroRoll + offsetRadians))
            {
                if (angles.Yaw > (proposedZeroYaw - offsetRadians) &&
                    angles.Yaw < (proposedZeroYaw + offsetRadians))
                {
                    // roll 0, yaw 0 => orientation 0
                    basisMounting = new EulerAngles(proposedZeroRoll, proposedZeroPitch, proposedZeroYaw);
                    mruOrientation = 0;
                }
                else if (angles.Yaw > (proposedZeroYaw + offsetRadians) &&
                         angles.Yaw < (proposedZero90Yaw + offsetRadians))
                {
                    // roll 0, yaw 90 => orientation 1
                    basisMounting = new EulerAngles(proposedZeroRoll, proposedZeroPitch, proposedZero90Yaw);
                    mruOrientation = 1;
                }
                else if (angles.Yaw > (proposedZero180Yaw - offsetRadians) ||
                         angles.Yaw < (-proposedZero180Yaw + offsetRadians))
                {
                    // roll 0, yaw 180 => orientation 2
                    basisMounting = new EulerAngles(proposedZeroRoll, proposedZeroPitch, proposedZero180Yaw);
                    mruOrientation = 2;
                }
                else if (angles.Yaw < (proposedZeroYaw - offsetRadians) &&
                         angles.Yaw > (proposedZeroMinus90Yaw - offsetRadians))
                {
                    // roll 0, yaw -90 => orientation 3
                    basisMounting = new EulerAngles(proposedZeroRoll, proposedZeroPitch, proposedZeroMinus90Yaw);
                    mruOrientation = 3;
                }
            }
            else if (angles.Roll > (proposedZeroRoll + offsetRadians) &&
                     angles.Roll < (proposedZero90Roll + offsetRadians))
            {
                // Here the yaw bands are tested in a different order, but because they are
                // disjoint the order does not change the result.
                if (angles.Yaw > (proposedZero180Yaw - offsetRadians) ||
                    angles.Yaw < (-proposedZero180Yaw + offsetRadians))
                {
                    // roll 90, yaw 180 => orientation 10
                    basisMounting = new EulerAngles(proposedZero90Roll, proposedZeroPitch, proposedZero180Yaw);
                    mruOrientation = 10;
                }
                else if (angles.Yaw > (proposedZeroYaw + offsetRadians) &&
                         angles.Yaw < (proposedZero90Yaw + offsetRadians))
                {
                    // roll 90, yaw 90 => orientation 8
                    basisMounting = new EulerAngles(proposedZero90Roll, proposedZeroPitch, proposedZero90Yaw);
                    mruOrientation = 8;
                }
                else if (angles.Yaw < (proposedZeroYaw - offsetRadians) &&
                         angles.Yaw > (proposedZeroMinus90Yaw - offsetRadians))
                {
                    // roll 90, yaw -90 => orientation 12
                    basisMounting = new EulerAngles(proposedZero90Roll, proposedZeroPitch, proposedZeroMinus90Yaw);
                    mruOrientation = 12;
                }
                else if (angles.Yaw > (proposedZeroYaw - offsetRadians) &&
                         angles.Yaw < (proposedZeroYaw + offsetRadians))
                {
                    // roll 90, yaw 0 => orientation 15
                    basisMounting = new EulerAngles(proposedZero90Roll, proposedZeroPitch, proposedZeroYaw);
                    mruOrientation = 15;
                }
            }
            else if (angles.Roll > (proposedZero180Roll - offsetRadians) ||
                     angles.Roll < (-proposedZero180Roll + offsetRadians))
            {
                if (angles.Yaw > (proposedZeroYaw - offsetRadians) && 
                    angles.Yaw < (proposedZeroYaw + offsetRadians))
                {
                    // roll 180, yaw 0 => orientation 4
                    basisMounting = new EulerAngles(proposedZero180Roll, proposedZeroPitch, proposedZeroYaw);
                    mruOrientation = 4;
                }
                else if (angles.Yaw > (proposedZeroYaw + offsetRadians) &&
                         angles.Yaw < (proposedZero90Yaw + offsetRadians))
                {
                    // roll 180, yaw 90 => orientation 5
                    basisMounting = new EulerAngles(proposedZero180Roll, proposedZeroPitch, proposedZero90Yaw);
                    mruOrientation = 5;
                }
                else if (angles.Yaw > (proposedZero180Yaw - offsetRadians) ||
                         angles.Yaw < (-proposedZero180Yaw + offsetRadians))
                {
                    // roll 180, yaw 180 => orientation 6
                    basisMounting = new EulerAngles(proposedZero180Roll, proposedZeroPitch, proposedZero180Yaw);
                    mruOrientation = 6;
                }
                else if (angles.Yaw < (proposedZeroYaw - offsetRadians) &&
                         angles.Yaw > (proposedZeroMinus90Yaw - offsetRadians))
                {
                    // roll 180, yaw -90 => orientation 7
                    basisMounting = new EulerAngles(proposedZero180Roll, proposedZeroPitch, proposedZeroMinus90Yaw);
                    mruOrientation = 7;
                }
            }
            else if (angles.Roll < (proposedZeroRoll-offsetRadians) && 
                     angles.Roll > (proposedZeroMinus90Roll-offsetRadians))
            {
                if (angles.Yaw < (proposedZeroYaw - offsetRadians) &&
                    angles.Yaw > (proposedZeroMinus90Yaw - offsetRadians))
                {
                    // roll -90, yaw -90 => orientation 9
                    basisMounting = new EulerAngles(proposedZeroMinus90Roll, proposedZeroPitch, proposedZeroMinus90Yaw);
                    mruOrientation = 9;
                }

                else if (angles.Yaw > (proposedZeroYaw - offsetRadians) &&
                         angles.Yaw < (proposedZeroYaw + offsetRadians))
                {
                    // roll -90, yaw 0 => orientation 11
                    basisMounting = new EulerAngles(proposedZeroMinus90Roll, proposedZeroPitch, proposedZeroYaw);
                    mruOrientation = 11;
                }

                else if (angles.Yaw > (proposedZeroYaw + offsetRadians) &&
                         angles.Yaw < (proposedZero90Yaw + offsetRadians))
                {
                    // roll -90, yaw 90 => orientation 13
                    basisMounting = new EulerAngles(proposedZeroMinus90Roll, proposedZeroPitch, proposedZero90Yaw);
                    mruOrientation = 13;
                }

                else if (angles.Yaw > (proposedZero180Yaw - offsetRadians) || 
                         angles.Yaw < (-proposedZero180Yaw + offsetRadians))
                {
                    // roll -90, yaw 180 => orientation 14
                    basisMounting = new EulerAngles(proposedZeroMinus90Roll, proposedZeroPitch, proposedZero180Yaw);
                    mruOrientation = 14;
                }

            }

            return mruOrientation;

        }

        #endregion

        /// <summary>
        /// Returns true for the Seapath and HYDRINS MRU types without consulting the base rule;
        /// every other type gets the base result.
        /// </summary>
        protected override bool FilterEquipmentItem(EquipmentType type)
        {
           if (type == EquipmentType.MRU_Seapath || type == EquipmentType.MRU_HYDRINS)
           {
                return true;
           }

           return base.FilterEquipmentItem(type);
        }

        #region Implementation of ISubController

        /// <summary>
        /// Does nothing, not even the base population, unless the stored MRU is an MRUModelObject.
        /// The MRU is shown at its location converted to the user's reference point system. It is
        /// labelled with MruCategory when that is set, and with its own name otherwise.
        /// </summary>
        public override void PopulateView()
        {

            if (!(DataModel.MRUModel is MRUModelObject mruModel))
            {
                return;
            }

            base.PopulateView();

            var userLocation = PointToUserReferencePointSystem(mruModel.Location);

            var categoryText = mruModel.Name;
            if ( !string.IsNullOrEmpty(MruCategory))
            {
                categoryText = MruCategory;
            }

            View.AddMRUSensor(userLocation, mruModel.Size, mruModel.Id, categoryText, mruModel.Direction, 
                mruModel.MountingAngle);

        }     
        /// <summary>
        /// DataChanged is raised after the base handling, with the same event arguments.
        /// </summary>
        protected override void OnConfigurationModified(EventArgs e)
        {
            base.OnConfigurationModified(e);
            DataChanged?.Invoke(this, e);
        }

        #region Required by ISubController
        /// <summary>
        /// Rebuilds model and view from storage, starting by clearing both. Loading stops with an
        /// ErrorStatusMessage and a null view when the vessel geometry external is missing or fails
        /// to load. The MRU is loaded before MRUTranslator is built from its location, and the CG,
        /// monitoring points and sensors are loaded through that translator, so this order must be
        /// kept. Monitoring points and sensors are optional, while the CG always comes from the
        /// vessel geometry.
        /// </summary>
        public override ISubView PrepareForView(IStorageContainer storageContainer, 
            IDictionary<string, IStorageContainer> externals, IDictionary<string, ConfigurationPanelSpecification> panels)
        {
            DataModel.Clear();
            View.Clear();

            if (externals.ContainsKey(VesselGeometryKey) == false)
            {
                ErrorStatusMessage = "IMU geometry: Bad configuration - Vessel geometry not available.";
                return null;
            }

            if (DataModel.LoadVesselGeometry(externals[VesselGeometryKey], RemoteUnit) == false)
            {
                ErrorStatusMessage = "IMU geometry: Failed to load vessel geometry";
                return null;
            }
            DataModel.LoadMru(storageContainer);

            // Depends on LoadMru above having set DataModel.MRUModel.
            MRUTranslator = new ReferencePointTranslator(DataModel.MRUModel.Location);
           
           
            DataModel.LoadCG(externals[VesselGeometryKey], MRUTranslator);

            if (externals.ContainsKey(MPGeometryKey))
            {
                DataModel.LoadMonitoringPoints(externals[MPGeometryKey], MRUTranslator);
            }

            if (externals.ContainsKey(SensorGeometryKey))
            {
                DataModel.LoadSensors(externals[SensorGeometryKey], "MRU", MRUTranslator);
            }

            // Computed once both the CG and the MRU are loaded; if either is missing it is
            // PointF3D.Empty.
            var mruArmFromCG = CalculateArmFromCG();
            
            // Sensor type and variant are handed to the view before RepopulateView, and the
            // automount wizard later reads them back from the view.
            View.InitializeView(panels);
            View.MruArmToReferencePoint = mruArmFromCG;
            View.SensorType = SensorType;
            View.SensorVariant = SensorVariant;
            RepopulateView();
            return View;
        }

        /// <summary>
        /// Rebuilds MRUTranslator from the MRU's current location before writing the MRU model to
        /// storageContainer. The return value is the model's Save result.
        /// </summary>
        public override bool PrepareForSave(IStorageContainer storageContainer, 
            IDictionary<string, IStorageContainer> externals, SaveReason reason)
        {
            MRUTranslator = new ReferencePointTranslator(DataModel.MRUModel.Location);
            return DataModel.MRUModel.Save(storageContainer);
        }

        #endregion

        public event EventHandler DataChanged;

        /// <summary>
        /// Base handling runs first, then anything other than an MRUViewObject raises an
        /// ArgumentException. The item's location is converted from the user's back to the vessel
        /// reference point system before it is stored, the counterpart of the conversion in
        /// PopulateView. The arm shown in the view is then recomputed from the newly stored
        /// location.
        /// </summary>
        protected override void OnEquipmentChanged(object sender, VerifiableConfigurationItemEventArgs<UI.WinForms.Drawing.Vessel.IConfigurationViewObject> e)
        {
            base.OnEquipmentChanged(sender, e);
            if (!(e.Item is MRUViewObject mruModelObject))
            {
                throw new ArgumentException("Invalid equipment type", nameof(e));
            }

            var position = PointToVesselReferencePointSystem(mruModelObject.Location);
            DataModel.SaveMRUGeometry(mruModelObject.Id, mruModelObject.Name, position, mruModelObject.Size,
                mruModelObject.Angle, mruModelObject.Direction);

            OnConfigurationModified(EventArgs.Empty);

            View.MruArmToReferencePoint = CalculateArmFromCG();
        }

        /// <summary>
        /// After the base display, equipment and other sensors are hidden and monitoring points are
        /// shown.
        /// </summary>
        public override void ShowView()
        {
            base.ShowView();

            View.ShowEquipmentVisible = false;
            View.ShowMonitoringPointsVisible = true;
            View.ShowSensorsVisible = false;
        }
        #endregion

    }
}
