/*
 * Wizard-style view for working out MRU mounting angles. It raises validation, step-change, finish
 * and cancel events, and exposes the state of the back and next buttons and the current page. It
 * holds the main rotation and mounting angles as roll, pitch and yaw, and ComputeMountingAngles
 * and ResetOffsetAngles work on those values.
 */
using System;
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Sensors.MRUV;
using Taltezo.UI.WinForms.Controls.Wizard;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface
{
    public interface IAutomountView : ISubView
    {
        event EventHandler<MruGeometryValidationEventArgs> ValidationRequest;
        event EventHandler<PreStepChangedEventArgs> PreStepChanged;
        event EventHandler<StepChangedEventArgs> StepChanged;
        event EventHandler Finished;
        event EventHandler Cancelled;

	    /// <summary>
	    /// Declared alongside ShowView and HideView, which come from ISubView, so implementations
	    /// carry both pairs.
	    /// </summary>
	    void Show();
	    void Hide();
        
        bool BackButtonEnabled { get; set; }
        bool NextButtonEnabled { get; set; }
        /// <summary>
        /// Read-only; nothing in this interface sets the page directly.
        /// </summary>
        uint CurrentPage { get; }

        double MainRotationRoll { get; set; }
        double MainRotationPitch { get; set; }
        double MainRotationYaw { get; set; }
        String ImageString { get; set; }

        double MountAngRoll { get; set; }
        double MountAngPitch { get; set; }
        double MountAngYaw { get; set; }

        event EventHandler ShowMisalignButtonPressed;
        void ShowMisalignHelp(Control container);

        /// <summary>
        /// Computes and presents the orientation
        /// </summary>
        void ComputeMountingAngles();
        /// <summary>
        /// Resets calculated offsetangles to 0; sets initial rotation angles to the presented angles.
        /// </summary>
	    void ResetOffsetAngles();
	}
}
