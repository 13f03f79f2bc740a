/*
 * Controller for the alert handling panel, which moves one value between model and view.
 * PrepareForView loads the model from the storage container and copies AlertHandlingValue into the
 * view; PrepareForSave copies the value back and saves through the model. View changes are
 * re-raised as DataChanged, with this controller as sender.
 */
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation
{
    public class MruAlertHandlingController : BaseController, Interface.ISubController
    {
        private readonly IMruAlertHandlingModel _model;
        private readonly IMruAlertHandlingView _view;

        public MruAlertHandlingController(IMruAlertHandlingModel model, IMruAlertHandlingView view)
        {
            // A view with an undefined product is rejected before the model or view is stored.
            if (view.Product == TaltezoProduct.Undefined)
            {
                throw new ArgumentException("Undefined product in view");
            }

            Product = view.Product;

            _model = model;
            _view = view;
            _view.DataChanged += OnViewDataChanged;
        }

        #region Implementation of ISubController

        public event EventHandler DataChanged;

        public string Identifier => "CommunicationInterface.AlertHandling";

        public ISubView PrepareForView(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, IDictionary<string, ConfigurationPanelSpecification> panels)
        {
            // The container goes straight to the model's Load. If the load fails,
            // ErrorStatusMessage is set and null is returned instead of the view.
            if (_model.Load(storageContainer))
            {
                _view.AlertHandlingValue = _model.AlertHandlingValue.Value;
                return _view;
            }

            ErrorStatusMessage = "Not able to load Alert Handling View";
            return null;
        }

        public bool PrepareForSave(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, SaveReason reason)
        {
            // A null container returns false without reading the view or changing the model.
            if (storageContainer == null)
            {
                return false;
            }

            // The view's value is written into the model before Save, so the saved value is the
            // one currently shown.
            _model.AlertHandlingValue.Value = _view.AlertHandlingValue;

            return _model.Save(storageContainer);
        }

        public void ShowView()
        {
            _view.ShowView();
        }

        public void HideView()
        {
            _view.HideView();
        }

        public void ShutDown()
        {
            // Disposes the view; the null check guards the call.
            if (_view != null)
            {
                _view.Dispose();
            }
        }

        #endregion

        #region Private methods

        private void OnViewDataChanged(object sender, EventArgs e)
        {
            DataChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Taken from the view at construction and never changed.
        /// </summary>
        public TaltezoProduct Product { get; }

        #endregion
        
    }
}
