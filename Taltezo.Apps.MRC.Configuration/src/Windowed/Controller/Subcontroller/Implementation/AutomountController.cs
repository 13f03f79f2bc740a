/*
 * Runs a two-page wizard inside a host control that produces IMU mounting angles. Run docks the
 * view into the container and keeps the result and cancel callbacks, so it must come before any
 * wizard event. Forward steps save the main rotation and then the mount angles into the model. A
 * forward step reported with CurrentStep 1 refills the view from the model and recomputes the
 * mounting angles. Finishing removes the view and passes the MRU id and mount angles to the result
 * callback, while cancelling removes it and calls the cancel callback.
 */
using System;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;

using Taltezo.UI.WinForms.Controls;
using Taltezo.UI.WinForms.Controls.Wizard;
using Taltezo.UI.WinForms.Forms;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation {
  public class AutomountController {
    public struct AutomountResult {
      public double Roll;
      public double Pitch;
      public double Yaw;
      public int ID;
    };
    public delegate void AutomountResultDelegate(AutomountResult result);
    public delegate void AutomountCancelDelegate();

    private readonly IAutomountModel _model;
    private readonly IAutomountView _view;

    private AutomountResultDelegate _resultDelegate;
    private AutomountCancelDelegate _cancelDelegate;
    private Control _container;

    public AutomountController(IAutomountView view, IAutomountModel model) {
      _view = view;
      _model = model;

      _view.Cancelled += _view_Cancelled;
      _view.Finished += _view_Finished;
      _view.StepChanged += _view_StepChanged;
      _view.PreStepChanged += _view_PreStepChanged;
      _view.ShowMisalignButtonPressed += _view_ShowMisalignButtonPressed;
      _view.ValidationRequest += OnValidationRequest;
      // Mount pitch starts at zero here and is set to zero again on each forward step reported
      // with CurrentStep 0.
      _view.MountAngPitch = 0;
    }

    private void _view_ShowMisalignButtonPressed(object sender, EventArgs e) {
      _view.ShowMisalignHelp(_container);
    }

    private void _view_PreStepChanged(object sender, PreStepChangedEventArgs e) {
      // Values are saved before the step changes, so the model already holds them when StepChanged
      // reads the main rotation back.
      if ((e.CurrentStep == 0) && (e.Direction == StepDirection.Next)) {
        _model.SaveMainRotation(_view.MainRotationRoll, _view.MainRotationPitch, _view.MainRotationYaw, _view.ImageString);
      } else if ((e.CurrentStep == 1) && (e.Direction == StepDirection.Next)) {
        _model.SaveMountAngles(_view.MountAngRoll, _view.MountAngPitch, _view.MountAngYaw);
      }
    }

    private void _view_StepChanged(object sender, StepChangedEventArgs e) {
      if (e.Direction == StepDirection.Next) {
        if (e.CurrentStep == 0) {
          _view.MountAngPitch = 0;
        } else if (e.CurrentStep == 1) {
          // Reloads the main rotation saved by the pre-step handler, then resets the offset angles
          // before ComputeMountingAngles runs.
          _view.BackButtonEnabled = true;
          _view.MainRotationRoll = _model.MainRotRoll;
          _view.MainRotationPitch = _model.MainRotPitch;
          _view.MainRotationYaw = _model.MainRotYaw;
          _view.ImageString = _model.ImageString;
          _view.ResetOffsetAngles();
          _view.ComputeMountingAngles();
        }
      } else if (e.Direction == StepDirection.Previous) {
        if (e.CurrentStep == 0) {
          _view.NextButtonEnabled = true;
        }
      }
    }

    private void _view_Finished(object sender, EventArgs e) {
      Control view = (Control)_view;
      if (view != null) {
        _container.Controls.Remove(view);
        _view.Hide();
      }
      // The result carries the MRU id from the model and the angles currently in the view. The
      // callback is skipped when Run was given null.
      var result = new AutomountResult() {ID = _model.MRUId, Roll = _view.MountAngRoll, Pitch =_view.MountAngPitch, Yaw = _view.MountAngYaw };
      if (_resultDelegate != null) {
        _resultDelegate(result);
      }
    }

    private void _view_Cancelled(object sender, EventArgs e) {
      // Only page 1 asks for confirmation, and cancelling from any other page closes at once.
      if (_view.CurrentPage == 1) {
        var res = StxMessageBox.Show("Do you want to cancel the wizard?", "Canceling wizard", MessageButtons.YesNo, MessageIcons.Warning);
        if (res != DialogResult.Yes) {
          return;
        }
      }

      _view.NextButtonEnabled = true;
      // Next is re-enabled before the type check, so that happens even when the view is not an
      // StxUserControl and nothing else runs.
      StxUserControl view = _view as StxUserControl;
      if (view == null) { return; }
      _container.Controls.Remove(view);
      _view.Hide();
      _cancelDelegate();
    }

    /// <summary>
    /// The view must be a CaldeviaUserControl. Otherwise Run does nothing and neither delegate is
    /// ever called.
    /// </summary>
    public void Run(Control container, AutomountResultDelegate resultDelegate, AutomountCancelDelegate cancelDelegate) {
      // Supplies the container that the finish and cancel handlers remove the view from, and the
      // callbacks they invoke.
      StxUserControl view = _view as StxUserControl;
      if (view == null) { return; }
      _container = container;
      view.Dock = DockStyle.Fill;
      view.Size = container.Size;
      view.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      _container.Controls.Add(view);

      _resultDelegate = resultDelegate;
      _cancelDelegate = cancelDelegate;

      _view.Show();
    }

    private void OnValidationRequest(object sender, MruGeometryValidationEventArgs e) {
      string message;
      if (!IsAngleValid(e.Value, out message)) {
        e.Result = MruGeometryValidationType.Error;
        e.ValidationMessage = message;
        e.OriginalValue = double.NaN;
      } else if (e.PropertyType != MruGeometryPropertyType.AngleYaw && Math.Abs(e.Value)>Math.PI/9) {
        e.Result = MruGeometryValidationType.Error;
        e.ValidationMessage = "Large offset angles are not recommended";
        e.OriginalValue = double.NaN;
      } else { 
        e.Result = MruGeometryValidationType.Ok;
      }
    }


    private static bool IsAngleValid(double angle, out string errorMessage) {
      // NaN is tested explicitly because every comparison with NaN is false. The bounds ±π match
      // the ±180 degrees in the message.
      if (double.IsNaN(angle) || angle > Math.PI || angle < -Math.PI) {
        errorMessage = "Angle should be in the range [-180, 180]";
        return false;
      }
      errorMessage = string.Empty;
      return true;
    }
  }
}
