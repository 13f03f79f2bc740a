/*
 * Holds process-wide session state: connection and sensor details, address, operation mode,
 * selected junction box, the latest config parser and the messages from parsing. The static
 * constructor subscribes to MrcPubSub streams, so the config parser, junction box and parse
 * results are pushed in rather than set by callers. A parse-start signal clears ParserMessages,
 * and each following ParseResult appends its errors and warnings. Setters of the scalar properties
 * mark IsDataInitialized true.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Taltezo.Apps.MRC.MRCLibrary.Network;
using Taltezo.Apps.MRC.MRCLibrary.Parsing;
using Taltezo.Apps.MRC.MRCLibrary.Reactive;
using Taltezo.Sensors.MRUV;

namespace Taltezo.Apps.MRC.MRCLibrary.Model
{
    public static class MrcStaticData
    {
        /// <summary>
        /// Becomes true once any wrapped property setter below has run; nothing in this class sets
        /// it back to false.
        /// </summary>
        public static bool IsDataInitialized { get; private set; }

        private static bool _isMgc;

        private static bool _isConnected;

        private static string _sensorTypeName;

        private static IMUType _type;

        private static IMUVariant _variant;

        private static IPAddress _mrcAddress;

        private static OperationMode _operationMode;

        /// <summary>
        /// Starts with the single entry JunctionBox.None, so it is not empty unless a caller
        /// replaces or clears it.
        /// </summary>
        public static List<JunctionBox> SupportedJunctionBoxes { get; set; } = new List<JunctionBox> { JunctionBox.None };

        private static MruConfigFileParser _mruConfiguration;

        /// <summary>
        /// Guards writes to _mruConfiguration and ParserMessages, which happen inside subscription
        /// callbacks.
        /// </summary>
        private static readonly object Locker = new object();

        private static IDisposable _configSubscription;

        /// <summary>
        /// This is a buffer for memorizing error- and warning messages during parsing.
        /// </summary>
        public static readonly List<string> ParserMessages = new List<string>();

        private static JunctionBox _junctionBox;

        /// <summary>
        /// Runs once, before the first access to any member of the class, so the four subscriptions
        /// only exist after the class is first touched.
        /// </summary>
        static MrcStaticData()
        {
            _configSubscription = MrcPubSub.MruConfigFile.Subscribe(NewMruConfigFileReceived);
            MrcPubSub.ParsingConfigStarts.Subscribe(ParsingConfigStartsCallback);
            MrcPubSub.ParseResult.Subscribe(ParseResultCallback);
            MrcPubSub.JunctionBox.Subscribe(OnJunctionBoxReceived);
        }

        /// <summary>
        /// Writes the same field as SelectedJunctionBox but bypasses its setter, so a pushed
        /// junction box does not set IsDataInitialized.
        /// </summary>
        private static void OnJunctionBoxReceived(JunctionBox junctionBox)
        {
            _junctionBox = junctionBox;
        }

        private static void NewMruConfigFileReceived(MruConfigFileParser mruConfig)
        {
            lock (Locker)
            {
                _mruConfiguration = mruConfig;
            }
        }

        public static bool IsMgc
        {
            get { return _isMgc; }
            set
            {
                _isMgc = value;
                IsDataInitialized = true;
            }
        }

        public static bool IsConnected
        {
            get { return _isConnected; }
            set
            {
                _isConnected = value;
                IsDataInitialized = true;
            }
        }

        public static string SensorTypeName
        {
            get { return _sensorTypeName; }
            set
            {
                _sensorTypeName = value;
                IsDataInitialized = true;
            }
        }

        public static IMUType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                IsDataInitialized = true;
            }
        }

        public static IMUVariant Variant
        {
            get
            {
                return _variant;
            }
            set
            {
                _variant = value;
                IsDataInitialized = true;
            }
        }

        public static IPAddress MRCAddress
        {
            get
            {
                return _mrcAddress;
            }
            set
            {
                _mrcAddress = value;
                IsDataInitialized = true;
            }
        }

        public static OperationMode OperationMode
        {
            get
            {
                return _operationMode;
            }
            set
            {
                _operationMode = value;
                IsDataInitialized = true;
            }
        }

        public static JunctionBox SelectedJunctionBox
        {
            get
            {
                return _junctionBox;
            }
            set
            {
                _junctionBox = value;
                IsDataInitialized = true;
            }
        }

        /// <summary>
        /// Returns the parser most recently pushed through MrcPubSub.MruConfigFile, or null if none
        /// has arrived yet.
        /// </summary>
        public static MruConfigFileParser GetDefaultConfigFile()
        {
            return _mruConfiguration;
        }

        /// <summary>
        /// Clearing at the start of each parse keeps messages from an earlier parse out of the new
        /// result.
        /// </summary>
        private static void ParsingConfigStartsCallback(ParsingConfigStarts flag)
        {
            lock (Locker)
            {
                ParserMessages.Clear();
            }
        }

        /// <summary>
        /// Errors are appended before warnings. Each list is added only when its summary has
        /// non-whitespace text, so a result with an empty ErrorMessageSummary adds no errors even
        /// if ErrorMessages has entries.
        /// </summary>
        private static void ParseResultCallback(ParseResult parseResult)
        {
            lock (Locker)
            {
                // Parsing error messages
                if (!string.IsNullOrWhiteSpace(parseResult.ErrorMessageSummary))
                {
                    ParserMessages.AddRange(parseResult.ErrorMessages);
                }

                // Parsing warning messages.
                if (!string.IsNullOrWhiteSpace(parseResult.WarningMessageSummary))
                {
                    ParserMessages.AddRange(parseResult.WarningMessages);
                }
            }
        }

        /// <summary>
        /// True while the latest parse produced any error or warning; it becomes false again at the
        /// next parse start.
        /// </summary>
        public static bool HasParserMessages => ParserMessages.Count > 0;
    }
}
