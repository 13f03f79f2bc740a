/*
 * Builds the unit's communication page. PrepareForView loads the model from the storage container
 * and the external containers. It then copies the model's serial framing values and its OutList
 * into the view and returns the view to the caller.
 */
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation
{
    public class MrcCommunicationController : CommunicationController
    {
        private readonly ICommunicationModel _model;
        private readonly ICommunicationView _view;

        public MrcCommunicationController(ICommunicationModel model, ICommunicationView view)
            : base(model, view)
        {
            _model = model;
            _view = view;
        }

        public override ISubView PrepareForView(IStorageContainer storageContainer,
            IDictionary<string, IStorageContainer> externals, IDictionary<string, ConfigurationPanelSpecification> panels)
        {
            // With no container, nothing is loaded and the caller gets null with the error status
            // set, so the view is left untouched.
            if (storageContainer == null)
            {
                ErrorStatusMessage = "Input/Output: No storage container";
                return null;
            }

            _model.InitializeData(storageContainer, externals);
            // A load error is only reported and does not stop the view from being built, so the
            // page still opens with whatever the model could read.
            if (!string.IsNullOrEmpty(_model.InitializeDataErrorMessage))
            {
                ErrorStatusMessage = _model.InitializeDataErrorMessage;
            }

            // The view is set up from the panel specifications before its values are filled.
            // InitializeList is called last, after InterfaceList has been assigned from the
            // model's OutList.
            _view.InitializeView(panels);
            _view.Parity = _model.Parity;
            _view.DataBits = _model.DataBits;
            _view.StopBits = _model.StopBits;
            _view.InterfaceList = _model.OutList;
            _view.InitializeList(false);
            return _view;
        }
    }
}
