namespace Taltezo.Apps.MRC.Configuration.Utils
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;

    using Taltezo.Apps.MRC.Configuration.Windowed.Model.Utility;
    using Taltezo.Apps.MRC.MRCLibrary.Configuration;
    using Taltezo.Apps.MRC.MRCLibrary.Connection;
    using Taltezo.Apps.MRC.MRCLibrary.Parsing;
    using Taltezo.Apps.MRC.MRCLibrary.Reactive;
    using Taltezo.Infrastructure.i18n;
    using Taltezo.Sensors.MRUV;
    using Taltezo.SwlibWrapper.Configuration;


    /// <summary>
    /// A utility class for loading MRU configurations.
    /// </summary>
    public static class ConfigurationBuilder
    {
        #region Constants

        /// <summary>
        /// The message displayed when downloading a configuration file.
        /// </summary>
        private const string DownloadMessage = "Receiving configuration from Sensor Unit";

        /// <summary>
        /// The message displayed when uploading a configuration file.
        /// </summary>
        private const string UploadMessage = "Sending configuration to Sensor Unit";

        /// <summary>
        /// The message displayed when deleting a configuration file.
        /// </summary>
        private const string DeleteMessage = @"Deleting ""ip.net"" from Sensor Unit";

        /// <summary>
        /// The mru mapping file.
        /// </summary>
        private const string MRUMappingFile = "MruMapping.xml";

        /// <summary>
        /// The MGC mapping file.
        /// </summary>
        private const string MGCMappingFile = "MgcMapping.xml";

        /// <summary>
        /// The buffer size.
        /// </summary>
        private const int BufferSize = 8192;

        #endregion

        #region Fields

        /// <summary>
        /// Collects file keys whose mapped value came out as "NaN", so that the custom-parameter
        /// pass does not write them back. It is recreated on every SaveConfigurationToStream call
        /// and shared by all callers.
        /// </summary>
        private static List<string> _keysToRemove;

        #endregion

        #region Methods

        /// <summary>
        /// Downloads the mru.cfg and ip.net file from the mru and parses their contents into the configuration.
        /// </summary>
        /// <param name="configuration">The configuration to fill.</param>
        /// <param name="fileTransfer">A class that can transfer files to and from the mru.</param>
        /// <param name="silent">A value indicating whether to show dialogs when errors occur.</param>
        /// <param name="acceptEmptyConfigFile">Whether to accept empty config file</param>
        /// <param name="mruType">Mru type</param>
        /// <param name="variant">MRU variant</param>
        public static ConfigurationBuilderResult LoadMruConfiguration(Config configuration, IMruFileTransfer fileTransfer, bool silent, bool acceptEmptyConfigFile, IMUType mruType, IMUVariant variant)
        {
            // The result starts as a failure, and each branch below either replaces it or adds the
            // reason.
            var result = new ConfigurationBuilderResult(false);
            string message;
            var stream = fileTransfer.GetFile(fileTransfer.ConfigurationFileName, DownloadMessage, silent, out message);
            // A download counts only when a stream came back and no message was set. A stream
            // returned together with a message is treated as a failure.
            if (stream != null && string.IsNullOrEmpty(message))
            {
                result = ConfigurationBuilder.LoadConfigurationFromStream(configuration, stream, mruType, variant);
                stream.Dispose();
            }
            else if (acceptEmptyConfigFile)
            {
                // With acceptEmptyConfigFile set, a failed download is not reported. A null stream
                // is passed on to the parser instead.
                result = ConfigurationBuilder.LoadConfigurationFromStream(configuration, null, mruType, variant);
            }
            else
            {
                // Success stays false here, and the transfer message becomes the reason.
                result.AdditionalInformation = string.Format(
                    ENFormat.FrameworkCulture,
                    @"Failed to transfer ""{0}"" from Sensor Unit. Reason: {1}",
                    fileTransfer.ConfigurationFileName,
                    message);
            }

            return result;
        }

        /// <summary>
        /// Updates the MRU configuration file based on the current configuration.
        /// </summary>
        /// <param name="configuration">The configuration to retrieve the new values from.</param>
        /// <param name="fileTransfer">The class that can transfer files to and from the MRU.</param>
        /// <param name="mruType">MRU type</param>
        /// <param name="variant"> MRU variant</param>
        /// <param name="silent">Whether to show dialogs when errors occur.</param>
        public static ConfigurationBuilderResult SaveMruConfiguration(Config configuration, IMruFileTransfer fileTransfer, IMUType mruType, IMUVariant variant, bool silent)
        {
            // Returns -1 when Vessel/Description/Version is missing. That value is below 2, so an
            // unknown version also leads to deleting ip.net.
            int originalVersion = RetrieveFileVersion(configuration);
            // BufferSize is only the starting capacity, and the stream grows for larger files.
            using (var stream = new MemoryStream(BufferSize))
            {
                var result = SaveConfigurationToStream(configuration, stream, mruType, variant);
                if (result.Success)
                {
                    // After writing, the position sits at the end. Rewinding lets the upload start
                    // from the first byte.
                    stream.Position = 0;
                    string message;
                    if (fileTransfer.PutFile(fileTransfer.ConfigurationFileName, stream, UploadMessage, silent, out message))
                    {
                        result.Success = true;
                    }
                    else
                    {
                        result.Success = false;
                        result.AdditionalInformation =
                            string.Format(
                                ENFormat.FrameworkCulture,
                                @"Failed to transfer ""{0}"" to MRU. Reason: {1}",
                                fileTransfer.ConfigurationFileName,
                                message);
                    }

                    stream.Close();
                }

                // Only delete address file (ip.net) if transfer of mru.cfg was successful AND file version is less than 2
                if (result.Success && originalVersion < 2)
                {
                    // The delete result replaces the upload result. A failed delete therefore
                    // makes the whole save report failure even though the new file was already
                    // sent.
                    result = DeleteIpNetFileFromMru(fileTransfer, silent);
                }

                // If building the file failed, nothing was uploaded or deleted, and the build
                // failure is returned.
                return result;
            }
        }

        /// <summary>
        /// Success is reported only when DeleteFile returns true. Otherwise the transfer message is
        /// kept in AdditionalInformation.
        /// </summary>
        private static ConfigurationBuilderResult DeleteIpNetFileFromMru(IMruFileTransfer fileTransfer, bool silent)
        {
            var result = new ConfigurationBuilderResult(false);
            string message;
            if (fileTransfer.DeleteFile(fileTransfer.AddressFileName, DeleteMessage, silent, out message))
            {
                result.Success = true;
            }
            else
            {
                result.Success = false;
                result.AdditionalInformation =
                    string.Format(
                        ENFormat.FrameworkCulture,
                        @"Failed to delete ""{0}"" from Sensor Unit. Reason: {1}",
                        fileTransfer.AddressFileName,
                        message);
            }

            return result;
        }

        /// <summary>
        /// Loads the configuration from the stream.
        /// </summary>
        /// <param name="configuration">
        /// The configuration to fill.
        /// </param>
        /// <param name="stream">
        /// The source stream.
        /// </param>
        /// <param name="mruType">MRU type</param>
        /// <param name="variant">MRU variant</param>
        /// <returns>
        /// Configuration builder result
        /// </returns>
        public static ConfigurationBuilderResult LoadConfigurationFromStream(Config configuration, Stream stream, IMUType mruType, IMUVariant variant)
        {
            ConfigurationBuilderResult result = new ConfigurationBuilderResult(false);

            // Rewinding lets callers pass a stream that was just written or partly read. A null
            // stream goes on to the parser as is.
            if (stream != null)
            {
                stream.Position = 0;
            }

            MRUConfigParser parser = new MRUConfigParser(mruType, variant);
            MruConfigFileParser fileParser = parser.ParseMruConfiguration(stream);
            // A null parse result leaves the result as a failure with an empty
            // AdditionalInformation.
            if (fileParser != null)
            {
                result = ConfigurationBuilder.LoadConfiguration(configuration, fileParser);
            }

            return result;
        }

        /// <summary>
        /// Updates the mru configuration based on the T8 configuration.
        /// </summary>
        /// <param name="configuration">
        /// The configuration to retrieve the new values from.
        /// </param>
        /// <param name="updatedConfiguration">
        /// The target stream.
        /// </param>
        /// <param name="type">MRU type</param>
        /// <param name="variant">MRU variant</param>
        public static ConfigurationBuilderResult SaveConfigurationToStream(Config configuration, Stream updatedConfiguration, IMUType type, IMUVariant variant)
        {
            ConfigurationBuilderResult result = new ConfigurationBuilderResult(false);

            //// Read in and parse the default configuration file
            MRUConfigParser parser = new MRUConfigParser(type, variant);
            // Edited values are written into the default file for this type and variant. Any line
            // not set from the mapping or the custom context therefore keeps its default value.
            MruConfigFileParser defaultConfigFileParser = parser.DefaultConfiguration;
            if (defaultConfigFileParser == null)
            {
                result.AdditionalInformation = "Failed to parse MRU configuration";
                return result;
            }

            //// Read in and parse the mapping file
            string mappingFile = ImuTypeHelper.IsMgc(type) ? MGCMappingFile : MRUMappingFile;
            // The path is relative, so it is resolved against the current working directory. Here
            // the mapping is chosen by the caller's type, while on load it is chosen by IsMgcFile.
            if (!File.Exists(mappingFile))
            {
                result.AdditionalInformation = "MRU mapping file is missing";
                return result;
            }

            var document = new XmlDocument();
            document.Load(mappingFile);
            // The mapping root must be a "mappings" element.
            var mapping = document.SelectSingleNode("mappings");

            // Reset before the mapping pass fills it, because the custom pass below reads it.
            _keysToRemove = new List<string>();
            ConfigurationBuilder.StoreContextToMapping(mapping, defaultConfigFileParser, configuration, configuration.RootContext);

            //// Add in any custom parameters
            var customContext = new ConfigParamCollection(configuration, configuration.GetContextByName(ConfigPath.CustomConfig, configuration.RootContext));

            // Custom parameters are applied after the mapping pass. If a custom key is also
            // mapped, the custom value is the one written.
            foreach (ConfigParam customParam in customContext)
            {
                // Keys marked "NaN" during the mapping pass are skipped here, so they are not
                // added back from the custom context.
                if (!_keysToRemove.Contains(customParam.Name))
                {
                    if (defaultConfigFileParser.ContainsKey(customParam.Name))
                    {
                        defaultConfigFileParser.SetValue(customParam.Name, customParam.Value);
                    }
                    else
                    {
                        // Keys unknown to the default file are appended as new lines without a
                        // comment.
                        defaultConfigFileParser.AddLine(customParam.Name, MruConfigFileParser.ConstructLine(customParam.Name, customParam.Value, null));
                    }
                }
            }            

            if (defaultConfigFileParser.WriteFile(updatedConfiguration, false))
            {
                result.Success = true;
            }
            else
            {
                result.AdditionalInformation = "Failed to create MRU configuration";
            }

            return result;
        }

        /// <summary>
        /// Loads the configuration from the mru.
        /// </summary>
        /// <param name="configuration">The configuration to fill.</param>
        /// <param name="parser">The configuration parser containing the mru configuration.</param>
        /// <returns>ConfigurationBuilderResult</returns>
        private static ConfigurationBuilderResult LoadConfiguration(Config configuration, MruConfigFileParser parser)
        {
            var result = new ConfigurationBuilderResult(false);
            // The mapping is chosen from the parsed file's own content, so an MGC file loads with
            // the MGC mapping whatever type the caller passed.
            string mappingFile = parser.IsMgcFile ? ConfigurationBuilder.MGCMappingFile : ConfigurationBuilder.MRUMappingFile;
            if (!File.Exists(mappingFile))
            {
                result.AdditionalInformation = "MRU mapping file is missing";
                return result;
            }

            var document = new XmlDocument();
            document.Load(mappingFile);
            var mapping = document.SelectSingleNode("mappings");
            // MagicNumber is stored at the root, beside the mapped contexts.
            configuration.AddParam("MagicNumber", parser.MagicNumber, configuration.RootContext);

            ConfigurationBuilder.BuildContextFromMapping(mapping, parser, configuration, configuration.RootContext);

            // Add custom context for keys not defined in the default mapping file
            var customContext = configuration.AddContext(ConfigPath.CustomConfig, configuration.RootContext);
            // Keys outside the mapping go to the custom context. A param that already has the same
            // name is updated there rather than added again.
            foreach (string key in parser.CustomSegmentKeys)
            {
                var param = configuration.GetParamByName(key, customContext);
                if (param != null)
                {
                    configuration.SetParam(param, parser.GetValue(key));
                }
                else
                {
                    configuration.AddParam(key, parser.GetValue(key), customContext);
                }
            }

            // Success depends only on the mapping file existing. Missing keys fall back to
            // defaults instead of failing the load.
            result.Success = true;
            return result;
        }

        /// <summary>
        /// Tries to load the ip.net file network configurations.
        /// </summary>
        /// <param name="configuration">The configuration to update.</param>
        /// <param name="fileTransfer">A class that can transfer files from the MRU.</param>
        /// <param name="silent">Whether to show dialogs when errors occur.</param>
        /// <returns>ConfigurationBuilderResult</returns>
        private static ConfigurationBuilderResult TryLoadIpNet(Config configuration, IMruFileTransfer fileTransfer, bool silent)
        {
            ConfigurationBuilderResult result = new ConfigurationBuilderResult(false);

            var communication = configuration.GetContextByName("Communication", configuration.RootContext);
            var network = configuration.GetContextByName("Network", communication);

            // Without a Network context there is nowhere to store the address, so ip.net is not
            // downloaded and the result reports failure.
            if (network != null)
            {
                string message;
                var stream = fileTransfer.GetFile(fileTransfer.AddressFileName, DownloadMessage, silent, out message);
                // A missing ip.net, or a transfer message, counts as success and leaves the
                // network settings as loaded.
                if (stream == null || !string.IsNullOrEmpty(message))
                {
                    result.Success = true;
                }
                else
                {
                    // A version below 2, including -1 for unknown, means the address is read from
                    // ip.net. The first line is the address and the second is the mask.
                    if (RetrieveFileVersion(configuration) < 2)
                    {
                        // MRU version 1.19 or older
                        using (var reader = new StreamReader(stream))
                        {
                            var firstLine = reader.ReadLine();
                            var secondLine = reader.ReadLine();

                            if (ValidateIpAddress(firstLine) && ValidateIpAddress(secondLine))
                            {
                                result = UpdateNetworkSettings(configuration, network, firstLine, secondLine);
                            }
                            else
                            {
                                // If either line is missing or invalid, both values fall back to
                                // the defaults together, so an address is never paired with a mask
                                // from a different source.
                                result = UpdateNetworkSettings(configuration, network, "192.168.1.20", "255.255.255.0");
                                // This assignment replaces any message from UpdateNetworkSettings,
                                // while Success keeps the value returned.
                                result.AdditionalInformation = "Invalid ip.net-file: Default settings are used";
                            }
                        }
                    }
                    else
                    {
                        // From version 2 onward ip.net is not read, and a copy found on the unit
                        // is deleted.
                        result = DeleteIpNetFileFromMru(fileTransfer, silent);
                    }

                    stream.Dispose();
                }
            }
            else
            {
                result.AdditionalInformation = @"Missing ""Network"" context";
            }

            return result;
        }

        /// <summary>
        /// Updates the IP-address and IP-mask configuration parameters with provided values.
        /// </summary>
        /// <param name="configuration">Current configuration</param>
        /// <param name="network">Communication/Network context</param>
        /// <param name="ipAddress">New value for IpAddress parameter</param>
        /// <param name="subnetMask">New value for IpMask parameter</param>
        /// <returns>ConfigurationBuilderResult</returns>
        private static ConfigurationBuilderResult UpdateNetworkSettings(Config configuration, ConfigContext network, string ipAddress, string subnetMask)
        {
            var builderResult = new ConfigurationBuilderResult(false);

            // The non-short-circuit & means IpMask is still set when setting IpAddress fails.
            // Success requires both.
            if (!(configuration.SetParamByName("IpAddress", ipAddress, network) & configuration.SetParamByName("IpMask", subnetMask, network)))
            {
                builderResult.Success = false;
                builderResult.AdditionalInformation = "Unable to update configuration with network settings";
            }
            else
            {
                builderResult.Success = true;
            }

            return builderResult;
        }

        /// <summary>
        /// Validates an ip address from ip.net.
        /// </summary>
        /// <param name="candidate">The ip address to validate.</param>
        private static bool ValidateIpAddress(string candidate)
        {
            IPAddress address;
            // Surrounding whitespace is trimmed before parsing. Any form IPAddress.TryParse
            // accepts passes, including IPv6 and short forms such as "10", which is read as
            // 0.0.0.10.
            return !string.IsNullOrEmpty(candidate) && IPAddress.TryParse(candidate.Trim(), out address);
        }

        /// <summary>
        /// Builds the configuration context from a mapping file.
        /// </summary>
        /// <param name="mapping">The mapping file.</param>
        /// <param name="parser">The configuration file parser.</param>
        /// <param name="configuration">The configuration to fill.</param>
        /// <param name="parentContext">The configuration context.</param>
        private static void BuildContextFromMapping(XmlNode mapping, MruConfigFileParser parser, Config configuration, ConfigContext parentContext)
        {
            // Walks the mapping recursively. "context" elements become nested contexts and "param"
            // elements become params in the current context. All other nodes are ignored.
            foreach (XmlNode node in mapping.ChildNodes)
            {
                if (string.Equals(node.Name, "context", StringComparison.OrdinalIgnoreCase))
                {
                    if (node.Attributes != null)
                    {
                        // Every context element must carry a name attribute.
                        var contextName = node.Attributes["name"].Value;
                        // An existing context with the same name is reused, so a name repeated in
                        // the mapping merges into one context.
                        var childContext =
                            configuration.GetContextByName(contextName, parentContext)
                            ?? configuration.AddContext(contextName, parentContext);

                        ConfigurationBuilder.BuildContextFromMapping(node, parser, configuration, childContext);
                    }
                }
                else if (string.Equals(node.Name, "param", StringComparison.OrdinalIgnoreCase))
                {
                    ConfigurationBuilder.BuildParamFromMapping(node, parser, configuration, parentContext);
                }
            }
        }

        /// <summary>
        /// Builds a configuration parameter from a mapping file.
        /// </summary>
        /// <param name="mapping">The mapping file.</param>
        /// <param name="parser">The configuration file parser.</param>
        /// <param name="configuration">The configuration to fill.</param>
        /// <param name="parentContext">The configuration context.</param>
        private static void BuildParamFromMapping(XmlNode mapping, MruConfigFileParser parser, Config configuration, ConfigContext parentContext)
        {
            // The element text names the key in the unit's file (InnerXml) and appears in warnings
            // (InnerText). The two differ only when the text holds escaped characters or markup.
            var paramName = mapping.InnerText;
            if (mapping.Attributes == null)
            {
                return;
            }

            // The name and type attributes are required. The regex, default and includeKey
            // attributes are optional.
            var mappedName = mapping.Attributes["name"].Value;
            var key = mapping.InnerXml;
            var regex = (mapping.Attributes["regex"] != null) ? mapping.Attributes["regex"].Value : string.Empty;
            var type = mapping.Attributes["type"].Value;
            var fallbackValue = (mapping.Attributes["default"] != null) ? mapping.Attributes["default"].Value : string.Empty;
            bool includeKeyInValue = mapping.Attributes["includeKey"] != null && string.Equals(
                mapping.Attributes["includeKey"].Value, 
                "true", 
                StringComparison.OrdinalIgnoreCase);

            string value;
            // A "value" type reads the key's value and a "comment" type reads its comment. Any
            // other type yields an empty value.
            if (string.Equals(type, "value", StringComparison.OrdinalIgnoreCase))
            {
                // A default attribute in the mapping takes precedence over the default file's
                // value. This lookup applies only to value-type params.
                if (string.IsNullOrEmpty(fallbackValue))
                {
                    // Try to get default value from mapping file
                    fallbackValue = parser.GetDefaultValue(key);
                }

                // The fallback serves twice: for a key missing from the file, and for a raw value
                // the regex cannot extract from.
                value = RetrieveParameterValue(mappedName, parser.GetValue(key, fallbackValue), fallbackValue, regex, paramName);
            }
            else if (string.Equals(type, "comment", StringComparison.OrdinalIgnoreCase))
            {
                value = RetrieveParameterValue(mappedName, parser.GetComment(key, fallbackValue), fallbackValue, regex, paramName);
            }
            else
            {
                value = string.Empty;
            }

            if (includeKeyInValue)
            {
                // The key is prefixed with one space, e.g. key "Gain" and value "5" give "Gain 5".
                // Storing strips the key length plus one character.
                value = string.Format(ENFormat.FrameworkCulture, "{0} {1}", key, value);
            }

            configuration.AddParam(mappedName, value, parentContext);
        }

        /// <summary>
        /// Retrieves a configuration parameter's value with regex filtering and fallback value support
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="rawValue">Unfiltered value (from current config)</param>
        /// <param name="regexFallbackValue">Fallback value to be used in case filtering does not result in a valid value</param>
        /// <param name="regularExpression">The regular expression</param>
        /// <param name="paramName">Parameter key name</param>
        /// <returns>Value for the parameter to be added to configuration</returns>
        private static string RetrieveParameterValue(string name, string rawValue, string regexFallbackValue, string regularExpression, string paramName)
        {
            // Without a regex the raw value is used as is, and no warning is raised.
            if (string.IsNullOrEmpty(regularExpression))
            {
                return rawValue;
            }

            string result;
            
            // Try to extract a valid component value using regex for the raw value (from current config)
            bool success = RetrieveParameterValueWithRegex(name, rawValue, regularExpression, out result);
            if (success)
            {
                return result;
            }

            // Could not extract using raw value. Try to use fallback value instead (default value).
            var mruFileParseResult = new ParseResult();
            success = RetrieveParameterValueWithRegex(name, regexFallbackValue, regularExpression, out result);
            if (success)
            {
                // Each fallback publishes its own ParseResult, one per parameter, so subscribers
                // receive warnings while loading is still running.
                mruFileParseResult.WarningMessages.Add(string.Format("Could not use value from current config ({0}/{1} : {2}). Had to use default value instead ({0}/{1} : {3}).",
                    name,
                    paramName,
                    rawValue,
                    regexFallbackValue));
                MrcPubSub.ParseResult.OnNext(mruFileParseResult);
                return result;
            }

            // Could not extract using raw value or fallback value. Use raw value as is.
            mruFileParseResult.WarningMessages.Add(string.Format("Could not use value from current config ({0}/{1} : {2}), nor the default value ({0}/{1} : {3}). The imported value is used, but this shold be verified.",
                name,
                paramName,
                rawValue,
                regexFallbackValue));
            MrcPubSub.ParseResult.OnNext(mruFileParseResult);
            // As a last resort the raw value is returned unfiltered, so the param may hold text
            // the regex was meant to strip out.
            return rawValue;
        }

        /// <summary>
        /// Tries to retrieve specific value from provided raw value using regular expression.
        /// </summary>
        /// <param name="name">Configuration parameter name</param>
        /// <param name="rawValue">Raw value as specified in current configuration.</param>
        /// <param name="regularExpression">Regular expression to apply on raw value.</param>
        /// <param name="result">Specific value if success, empty string if failure</param>
        /// <returns>True if success, false otherwise</returns>
        private static bool RetrieveParameterValueWithRegex(string name, string rawValue, string regularExpression, out string result)
        {
            result = string.Empty;
            // rawValue must not be null, because Regex.Match throws ArgumentNullException for it.
            var match = Regex.Match(rawValue, regularExpression);
            if (!match.Success)
            {
                return match.Success;
            }

            // When the regex has capture groups, the group named after the param supplies the
            // value. For example, name "Lever" with regex "(?<Lever>\d+)m" applied to "12m" gives
            // "12".
            if (match.Groups.Count > 1)
            {
                result = (match.Groups[name] != null) ? match.Groups[name].Value : match.Value;
            }
            else
            {
                // Without groups the value is the matched text, not the whole input. For example,
                // "\d+" applied to "abc 42" gives "42".
                result = match.Value;
            }

            return match.Success;
        }

        /// <summary>
        /// Stores the configuration context to a mapping file.
        /// </summary>
        /// <param name="mapping">The mapping file.</param>
        /// <param name="parser">The configuration file parser.</param>
        /// <param name="configuration">The configuration to store.</param>
        /// <param name="parentContext">The configuration context.</param>
        private static void StoreContextToMapping(XmlNode mapping, MruConfigFileParser parser, Config configuration, ConfigContext parentContext)
        {
            foreach (XmlNode node in mapping.ChildNodes)
            {
                if (string.Equals(node.Name, "context", StringComparison.OrdinalIgnoreCase))
                {
                    if (node.Attributes != null)
                    {
                        var contextName = node.Attributes["name"].Value;
                        // When saving, contexts are only looked up, never created. The mapping
                        // must match the tree that was built on load.
                        var childContext = configuration.GetContextByName(contextName, parentContext);
                        ConfigurationBuilder.StoreContextToMapping(node, parser, configuration, childContext);
                    }
                }
                else if (string.Equals(node.Name, "param", StringComparison.OrdinalIgnoreCase))
                {
                    ConfigurationBuilder.StoreParamToMapping(node, parser, configuration, parentContext);
                }
            }
        }

        /// <summary>
        /// Stores a configuration parameter to a mapping file.
        /// </summary>
        /// <param name="mapping">The mapping file.</param>
        /// <param name="parser">The configuration file parser.</param>
        /// <param name="configuration">The configuration to fill.</param>
        /// <param name="parentContext">The configuration context.</param>
        private static void StoreParamToMapping(XmlNode mapping, MruConfigFileParser parser, Config configuration, ConfigContext parentContext)
        {
            if (mapping.Attributes == null)
            {
                return;
            }

            // In this direction the name attribute is the configuration param name and the element
            // text is the file key, mirroring BuildParamFromMapping.
            var paramName = mapping.Attributes["name"].Value;
            var key = mapping.InnerXml;
            var regex = (mapping.Attributes["regex"] != null) ? mapping.Attributes["regex"].Value : string.Empty;
            var type = mapping.Attributes["type"].Value;
            var fallbackValue = (mapping.Attributes["default"] != null) ? mapping.Attributes["default"].Value : string.Empty;
            bool includeKeyInValue = mapping.Attributes["includeKey"] != null && string.Equals(
                mapping.Attributes["includeKey"].Value, 
                "true", 
                StringComparison.OrdinalIgnoreCase);

            configuration.GetParamByName(paramName, parentContext);
            // In the save path this parser holds the default file, so the template for the regex
            // splice is the default line value, or else the mapping's default attribute.
            var currentValue = parser.GetValue(key, fallbackValue);
            string paramValue = ConfigurationBuilder.BuildParameterValue(configuration, parentContext, paramName, currentValue, regex);

            // "NaN" marks the key so that the custom pass also leaves it unwritten.
            if (paramValue.Equals("NaN"))
            {
                _keysToRemove.Add(key);
            }

            if (includeKeyInValue && !paramValue.Equals("NaN") && paramValue.Length > key.Length)
            {
                // Removes the "key " prefix added on load. For example, "Gain 5" with key "Gain"
                // becomes "5".
                paramValue = paramValue?.Substring(key.Length + 1).Trim();
            }

            if (string.Equals(type, "value", StringComparison.OrdinalIgnoreCase))
            {
                if (parser.ContainsKey(key))
                {
                    // Keys listed in FieldPrecision are converted to a double with that precision
                    // before writing. All other keys are written as text.
                    if (MruConfigFileParser.FieldPrecision.ContainsKey(key))
                    {
                        int precision = MruConfigFileParser.FieldPrecision[key];
                        double valueToWrite = ENFormat.StringToDouble(paramValue, precision);
                        parser.SetValue(key, valueToWrite);
                    }
                    else
                    {
                        parser.SetValue(key, paramValue);
                    }                    
                }
                else if (!string.IsNullOrEmpty(paramValue) && !paramValue.Equals("NaN") && string.IsNullOrEmpty(currentValue))
                {
                    // A key absent from the default file is appended only when it has a real value
                    // and no current value. It is given the comment text shown here.
                    parser.AddLine(key, MruConfigFileParser.ConstructLine(key, paramValue, "Rate of Turn filter time [s]"));
                }
            }
            else if (string.Equals(type, "comment", StringComparison.OrdinalIgnoreCase))
            {
                // Comment-type params overwrite the key's comment, not its value.
                parser.SetComment(key, paramValue);
            }
        }

        /// <summary>
        /// Builds a value for a given parameter from a filter set with old value and regex rules.
        /// </summary>
        /// <param name="config">The configuration to fill.</param>
        /// <param name="parentContext">The configuration context.</param>
        /// <param name="name">The parameters name.</param>
        /// <param name="oldValue">The current value.</param>
        /// <param name="regularExpression">The regular expression used to modify the value.</param>
        /// <returns>The parameter value.</returns>
        private static string BuildParameterValue(Config config, ConfigContext parentContext, string name, string oldValue, string regularExpression)
        {
            // The param must exist in parentContext, because its edited value is what gets
            // written.
            var param = config.GetParamByName(name, parentContext);
            if (string.IsNullOrEmpty(regularExpression))
            {
                return param.Value;
            }

            var match = Regex.Match(oldValue, regularExpression);
            if (!match.Success)
            {
                // If the template does not match, the old value is kept for this key.
                return oldValue;
            }

            if (match.Groups.Count <= 1)
            {
                // Without groups, the matched part of the old value is returned rather than the
                // edited param value.
                return match.Value;
            }

            if (match.Groups[name] == null)
            {
                return match.Value;
            }

            // Splices the edited value into the old line in place of the named group and keeps
            // everything around it. For example, old "5.0,1.2" with the group over "1.2" and new
            // value "0.8" gives "5.0,0.8".
            var builder = new StringBuilder(oldValue);
            builder.Remove(match.Groups[name].Index, match.Groups[name].Length);
            builder.Insert(match.Groups[name].Index, param.Value);
            return builder.ToString();
        }

        /// <summary>
        /// Retrieves the file version from the current configuration
        /// </summary>
        /// <param name="configuration">MRC configuration</param>
        /// <returns>MRU.cfg file version from the current configuration</returns>
        private static int RetrieveFileVersion(Config configuration)
        {
            // -1 means unknown: the Vessel/Description context or its Version param is missing.
            // Callers compare against 2, so an unknown version counts as an old file.
            int result = -1;

            var description = ConfigurationBuilder.FindDescriptionContext(configuration);
            if (description == null)
            {
                return result;
            }

            var version = configuration.GetParamByName("Version", description);
            if (version != null)
            {
                result = version.ValueInteger;
            }

            return result;
        }

        /// <summary>
        /// Retrieves the configuration segment containing information about the MRU description (version, overwrite, etc.)
        /// </summary>
        /// <param name="configuration">MRC configuration</param>
        /// <returns>Configuration segment</returns>
        private static ConfigContext FindDescriptionContext(Config configuration)
        {
            // The path is Vessel/Description from the root, and null is returned if either level
            // is missing.
            var vessel = configuration.GetContextByName("Vessel", configuration.RootContext);
            if (vessel == null)
            {
                return null;
            }

            return configuration.GetContextByName("Description", vessel);
        }

        #endregion
    }

    /// <summary>
    /// A class for storing information about a configuration builder result.
    /// </summary>
    public class ConfigurationBuilderResult
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationBuilderResult"/> class.
        /// </summary>
        /// <param name="success">Whether the result is a success.</param>
        public ConfigurationBuilderResult(bool success)
            : this(success, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationBuilderResult"/> class.
        /// </summary>
        /// <param name="success">Whether the result is a success.</param>
        /// <param name="additionalInformation">Some additional information about the result.</param>
        public ConfigurationBuilderResult(bool success, string additionalInformation)
        {
            // The one-argument constructor passes an empty string, so AdditionalInformation starts
            // non-null.
            this.Success = success;
            this.AdditionalInformation = additionalInformation;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether the result is success.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Gets or sets some additional information about the result.
        /// </summary>
        public string AdditionalInformation { get; set; }

        #endregion
    }
}
