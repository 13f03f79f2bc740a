/*
 * Drives the vessel geometry panel. It loads the vessel outline, IMU location, navigation
 * reference point and optional sensors and monitoring points from storage, feeds them to the view,
 * checks values the user types, and writes the vessel and reference point back on save. Positions
 * pass through a ReferencePointTranslator built from the IMU location, so the IMU must be loaded
 * before anything that depends on it, both on load and on save. A nesting counter silences
 * DataChanged while the panel is being filled. A shape change may pull a custom vessel model from
 * the remote unit, trying a text-based form and then an image-based one, and falls back to the
 * basic shape otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.Vessel;
using Taltezo.UI.WinForms.Drawing.Vessel;
using Taltezo.UI.WinForms.Forms;
using SolteTor.Helpers;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation
{
    public class VesselGeometryController : BaseVesselController<IVesselGeometryModel, IVesselGeometryView>, Interface.ISubController
    {

        /// <summary>
        /// Set by the most recent validation the view requested and by nothing else, so a later
        /// valid value for any field clears it.
        /// </summary>
        private bool _vesselGeometryInvalid;

        /// <summary>
        /// Nesting depth of SuspendEvents calls; each must be paired with ResumeEvents on every
        /// exit path, or DataChanged stays silenced.
        /// </summary>
        private int _eventSuspendedCounter;

        public VesselGeometryController(IVesselGeometryView view, IVesselGeometryModel model) : base( view, model )
        {
            VesselGeometry = model;
            view.DataChanged += View_DataChanged;
            view.VesselShapeTypeChanged += OnVesselShapeTypeChanged;
            view.SurveyOriginChanged += OnSurveyOriginChanged;
            Identifier = "Vessel.Geometry";

            // Offers the four symbol shapes, each with its display description, to the view's
            // shape list.
            var symbols = new Dictionary<SymbolShape, string>
            {
                { SymbolShape.ArrowSymbol,    SymbolShape.ArrowSymbol.Description()    },
                { SymbolShape.CircleSymbol,   SymbolShape.CircleSymbol.Description()   },
                { SymbolShape.DiamondSymbol,  SymbolShape.DiamondSymbol.Description()  },
                { SymbolShape.TriangleSymbol, SymbolShape.TriangleSymbol.Description() }
            };
            view.PopulateShapeList(symbols);
        }

        void View_DataChanged(object sender, EventArgs e)
        {
            OnDataChanged(e);
        }

        public override ISubView PrepareForView(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, IDictionary<string, ConfigurationPanelSpecification> panels)
        {
            // Events stay suspended for the whole load, so clearing and refilling the view raises
            // no DataChanged. Each early return below resumes first, to keep the counter balanced.
            SuspendEvents();

            if (storageContainer != null)
            {
                DataModel.Clear();
                View.Clear();

                // The IMU node is required because the translator built from it is needed by the
                // later load steps. Without it the method returns null and leaves the reason in
                // ErrorStatusMessage.
                if (!externals.ContainsKey(MruGeometryKey))
                {
                    ErrorStatusMessage = "Vessel Geometry: Missing external node containing IMU configuration.";
                    ResumeEvents();
                    return null;
                }

                DataModel.LoadVesselGeometry(storageContainer, RemoteUnit);

                if(!DataModel.LoadMru(externals[MruGeometryKey]))
                {
                    ErrorStatusMessage = "Vessel Geometry: Failed to load IMU configuration";
                    ResumeEvents();
                    return null;
                }

                // The translator is built only after LoadMru succeeds. The CG, sensors and
                // monitoring points are all loaded through it, so this order must stay.
                MRUTranslator = new ReferencePointTranslator(DataModel.MRUModel.Location);

                DataModel.LoadCG(storageContainer, MRUTranslator);

                // Sensors and monitoring points are optional; a missing node just leaves them out.
                if (externals.ContainsKey(SensorGeometryKey))
                {
                    DataModel.LoadSensors(externals[SensorGeometryKey], string.Empty, MRUTranslator);
                }

                if (externals.ContainsKey(MPGeometryKey))
                {
                    DataModel.LoadMonitoringPoints(externals[MPGeometryKey], MRUTranslator);
                }

                View.InitializeView(panels);
                View.SetControlProperties("draughtPanel", Point.Empty, false);
                RepopulateView();
            }
            ResumeEvents();

            return View;
        }

        public ReferencePointTranslator MRUTranslator { get; private set; }

        /// <summary>
        /// The vessel is saved first, then the IMU geometry is reloaded so that the translator
        /// matches the current IMU location before the CG is saved through it. externals must hold
        /// the IMU key here, because the dictionary indexer throws KeyNotFoundException otherwise.
        /// A failing step stops the save, sets ErrorStatusMessage and returns false.
        /// </summary>
        public override bool PrepareForSave(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, SaveReason reason)
        {
            if (!DataModel.Vessel.Save(storageContainer, RemoteUnit))
            {
                ErrorStatusMessage = "Save Vessel Geometry: Failed to save survey origin";
                return false;
            }

            if(!DataModel.LoadMru(externals[MruGeometryKey]))
            {
                ErrorStatusMessage = "Save Vessel Geometry: Failed to reload MRU geometry";
                return false;
            }

            MRUTranslator = new ReferencePointTranslator(DataModel.MRUModel.Location);

            if(DataModel.SaveCG(storageContainer, MRUTranslator))
            {
                return true;
            }
            ErrorStatusMessage = "Save Vessel Geometry: Failed to save CG";
            return false;
        }

        public override void ShowView()
        {
            base.ShowView();
            // On this panel equipment is hidden, while sensors and monitoring points are shown
            // once the base has shown the view.
            View.ShowEquipmentVisible = false;
            View.ShowMonitoringPointsVisible = true;
            View.ShowSensorsVisible = true;
        }

        /// <summary>
        /// Returns true for an error. A base error wins, with the base message. Otherwise the last
        /// validation flag decides, and a clean result sets the message to empty.
        /// </summary>
        public override bool CheckForErrors(out string message)
        {
            if(!base.CheckForErrors(out message))
            {
                if (_vesselGeometryInvalid)
                {
                    message = "Vessel geometry is invalid";
                    return true;
                }

                message = string.Empty;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Suspensions nest, so events resume only when every SuspendEvents has been matched and
        /// the counter is back at zero.
        /// </summary>
        private bool EventsSuspended {get { return _eventSuspendedCounter > 0; }}
        private void SuspendEvents()
        {
            _eventSuspendedCounter++;
        }

        private void ResumeEvents()
        {
            _eventSuspendedCounter--;
        }

        #region overriden from ConfigurationPanelController
        /// <summary>
        /// The model's CG is shown as the navigation reference point. Its location is converted
        /// into the user reference point system before it reaches the view, and the same converted
        /// point becomes the view's NavReferencePoint.
        /// </summary>
        protected override void PopulateViewWithNavigationReferencePoint()
        {
            var equipment = DataModel.CG;
            var location = PointToUserReferencePointSystem(equipment.Location);
            View.AddEquipmentObject(equipment.Id, equipment.Name, EquipmentType.NavigationReferencePoint, location, equipment.Size, equipment.Direction, equipment.ContextName, equipment.Description);
            View.NavReferencePoint = location;
        }
        #endregion

        public event EventHandler DataChanged;

        #region view event handlers
        private void OnVesselShapeTypeChanged(object sender, VesselShapeTypeChangedEventArgs e)
        {
            // Nothing happens when both the shape type and the custom-model flag are unchanged,
            // and no DataChanged is raised then.
            if(DataModel.VesselShape.VesselShape == e.VesselShapeType)
            {
                if(DataModel.VesselShape.UsesCustomVesselModel == e.UseCustomVesselModel)
                {
                    return;
                }
            }
            IVesselShapeSpecification shapeSpec;
            var removeSvmIfExists = true;
            // The custom path starts from the basic shape and keeps any stored svm. If loading or
            // parsing fails, a usable basic shape is still applied and e.Result is left as the
            // caller set it.
            if (e.UseCustomVesselModel)
            {
                shapeSpec = new BasicVesselShapeSpecification(e.VesselShapeType);
                removeSvmIfExists = false;

                // check if an svm model exists on the server
                string message;
                IExternalSource source;
                if (DataModel.LoadVesselCustomShape( false, RemoteUnit, out source, out message))
                {
                    IVesselShapeSpecification customShapeSpec = null;
                    IVesselShapeImplementation customShape = null;
                    try
                    {
                        customShapeSpec = new TextBasedVesselShapeSpecification(e.VesselShapeType, source);
                        customShape = customShapeSpec.CreateImplementation();
                    }
                    catch
                    {
                        // swallow - not a text svm
                    }

                    // The text-based form is tried first. The same source is tried as an image
                    // only when text parsing produced no implementation.
                    if (customShape == null)
                    {
                        try
                        {
                            customShapeSpec = new ImageBasedVesselShapeSpecification(e.VesselShapeType, source);
                            customShape = customShapeSpec.CreateImplementation();
                        }
                        catch
                        {
                            // swallow - not a valid text- or image based svm
                        }
                    }

                    // e.Result becomes true only when one of the two forms loaded.
                    if (customShape != null)
                    {
                        shapeSpec = customShapeSpec;
                        e.Result = true;
                    }
                }
                else
                {
                    // A failed load shows its message only when the caller asked for error
                    // reports; the basic shape is still applied below.
                    if (e.ReportError)
                    {
                        StxMessageBox.Show( message, "Error loading vessel illustration" );
                    }
                }
            }
            else
            {
                // The non-custom path always succeeds, and through removeSvmIfExists it also
                // deletes any stored vessel.svm.
                shapeSpec = new BasicVesselShapeSpecification(e.VesselShapeType);
                e.Result = true;
            }

            DataModel.VesselShape = shapeSpec;
            // The view may replace the specification through ref; when it does, the model takes
            // the view's version so that both agree.
            View.UpdateVesselSpecification(DataModel.LOA, DataModel.Beam, DataModel.Height, ref shapeSpec);

            if (DataModel.VesselShape != shapeSpec)
            {
                DataModel.VesselShape = shapeSpec;
            }

            if(removeSvmIfExists)
            {
                // This request is raised only on the non-custom path, asking listeners to delete
                // the stored vessel.svm object.
                var args = new PrismObjectEventArgs("vessel.svm", null) { AccessMode = PrismObjectEventArgs.Access.Delete };
                OnPrismObjectRequestEvent(args);
            }
            // DataChanged is raised for every change past the early return, even when the custom
            // model failed to load.
            OnDataChanged(EventArgs.Empty);
        }

        private void OnSurveyOriginChanged(object sender, EventArgs e)
        {
            // The view's origin is copied into the model and sent in SurveyOriginUpdatedEventArgs,
            // so listeners get the new point without querying the view.
            DataModel.SurveyOrigin = View.SurveyOrigin;
            OnDataChanged(new SurveyOriginUpdatedEventArgs(View.SurveyOrigin));
        }

        /// <summary>
        /// Each case sets Valid, and on failure also sets an error message and the stored value to
        /// restore. LOA, beam and height use the vessel's own rules. The NRP, survey origin and
        /// draught values only need to be a number within ±1000: 1000 passes, while 1000.5, -1200
        /// or NaN fail.
        /// </summary>
        protected override void OnVesselValidating(object sender, VesselValidationEventArgs e)
        {
            const float MAX_VALUE = 1000;
            string message;
            switch (e.ValidationType)
            {
                case VesselValidationType.Loa:
                {
                    if (DataModel.Vessel.ValidateLoa(e.Value, out message))
                    {
                        e.Valid = true;
                    }
                    else
                    {
                        e.Valid = false;
                        e.ErrorMessage = message;
                        e.OriginalValue = DataModel.LOA;
                    }
                    break;
                }
                case VesselValidationType.Beam:
                {
                    if (DataModel.Vessel.ValidateBeam(e.Value, out message))
                    {
                        e.Valid = true;
                    }
                    else
                    {
                        e.Valid = false;
                        e.ErrorMessage = message;
                        e.OriginalValue = DataModel.Beam;
                    }
                    break;
                }
                case VesselValidationType.Height:
                {
                    if (DataModel.Vessel.ValidateHeight(e.Value, out message))
                    {
                        e.Valid = true;
                    }
                    else
                    {
                        e.Valid = false;
                        e.ErrorMessage = message;
                        e.OriginalValue = DataModel.Height;
                    }
                    break;
                }
                case VesselValidationType.NrpX:
                {
                    if (float.IsNaN(e.Value) || Math.Abs(e.Value) > MAX_VALUE)
                    {
                        e.Valid = false;
                        e.ErrorMessage = "Given X-coordinate for NRP is invalid";
                        // On failure the view is handed the model's current value, so the rejected
                        // entry can be reverted.
                        e.OriginalValue = DataModel.CG.Location.X;
                    }
                    else
                    {
                        e.Valid = true;
                    }
                    break;
                }
                case VesselValidationType.NrpY:
                {
                    if (float.IsNaN(e.Value) || Math.Abs(e.Value) > MAX_VALUE)
                    {
                        e.Valid = false;
                        e.ErrorMessage = "Given Y-coordinate for NRP is invalid";
                        e.OriginalValue = DataModel.CG.Location.Y;
                    }
                    else
                    {
                        e.Valid = true;
                    }
                    break;
                }
                case VesselValidationType.NrpZ:
                {
                    if (float.IsNaN(e.Value) || Math.Abs(e.Value) > MAX_VALUE)
                    {
                        e.Valid = false;
                        e.ErrorMessage = "Given Z-coordinate for NRP is invalid";
                        e.OriginalValue = DataModel.CG.Location.Z;
                    }
                    else
                    {
                        e.Valid = true;
                    }
                    break;
                }
                case VesselValidationType.SurveyOriginX:
                {
                    if (float.IsNaN(e.Value) || Math.Abs(e.Value) > MAX_VALUE)
                    {
                        e.Valid = false;
                        e.ErrorMessage = "Given X-coordinate of survey origin is invalid";
                        e.OriginalValue = DataModel.SurveyOrigin.X;
                    }
                    else
                    {
                        e.Valid = true;
                    }
                    break;
                }
                case VesselValidationType.SurveyOriginY:
                {
                    if (float.IsNaN(e.Value) || Math.Abs(e.Value) > MAX_VALUE)
                    {
                        e.Valid = false;
                        e.ErrorMessage = "Given Y-coordinate of survey origin is invalid";
                        e.OriginalValue = DataModel.SurveyOrigin.Y;
                    }
                    else
                    {
                        e.Valid = true;
                    }
                    break;
                }
                case VesselValidationType.SurveyOriginZ:
                {
                    if (float.IsNaN(e.Value) || Math.Abs(e.Value) > MAX_VALUE)
                    {
                        e.Valid = false;
                        e.ErrorMessage = "Given Z-coordinate of survey origin is invalid";
                        e.OriginalValue = DataModel.SurveyOrigin.Z;
                    }
                    else
                    {
                        e.Valid = true;
                    }
                    break;
                }
                case VesselValidationType.Draught:
                {
                    if (float.IsNaN(e.Value) || Math.Abs(e.Value) > MAX_VALUE)
                    {
                        e.Valid = false;
                        e.ErrorMessage = "Given distance of draught is invalid";
                        e.OriginalValue = DataModel.Vessel.Draught;
                    }
                    else
                    {
                        e.Valid = true;
                    }
                    break;
                }
            }

            // A validation type not listed above leaves e.Valid as the caller set it, and this
            // flag follows that value.
            _vesselGeometryInvalid = !e.Valid;
        }
        #endregion


        /// <summary>
        /// A configuration change reported by the base is also raised as DataChanged, unless events
        /// are suspended.
        /// </summary>
        protected override void OnConfigurationModified(EventArgs e)
        {
            base.OnConfigurationModified(e);
            OnDataChanged(e);
        }

        protected virtual void OnDataChanged(EventArgs e)
        {
            // While events are suspended they are dropped, not queued, so nothing is replayed
            // after ResumeEvents.
            if (EventsSuspended)
            {
                return;
            }

            DataChanged?.Invoke(this, e);
        }
    }

    /// <summary>
    /// Carries the new survey origin along with a DataChanged notification; since the event is
    /// typed as EventArgs, listeners need a type check to read it.
    /// </summary>
    public class SurveyOriginUpdatedEventArgs : EventArgs
    {
        public PointF3D SurveyOrigin { get; }

        public SurveyOriginUpdatedEventArgs(PointF3D surveyOrigin)
        {
            SurveyOrigin = surveyOrigin;
        }
    }
}
