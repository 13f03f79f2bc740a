/*
 * Event data that carries damping and period values, each with a flag saying whether it should be
 * checked, plus an optional selected index that defaults to -1. Valid starts false, so the filter
 * counts as invalid until a handler sets it to true; Message can carry the reason.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class FilterValidationEventArgs : EventArgs
    {
        public FilterValidationEventArgs(double damping, bool validateDamping, double period, bool validatePeriod,
            int attachedOptionSelectedIndex = -1)
        {
            Damping = damping;
            ValidateDamping = validateDamping;
            Period = period;
            ValidatePeriod = validatePeriod;
            AttachedOptionSelectedIndex = attachedOptionSelectedIndex;
            Valid = false;
        }

        public double Damping { get; private set; }
        public bool ValidateDamping { get; private set; }
        public double Period { get; private set; }
        public bool ValidatePeriod { get; private set; }
        public bool Valid { get; set; }
        public string Message { get; set; }
        public int AttachedOptionSelectedIndex { get; private set; }
    }
}
