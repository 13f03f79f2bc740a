/*
 * Carries a proposed grid triple value to validation handlers, which report back through Valid,
 * ValidValue and Message.
 */
using System;


namespace Taltezo.Apps.MRC.Configuration.Common.Control
{
    public class DataGridViewEditorValidationEventArgs : EventArgs
    {
        public DataGridViewEditorValidationEventArgs(DataGridViewTripleValue newValue)
        {
            Value = newValue;
        }
        public DataGridViewTripleValue Value { get; }

        /// <summary>
        /// Unlike the other result properties, this can only be set from inside this assembly.
        /// </summary>
        internal bool IsValidated { get; set; }
        public bool Valid { get; set; }
        public DataGridViewTripleValue ValidValue { get; set; }
        public string Message { get; set; }
    }
}
