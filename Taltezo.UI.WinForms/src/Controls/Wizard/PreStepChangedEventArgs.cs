using System;

namespace Taltezo.UI.WinForms.Controls.Wizard
{
    /// <summary>
    /// Raised before a wizard leaves page CurrentStep in Direction.
    /// </summary>
    public class PreStepChangedEventArgs : EventArgs
    {
        public PreStepChangedEventArgs(uint currentStep, StepDirection direction)
        {
            CurrentStep = currentStep;
            Direction = direction;
        }

        public uint CurrentStep { get; }

        public StepDirection Direction { get; }
    }
}
