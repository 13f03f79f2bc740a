/*
 * Passes an item and its change type to validating handlers, which can set Cancel, write an
 * ErrorMessage or supply a replacement ValidItem.
 */
namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    public class ItemValidationEventArgs<T>: ConfigurationItemEventArgs<T>
    {
        public ItemValidationEventArgs(T item, ItemChangeType changeType, bool cancel = false) : base(item)
        {
            ChangeType = changeType;
            Cancel = cancel;
            // ValidItem starts as the item itself, so it stays unchanged unless a handler replaces
            // it. ErrorMessage stays null until one is set.
            ValidItem = item;
        }

        public ItemChangeType ChangeType { get; }
        public bool Cancel { get; set; }
        public string ErrorMessage { get; set; }
        public T ValidItem { get; set; }
    }
}
