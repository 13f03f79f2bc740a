/*
 * Tracks a value against a baseline. IsDirty compares the current and initial values with the
 * default equality comparer, and one event reports changes to each of them.
 */
using System;
using System.Collections.Generic;

namespace Taltezo.Infrastructure.Config
{
    public class DirtyValue<T>
    {
        private T _value;
        private T _initialValue;

        public DirtyValue()
            : this(default(T))
        {
        }

        public DirtyValue(T initial)
        {
            _value = initial;
            _initialValue = initial;
        }

        public event EventHandler ValueChanged;

        public event EventHandler InitialValueChanged;

        public T Value
        {
            get { return _value; }
            set
            {
                // Assigning an equal value is a no-op and raises no ValueChanged.
                if (EqualityComparer<T>.Default.Equals(_value, value)) return;
                _value = value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public T InitialValue
        {
            get { return _initialValue; }
            set
            {
                // Setting InitialValue moves both values and raises only InitialValueChanged. It
                // then copies _value back into the baseline, so a change a handler makes during
                // the event still leaves the value clean.
                _initialValue = value;
                _value = value;
                InitialValueChanged?.Invoke(this, EventArgs.Empty);
                _initialValue = _value;
            }
        }

        public bool IsDirty
        {
            get { return !EqualityComparer<T>.Default.Equals(_value, _initialValue); }
        }

        /// <summary>
        /// E.g. with initial 5 and Value set to 7, the value is dirty; after this call 7 is the
        /// baseline and IsDirty is false.
        /// </summary>
        public void ResetDirtyFlag()
        {
            _initialValue = _value;
        }
    }
}
