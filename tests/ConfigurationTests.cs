/*
 * Checks that an MRU configuration file is read into a Config tree through the mapping and written
 * back line for line. Load and Save wrap ConfigurationBuilder calls in InFolder, which switches
 * the process working directory only for the length of the call because the builder looks for its
 * mapping file there. Save then parses the written bytes again with MruConfigFileParser, so tests
 * compare keys, values and comments rather than raw text. Context walks a chain of context names
 * from the root, so parameters are addressed by path. The working directory is process-wide state,
 * shared with any other code running at the same time.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Taltezo.Apps.MRC.Configuration.Common.Utility;
using Taltezo.Apps.MRC.Configuration.Utils;
using Taltezo.Apps.MRC.MRCLibrary.Network;
using Taltezo.Apps.MRC.MRCLibrary.Parsing;
using Taltezo.Sensors.MRUV;
using Taltezo.SwlibWrapper.Configuration;
using Taltezo.SwlibWrapper.Network;
using Xunit;

namespace Taltezo.Tests
{
    public class ConfigurationTests
    {
        /// <summary>
        /// Folder of the test assembly; the stub file path below is resolved from it four levels
        /// up, so it depends on the build output layout.
        /// </summary>
        private static readonly string OutputFolder = Path.GetDirectoryName(typeof(ConfigurationTests).Assembly.Location);

        /// <summary>
        /// Read once when the class is initialised; tests that do not pass their own bytes all load
        /// this same array, and the test that needs different text builds a new array from a string
        /// copy.
        /// </summary>
        private static readonly byte[] UnitFile = File.ReadAllBytes(Path.Combine(OutputFolder, "../../../../stubs/unit/files/mru.cfg"));

        // ConfigurationBuilder opens MruMapping.xml in the working directory; the build copies it beside the program.
        private static ConfigurationBuilderResult InFolder(string folder, Func<ConfigurationBuilderResult> action)
        {
            var previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            // Restoring in finally keeps the directory change from leaking into later tests even
            // when the action throws or an assertion inside it fails.
            try
            {
                return action();
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
        }

        private static Config Load(byte[] file = null)
        {
            var config = new Config(Config.ConfigMode.MotionReferenceConfig, new Picd(), 1000, 5000);
            // When no bytes are given the shared unit file is used, wrapped in a fresh
            // MemoryStream so every load starts at position zero.
            var result = InFolder(OutputFolder, () => ConfigurationBuilder.LoadConfigurationFromStream(config, new MemoryStream(file ?? UnitFile), IMUType.MRUV_5, IMUVariant.Normal));
            // AdditionalInformation becomes the assertion message, so a failed load shows the
            // builder's own reason.
            Assert.True(result.Success, result.AdditionalInformation);
            return config;
        }

        private static MruConfigFileParser Save(Config config)
        {
            var stream = new MemoryStream();
            var result = InFolder(OutputFolder, () => ConfigurationBuilder.SaveConfigurationToStream(config, stream, IMUType.MRUV_5, IMUVariant.Normal));
            Assert.True(result.Success, result.AdditionalInformation);
            var parser = new MruConfigFileParser();
            // ToArray copies the written bytes into a new stream, so the parser starts at position
            // zero instead of at the end where the builder left the original stream.
            parser.Parse(new MemoryStream(stream.ToArray()));
            return parser;
        }

        private static ConfigContext Context(Config config, params string[] path)
        {
            // Each name is looked up inside the context found for the previous one, starting at
            // the root; for example ("Vessel", "Geometry") resolves Vessel under the root, then
            // Geometry under Vessel.
            return path.Aggregate(config.RootContext, (context, name) => config.GetContextByName(name, context));
        }

        [Fact]
        public void UnitConfigurationRoundTripsThroughTheMapping()
        {
            var config = Load();
            Assert.Equal("12.0", config.GetParamByName("Period", Context(config, "Sensors", "MRU", "HEAVE_FILTER")).Value);
            Assert.Equal("18.0", config.GetParamByName("Beam", Context(config, "Vessel", "Geometry")).Value);
            Assert.Equal("Helideck", config.GetParamByName("Name", Context(config, "MonitoringPoints", "Mp2")).Value);
            Assert.Equal("COM5 19200   8n1         TSS1            10   1", config.GetParamByName("PortSetup", Context(config, "Communication", "Interfaces", "COM5")).Value);
            Assert.Equal("0", config.GetParamByName("UTCOFFSET", Context(config, ConfigPath.CustomConfig)).Value);

            var original = new MruConfigFileParser();
            original.Parse(new MemoryStream(UnitFile));
            var saved = Save(config);
            Assert.Equal(original.MagicNumber, saved.MagicNumber);
            // Keys are the first space-separated word of each raw line, kept only when the parser
            // knows them, so comment and blank lines drop out; exactly 42 remain, and each must
            // read back with the same value after the round trip.
            var keys = Encoding.ASCII.GetString(UnitFile).Split('\n').Select(line => line.Split(' ')[0]).Where(original.ContainsKey).ToList();
            Assert.Equal(42, keys.Count);
            Assert.All(keys, key => Assert.Equal(original.GetValue(key), saved.GetValue(key, null)));
            // The MP2 line's comment must survive the round trip as well as its value.
            Assert.Equal(original.GetComment("MP2", null), saved.GetComment("MP2", null));
        }

        [Fact]
        public void EditedParametersAreWrittenIntoTheirLines()
        {
            var config = Load();
            config.SetParamByName("LOA", "90.000", Context(config, "Vessel", "Geometry"));
            config.SetParamByName("Period", "12.345", Context(config, "Sensors", "MRU", "HEAVE_FILTER"));
            config.SetParamByName("PortSetup", "COM5 4800   8n1         OFF", Context(config, "Communication", "Interfaces", "COM5"));
            config.SetParamByName("PortSetup", "none", Context(config, "Communication", "Interfaces", "COM6"));
            config.SetParamByName("Name", "Moonpool", Context(config, "MonitoringPoints", "Mp1"));

            var saved = Save(config);
            // LOA shares the VESSELSIZE line with two other fields: only the first field changes
            // to 90.000 while the others keep their loaded 18.0 and 12.0.
            Assert.Equal("90.000 18.0 12.0", saved.GetValue("VESSELSIZE"));
            // 12.345 is written as 12.3, so the saved period has one decimal, and the line keeps
            // its existing comment.
            Assert.Equal("12.3", saved.GetValue("HEAVEPERIOD"));
            Assert.Equal("Heave filter period [s]", saved.GetComment("HEAVEPERIOD", null));
            // The saved COM5 value lacks the leading port name that PortSetup carries, since the
            // line key already names the port.
            Assert.Equal("4800   8n1         OFF", saved.GetValue("COM5"));
            Assert.Equal("none", saved.GetValue("COM6"));
            // A monitoring point's name is written into its line's comment, while the value keeps
            // the point's coordinates.
            Assert.Equal("Moonpool", saved.GetComment("MP1", null));
            Assert.Equal("30.000 0.000 -4.000", saved.GetValue("MP1"));
        }

        [Fact]
        public void ASerialPortLineGivesItsCommentToThePortSetup()
        {
            // Replaces the COM3 line in the raw text with one that ends in a tab and a hash
            // comment, then loads those edited bytes instead of the shared file.
            var file = Encoding.ASCII.GetBytes(Encoding.ASCII.GetString(UnitFile).Replace("COM3           9600   8n1         OFF", "COM3 9600 8n1 NMEAN 10 0 HE \t# to sounder"));
            var config = Load(file);
            // PortSetup is parsed back into a port setup, whose Comment must be the text after the
            // hash without the separating space.
            var port = MrcSerialPortSetup.Parse(config.GetParamByName("PortSetup", Context(config, "Communication", "Interfaces", "COM3")).Value, out _);
            Assert.Equal("to sounder", port.Comment);
        }

        [Fact]
        public void LoadFailsWithoutTheMappingFileInTheWorkingDirectory()
        {
            var config = new Config(Config.ConfigMode.MotionReferenceConfig, new Picd(), 1000, 5000);
            // The temporary folder has no mapping file, so the load must come back unsuccessful
            // with a message rather than throw.
            var result = InFolder(Path.GetTempPath(), () => ConfigurationBuilder.LoadConfigurationFromStream(config, new MemoryStream(UnitFile), IMUType.MRUV_5, IMUVariant.Normal));
            Assert.False(result.Success);
            Assert.Equal("MRU mapping file is missing", result.AdditionalInformation);
        }
    }
}
