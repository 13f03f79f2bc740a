/*
 * Generic event data that carries a value to validate. ValidationResult starts false, and a
 * handler can return a message and an OriginalValue of the same type.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class ValidationEventArgs<T> : EventArgs
    {
        public ValidationEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }

        public bool ValidationResult { get; set; }

        public string Message { get; set; }

        public T OriginalValue { get; set; }
    }
}
