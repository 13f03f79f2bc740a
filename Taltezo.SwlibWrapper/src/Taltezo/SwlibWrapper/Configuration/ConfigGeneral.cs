using System;

namespace Taltezo.SwlibWrapper.Configuration
{
    public static class ConfigGeneral
    {
        /// <summary>
        /// The configuration holds every value as a string, so every meta type is read as a string.
        /// </summary>
        public static Type ConvertMetaInfoType(int typeId)
        {
            return typeof(string);
        }
    }
}
