namespace Taltezo.CommonNG.VesselModels.Models
{
    /// <summary>
    /// One pending change of a stored parameter: its kind and the values before and after.
    /// </summary>
    public class StorageChange
    {
        public StorageChange(StorageChangeType changeType, object oldValue, object newValue)
        {
            ChangeType = changeType;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public StorageChangeType ChangeType { get; private set; }

        public object OldValue { get; private set; }

        public object NewValue { get; private set; }
    }
}
