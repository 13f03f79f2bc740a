using Taltezo.SwlibWrapper.Configuration;
using Taltezo.SwlibWrapper.Network;
namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Utility
{
    /// <summary>
    /// Holds one Config shared by the whole process, built in motion reference mode.
    /// </summary>
    public class ConfigWrapper
    {
        private static Config _instance;
        /// <summary>
        /// Defaults used when MaxContexts and MaxParams are not set before Instance is first read.
        /// </summary>
        private const int DefaultMaxContexts = 1000;
        private const int DefaultMaxParams = 5000;

        /// <summary>
        /// We need to be able to configure MaxContexts and MaxParams, 
        /// but large values will result in lousy database performance.
        /// Hence one has to set the MaxContexts and MaxParams properties
        /// first to tune the performance needed before this property got called 
        /// the first time
        /// </summary>
        public static Config Instance => _instance ?? (_instance = new Config(Config.ConfigMode.MotionReferenceConfig, new Picd(), MaxContexts, MaxParams));

        /// Max amount of configuration contexts supported
        public static int MaxContexts { get; set; } = DefaultMaxContexts;

        /// Max amount of configuration parameters supported
        public static int MaxParams { get; set; } = DefaultMaxParams;
    }
}
