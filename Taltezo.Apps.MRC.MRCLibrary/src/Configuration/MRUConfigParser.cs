/*
 * Parses a unit's configuration stream on top of a default configuration read from resources
 * embedded in this assembly. ParseMruConfiguration announces the start, parses against the
 * defaults, then publishes the parse result and the finished parser through MrcPubSub, in that
 * order.
 */
using System.IO;
using System.Reflection;
using Taltezo.Apps.MRC.MRCLibrary.Parsing;
using Taltezo.Apps.MRC.MRCLibrary.Reactive;
using Taltezo.Sensors.MRUV;

namespace Taltezo.Apps.MRC.MRCLibrary.Configuration
{
    /// <summary>
    /// Reads mru.cfg files against the built-in default configuration of one IMU type and variant
    /// (Defaults/&lt;type&gt;_&lt;variant&gt;.cfg, else Defaults/&lt;type&gt;.cfg, else Defaults/MGC.cfg or Defaults/MRU.cfg).
    /// </summary>
    public class MRUConfigParser
    {
        private readonly IMUType _type;

        private readonly IMUVariant _variant;

        private MruConfigFileParser _defaultConfiguration;

        public MRUConfigParser(IMUType type, IMUVariant variant)
        {
            _type = type;
            _variant = variant;
        }

        /// <summary>
        /// Loaded on first access and cached. If no resource is found, the null result is stored,
        /// so the lookup runs again on the next access.
        /// </summary>
        public MruConfigFileParser DefaultConfiguration => _defaultConfiguration ??= LoadDefaultConfiguration();

        /// <summary>
        /// A null stream gives an empty file, so every value falls back to the defaults.
        /// </summary>
        public MruConfigFileParser ParseMruConfiguration(Stream stream)
        {
            MrcPubSub.ParsingConfigStarts.OnNext(new ParsingConfigStarts());
            var parser = new MruConfigFileParser(DefaultConfiguration);
            MrcPubSub.ParseResult.OnNext(parser.Parse(stream));
            MrcPubSub.MruConfigFile.OnNext(parser);
            return parser;
        }

        private MruConfigFileParser LoadDefaultConfiguration()
        {
            var family = ImuTypeHelper.IsMgc(_type) ? "MGC" : "MRU";
            var assembly = Assembly.GetExecutingAssembly();
            // Names are tried from most to least specific, and the first resource that exists
            // wins: type with variant, then type alone, then the family.
            foreach (var name in new[] { $"{_type}_{_variant}", _type.ToString(), family })
            {
                using (var stream = assembly.GetManifestResourceStream($"{typeof(MRUConfigParser).Namespace}.Defaults.{name}.cfg"))
                {
                    if (stream == null)
                    {
                        continue;
                    }

                    // The defaults are parsed with no base configuration of their own.
                    var parser = new MruConfigFileParser();
                    parser.Parse(stream);
                    return parser;
                }
            }

            // With no matching resource, DefaultConfiguration yields null.
            return null;
        }
    }
}
