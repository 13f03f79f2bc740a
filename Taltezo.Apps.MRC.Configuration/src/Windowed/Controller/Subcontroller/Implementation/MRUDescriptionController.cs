/*
 * Controller for the MRU description panel, which holds a single annotation string. When preparing
 * the view it loads the model from the storage container and copies the annotation into the view.
 * On save it writes the view's annotation both to the container under the key "Annotation" and to
 * the model. View changes are re-raised as DataChanged, with this controller as sender.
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
    public class MRUDescriptionController : BaseController, Interface.ISubController
    {
         private IMRUDescriptionModel Model { get; }

        public IMRUDescriptionView View { get; set; }

        public MRUDescriptionController(IMRUDescriptionView view, IMRUDescriptionModel model)
        {
            // The product is fixed to MRU instead of being read from the view.
            Product = TaltezoProduct.MRU;
            View = view;
            Model = model;
            View.DataChanged += _view_DataChanged;
        }

        private void _view_DataChanged(object sender, EventArgs e)
        {
            DataChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Reads the model, so it reflects the view's text only after a load or a save.
        /// </summary>
        public string UserAnnotation => Model.Annotation;

        #region implementation of ISubController

        public event EventHandler DataChanged;
        public string Identifier => "Sensors.MRU.Description";
        public TaltezoProduct Product { get; }

        public ISubView PrepareForView(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, IDictionary<string, ConfigurationPanelSpecification> panels)
        {
            // A null container returns the view without loading or initializing it.
            if (storageContainer != null)
            {
                Model.LoadFromStorageContainer(storageContainer);
                View.InitializeView(panels);
                View.Annotation = Model.Annotation;
            }

            return View;
        }

        public bool PrepareForSave(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, SaveReason reason)
        {
            storageContainer.SetString("Annotation", View.Annotation);
            Model.Annotation = View.Annotation;
            // Always reports success.
            return true;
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
        /// Does nothing; the view is not disposed here.
        /// </summary>
        public void ShutDown()
        {
        }

        #endregion
    }
}
