namespace Taltezo.Apps.MRC.Configuration.Utils
{
    using Taltezo.CommonNG.VesselModels.Models;

    /// <summary>
    /// Tells whether a value differs from the one stored under a key. A key that is missing or
    /// cannot be read counts as changed.
    /// </summary>
    public static class ValueComparison
    {
        public static bool ValueHasChanged(string newValue, IStorageContainer container, string key)
        {
            bool found;
            var stored = container.GetString(key, null, out found);
            return !found || stored != newValue;
        }

        public static bool ValueHasChanged(float newValue, IStorageContainer container, string key)
        {
            bool found;
            var stored = container.GetFloat(key, float.NaN, out found);
            return !found || stored != newValue;
        }

        public static bool ValueHasChanged(int newValue, IStorageContainer container, string key)
        {
            bool found;
            var stored = container.GetInteger(key, 0, out found);
            return !found || stored != newValue;
        }

        public static bool ValueHasChanged(ushort newValue, IStorageContainer container, string key)
        {
            return ValueHasChanged((int)newValue, container, key);
        }
    }
}
