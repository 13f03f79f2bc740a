/*
 * Controller for the heave filter panel. It loads filter settings from a storage container into
 * the model, passes them to the view as initial values, validates damping and period on request,
 * and copies back only the view values flagged dirty before saving through the model. The view's
 * HeaveFilter value decides, through the model, whether the automatic filter is selected; when it
 * is, saving overrides period and damping with fixed values. When the model reports a heave
 * warning, the view starts with blank damping and period instead of the stored ones.
 */
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation
{
    public class HeaveConfigController :BaseController, Interface.ISubController
    {
        private readonly IHeaveConfigModel _model;

        /// <summary>
        /// Handlers are attached only to the view given to the constructor; assigning a different
        /// view later does not subscribe to its events.
        /// </summary>
        public IHeaveConfigView View { get; set; }

        public HeaveConfigController(IHeaveConfigView view, IHeaveConfigModel model)
        {
            // A view with an undefined product is rejected before anything is assigned or
            // subscribed.
            if (view.Product == TaltezoProduct.Undefined)
            {
                throw new ArgumentException($"{view.GetType()} product is undefined", nameof(view));
            }
            Product = view.Product;
            View = view;
            _model = model;
            View.DataChanged += _view_DataChanged;
            View.HeaveOptionChanged += _view_HeaveOptionChanged;
            View.FilterValidationRequest += _view_FilterValidationRequest;
        }

        public TaltezoProduct Product { get; protected set; }

        private void _view_FilterValidationRequest(object sender, FilterValidationEventArgs e)
        {
            // Starts valid and only ever turns false. If both checks fail, Message ends up with
            // the period text because that is written last.
            e.Valid = true;

            if (e.ValidateDamping)
            {
                // NaN counts as invalid. The bounds are inclusive, so 0.65 and 0.75 pass, while
                // 0.64 or 0.8 fail.
                if (!double.IsNaN(e.Damping))
                {
                    if (e.Damping < 0.65 || e.Damping > 0.75)
                    {
                        e.Valid = false;
                        e.Message = "Damping has to be in the interval [0.65,0.75]";
                    }
                }
                else
                {
                    e.Valid = false;
                    e.Message = "Damping has to be in the interval [0.65,0.75]";
                }

            }

            // The period is checked only when the view asks for it.
            if (!e.ValidatePeriod)
            {
                return;
            }

            if (!double.IsNaN(e.Period))
            {
                // Inclusive bounds: 1 and 25 pass, while 0.5 or 30 fail.
                if (e.Period < 1 || e.Period > 25)
                {
                    e.Valid = false;
                    e.Message = "Period has to be in the interval [1,25] s";
                }
            }
            else
            {
                e.Valid = false;
                e.Message = "Period has to be in the interval [1,25] s";
            }
        }

        private void _view_HeaveOptionChanged(object sender, EventArgs e)
        {
            //Check if current HeaveFilter value is Automatic
            bool automaticHeave = _model.IsHeaveFilterAutomatic(View.HeaveFilter.Value);
            // The view is told the selection first; for automatic, the damping visibility is left
            // unchanged.
            View.AutomaticHeaveSelected = automaticHeave;

            if (automaticHeave)
                return;

            // Uses the model's stored damping, not the value currently entered in the view.
            SetHeaveFilterDampingVisibleBasedOnValue(_model.HeaveDamping);

        }

        private void _view_DataChanged(object sender, EventArgs e)
        {
            DataChanged?.Invoke(this, e);
        }

        #region implementation of ISubController

        public event EventHandler DataChanged;
        public string Identifier => "Sensors.MRU.HeaveConfig";

        /// <summary>
        /// A null container skips loading and returns the view as it is. A failed load sets
        /// ErrorStatusMessage and returns null.
        /// </summary>
        public ISubView PrepareForView(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, IDictionary<string, ConfigurationPanelSpecification> panels)
        {
            if (storageContainer != null)
            {
                if (!_model.Load(storageContainer, Product))
                {
                    ErrorStatusMessage = "Heave filter: Loading parameters failed.";
                    return null;
                }

                // The view stays hidden while its initial values are set and is shown again after
                // InitializeView.
                View.HideView();
                View.FilterDataSource = _model.FilterDataSource;

                if (!_model.IsHeaveWarning)
                {
                    View.HeaveDamping.InitialValue  = _model.HeaveDamping;
                    View.HeavePeriod.InitialValue   = _model.HeavePeriod;
                    View.FilterMode.InitialValue    = _model.FilterMode;
                    View.HeaveFilter.InitialValue   = _model.HeaveFilter;
                    View.AutomaticHeaveSelected     = _model.IsHeaveFilterAutomatic(_model.HeaveFilter);
                }
                else
                {
                    // In the warning case AutomaticHeaveSelected is not set, and HeaveFilter
                    // starts at 1.
                    View.HeaveDamping.InitialValue = Double.NaN;
                    View.HeavePeriod.InitialValue = Double.NaN;
                    View.FilterMode.InitialValue = false;
                    View.HeaveFilter.InitialValue = 1;
                }

                View.ShowWarning = _model.IsHeaveWarning;
                View.InitializeView(panels);

                View.ShowView();

                // Visibility follows the model's damping; for example, 0.7 hides the control and
                // 0.6 shows it.
                SetHeaveFilterDampingVisibleBasedOnValue(_model.HeaveDamping);
            }

            return View;
        }

        public bool PrepareForSave(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, SaveReason reason)
        {
            // Only dirty fields are copied into the model, and each flag is reset right after its
            // copy.
            if (View.HeaveFilter.IsDirty)
            {
                if (_model.IsHeaveFilterAutomatic(View.HeaveFilter.Value))
                {
                    // Runs before the period and damping checks below, so those checks read the
                    // view after the override.
                    View.OverridePeriodAndDamping(5, 0.7); //Automatic: period 5 s and damping 0.7
                }
                _model.HeaveFilter = View.HeaveFilter.Value;
                View.HeaveFilter.ResetDirtyFlag();
            }
            if (View.HeavePeriod.IsDirty)
            {
                _model.HeavePeriod = View.HeavePeriod.Value;
                View.HeavePeriod.ResetDirtyFlag();
            }
            if (View.HeaveDamping.IsDirty)
            {
                _model.HeaveDamping = View.HeaveDamping.Value;
                View.HeaveDamping.ResetDirtyFlag();
            }
            if (View.FilterMode.IsDirty)
            {
                _model.FilterMode = View.FilterMode.Value;
                View.FilterMode.ResetDirtyFlag();
            }

            // Saves through the model whether or not anything was dirty and returns its result.
            return _model.Save(storageContainer, Product);
        }

        public void ShowView()
        {
            View.ShowView();
        }

        public void HideView()
        {
            View.HideView();
        }

        public void ShutDown()
        {
            View.Dispose();
        }

        #endregion

        private void SetHeaveFilterDampingVisibleBasedOnValue(double value)
        {
            // Visible only when damping lies outside [0.65,0.75]; for example, 0.8 gives true and
            // 0.7 gives false.
            View.HeaveDampingVisible = value < 0.65 || value > 0.75;
        }
    }
}
