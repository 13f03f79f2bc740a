using System;
using System.Reactive.Linq;
using Taltezo.Apps.MRC.MRCLibrary.Parsing;

namespace Taltezo.Apps.MRC.MRCLibrary.Reactive
{
    /// <summary>
    /// Singleton holds the configuration files from last returned for a MRU.
    /// </summary>
    public static class MRUStaticConfigHolder
    {
        /// <summary>
        /// Holds latest version of file
        /// </summary>
        private static MruConfigFileParser _mruConfiguration;
        /// <summary>
        /// Guards writes to _mruConfiguration from the subscription callback.
        /// </summary>
        private static readonly object Locker;
        public static IDisposable ConfigSubscription { get; }

        static MRUStaticConfigHolder()
        {
            Locker = new object();
            // Subscribing in the static constructor means configs published before first use of
            // this class are lost; call Init early.
            ConfigSubscription = MrcPubSub.MruConfigFile.Subscribe(NewMruConfigFileReceived);
        }

        public static string MruVersion { get; set; }
        public static string HwSupported { get; set; }

        private static void NewMruConfigFileReceived(MruConfigFileParser mruConfig)
        {
            lock (Locker)
            {
                _mruConfiguration = mruConfig;
            }
        }

        public static void Init()
        {
            //Nop - we do this to force a static construction
        }

        /// <summary>
        /// Returns null until a config has been published. Reads take no lock.
        /// </summary>
        public static MruConfigFileParser GetDefaultConfigFile()
        {
            return _mruConfiguration;
        }
    }
}
