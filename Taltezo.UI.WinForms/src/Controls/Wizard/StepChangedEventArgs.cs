using System;

namespace Taltezo.UI.WinForms.Controls.Wizard
{
    /// <summary>
    /// Raised after a wizard moved in Direction to page CurrentStep.
    /// </summary>
    public class StepChangedEventArgs : EventArgs
    {
        public StepChangedEventArgs(uint currentStep, StepDirection direction)
        {
            CurrentStep = currentStep;
            Direction = direction;
        }

        public uint CurrentStep { get; }

        public StepDirection Direction { get; }
    }
}
