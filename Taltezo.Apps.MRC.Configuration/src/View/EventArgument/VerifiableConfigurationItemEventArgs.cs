namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    /// <summary>
    /// A configuration item event argument that can be verified.
    /// </summary>
    /// <typeparam name="T">The type of the configuration item.</typeparam>
    public class VerifiableConfigurationItemEventArgs<T> : ConfigurationItemEventArgs<T>
    {
        public VerifiableConfigurationItemEventArgs(T item) : base(item)
        {
        }

        /// <summary>
        /// Set new instance of <typeparamref name="T"/> to object.
        /// </summary>
        public T VerifiedItem
        {
            // This setter is write-only. A verifier hands back its checked item through it, and
            // that item replaces the base Item.
            set
            {
                this.Item = value;
            }
        }
    }
}
