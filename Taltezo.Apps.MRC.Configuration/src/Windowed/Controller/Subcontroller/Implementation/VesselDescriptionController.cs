/*
 * Connects a vessel description form to its model. On load it fills the model from storage and
 * copies each field into the view as that field's initial value. On save it writes back only the
 * fields the user changed, then asks the model to persist them. The view's DataChanged event is
 * passed on as this controller's own, and error checks combine the base checks with the model's
 * product-specific checks. The product is taken from the view once, at construction, and decides
 * whether the METAR location field is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation
{
    public class VesselDescriptionController : BaseController, Subcontroller.Interface.ISubController
    {
        private readonly IVesselDescriptionModel _model;
        
        public IVesselDescriptionView View { get; set; }

        /// <summary>
        /// The view must report a defined product, because Product is fixed from it here and later
        /// drives both the METAR field and model validation; an undefined product throws
        /// ArgumentException.
        /// </summary>
        public VesselDescriptionController(IVesselDescriptionView view, IVesselDescriptionModel model)
        {
            if (view.Product == TaltezoProduct.Undefined)
            {
                throw new ArgumentException("view has an undefined product");
            }

            Product = view.Product;
            this.View = view;
            _model = model;
            // Handlers attached to this controller hear about view edits through this forwarding,
            // with the controller as sender.
            this.View.DataChanged += _view_DataChanged;
        }

        void _view_DataChanged(object sender, EventArgs e)
        {
            DataChanged?.Invoke(this, e);
        }

        public event EventHandler DataChanged;

        #region Implementation of ISubController

        public string Identifier
        {
            get { return "Vessel.Description"; }
        }

        public TaltezoProduct Product { get; }

        /// <summary>
        /// With a null container nothing is loaded or initialized, and the view is returned as it
        /// stands, though the METAR flag is still applied.
        /// </summary>
        public ISubView PrepareForView(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, IDictionary<string, ConfigurationPanelSpecification> panels)
        {
            if (storageContainer != null)
            {
                // The model must be loaded first, because every initial value below is read from
                // it.
                _model.InitializeData(storageContainer, externals);

                View.CountryOfOrigin.InitialValue = _model.CountryOfOrigin;
                View.IMONumber.InitialValue = _model.IMONumber;
                View.MMSI.InitialValue = _model.MMSI;
                View.VesselDescription.InitialValue = _model.VesselDescription;
                View.VesselName.InitialValue = _model.VesselName;
                View.VesselOwner.InitialValue = _model.VesselOwner;
                View.MetarLocationCode.InitialValue = _model.MetarLocationCode;
                View.InitializeView(panels);
            }

            View.ShowMetarAirporCode = ShouldShowMetarAirportCode();

            return View;
        }

        /// <summary>
        /// True only for the Baldridge product; every other product hides the field.
        /// </summary>
        bool ShouldShowMetarAirportCode()
        {
            if (Product == TaltezoProduct.Baldridge)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only fields marked dirty are copied, so untouched model values keep what was loaded.
        /// Each dirty flag is cleared as soon as its value is copied, before SaveData runs, so a
        /// false result from SaveData finds the flags already cleared.
        /// </summary>
        public bool PrepareForSave(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, SaveReason reason)
        {
            if (View.CountryOfOrigin.IsDirty)
            {
                _model.CountryOfOrigin = View.CountryOfOrigin.Value;
                View.CountryOfOrigin.ResetDirtyFlag();
            }
            if (View.IMONumber.IsDirty)
            {
                _model.IMONumber = View.IMONumber.Value;
                View.IMONumber.ResetDirtyFlag();
            }
            if (View.MMSI.IsDirty)
            {
                _model.MMSI = View.MMSI.Value;
                View.MMSI.ResetDirtyFlag();
            }
            if (View.VesselDescription.IsDirty)
            {
                _model.VesselDescription = View.VesselDescription.Value;
                View.VesselDescription.ResetDirtyFlag();
            }
            if (View.VesselName.IsDirty)
            {
                _model.VesselName = View.VesselName.Value;
                View.VesselName.ResetDirtyFlag();
            }
            if (View.VesselOwner.IsDirty)
            {
                _model.VesselOwner = View.VesselOwner.Value;
                View.VesselOwner.ResetDirtyFlag();
            }
            if (View.MetarLocationCode.IsDirty)
            {
                _model.MetarLocationCode = View.MetarLocationCode.Value;
                View.MetarLocationCode.ResetDirtyFlag();
            }

            return _model.SaveData(storageContainer, externals);
        }

        public void ShowView()
        {
            View.ShowView();
        }

        public void HideView()
        {
            View.HideView();
        }

        /// <summary>
        /// Holds nothing to release; the empty body only satisfies ISubController.
        /// </summary>
        public void ShutDown()
        {
        }

        /// <summary>
        /// The || short-circuits. If the base check reports an error, the model is not asked and
        /// the base message is returned; otherwise the model's result and message decide.
        /// </summary>
        public override bool CheckForErrors(out string message)
        {
            return base.CheckForErrors(out message) || _model.CheckForErrors(Product, out message);
        }
        #endregion
    }
}
