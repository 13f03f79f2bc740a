/*
 * Carries a string id and a double value for value-updated events, both fixed at construction.
 */
using System;

namespace Taltezo.Apps.MRC.MRCLibrary.Receivers
{
    public class ValueUpdatedEventArgs : EventArgs
    {
        public ValueUpdatedEventArgs(string id, double value)
        {
            ID = id;
            Value = value;
        }

        public string ID { get; }
        public double Value { get; }
    }
}
