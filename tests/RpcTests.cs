/*
 * Covers the PICD RPC client against the unit and the static network settings helpers. Execute
 * opens a client to the port in NavEngineConnection.ApplicationControl, creates one session, runs
 * one command and disposes both; each command adds its request fields and parses the reply into
 * its own properties. MemoryConfig is a dictionary that stores every value as a string, so
 * NavEngineConnection's Load and Save can be checked without files. NavEngineConnection and
 * EngineNetworkInterfaceMapper hold static state, so a test that sets them changes what later
 * reads in the same process see.
 */
using System.Collections.Generic;
using System.Configuration;
using Taltezo.Infrastructure.Config;
using Taltezo.Rpc.AppController;
using Taltezo.Rpc.Exceptions;
using Taltezo.Rpc.ICD;
using Taltezo.Rpc.Network;
using Taltezo.SwlibWrapper.Network;
using Taltezo.UI.Core.AppInfo;
using Xunit;

namespace Taltezo.Tests
{
    public class RpcTests
    {
        private sealed class MemoryConfig : Dictionary<string, string>, IConfig
        {
            /// <summary>
            /// A missing key returns the default; a stored value that is not a valid ushort makes
            /// ushort.Parse throw.
            /// </summary>
            public ushort GetUShort(string key, ushort defaultValue) => TryGetValue(key, out var v) ? ushort.Parse(v) : defaultValue;
            public string GetString(string key, string defaultValue) => TryGetValue(key, out var v) ? v : defaultValue;
            public void SetUShort(string key, ushort value) => this[key] = value.ToString();
            public void SetString(string key, string value) => this[key] = value;
        }

        private sealed class UnknownRpcCmd : IRpcCommand
        {
            /// <summary>
            /// SELFTEST is the whole request, and the test expects the unit to answer it with a
            /// failure.
            /// </summary>
            public void AddRequestFields(IPicdMessage request) => request.AddField("SELFTEST");
            public ParseResult ParseResponse(IPicdMessage response) => ParseResult.Done;
        }

        private static readonly string Unit = ConfigurationManager.OpenExeConfiguration(typeof(RpcTests).Assembly.Location)
            .AppSettings.Settings["unit.address"].Value;

        private static void Execute(IRpcCommand command)
        {
            // Client and session are disposed after the single command, so every call opens a
            // fresh connection.
            using (var client = new PicdRpcClient($"tcp://{Unit}:{NavEngineConnection.ApplicationControl}"))
            using (var session = client.CreateRpcSession())
            {
                session.Execute(command);
            }
        }

        [Fact]
        public void RequestVersionInfoGivesTheUnitsVersion()
        {
            var command = AppControllerCommandFactory.RequestVersionInfo();
            Execute(command);
            Assert.Equal("2.0.0", command.VersionString);
        }

        [Fact]
        public void FailReplyRaisesCommandException()
        {
            // The exception raised for a rejected request must have a message starting with
            // Request failed.
            Assert.StartsWith("Request failed", Assert.Throws<PicdCommandException>(() => Execute(new UnknownRpcCmd())).Message);
        }

        [Fact]
        public void EngineNetworkInterfaceMapperMapsLogicalToPhysicalPerOs()
        {
            // OS is static and steers every later lookup; on Linux the logical name is accepted in
            // lower case, on Windows in upper case, and the reverse lookup takes lower case too.
            EngineNetworkInterfaceMapper.OS = CaldeviaOperatingSystem.Linux;
            Assert.Equal("ttyhx5", EngineNetworkInterfaceMapper.GetPhysicalName("mru"));
            EngineNetworkInterfaceMapper.OS = CaldeviaOperatingSystem.Windows;
            Assert.Equal("COM8", EngineNetworkInterfaceMapper.GetPhysicalName("MRU"));
            Assert.Equal("MRU", EngineNetworkInterfaceMapper.GetLogicalName("com8"));
            EngineNetworkInterfaceMapper.OS = CaldeviaOperatingSystem.Unknown;
            // With an unknown OS there is no mapping, and the lookup gives null rather than
            // throwing.
            Assert.Null(EngineNetworkInterfaceMapper.GetPhysicalName("MRU"));
        }

        [Fact]
        public void NavEngineConnectionLoadSaveRoundTrip()
        {
            var stored = new MemoryConfig { ["UDP Port"] = "32000", ["CommandIf"] = "41001", ["DapSourceIP"] = "10.0.0.7" };
            // Load sets the static fields from the keys present; Save writes every field, so keys
            // missing from the input come back with their defaults, such as the UDP address and
            // interface name below.
            NavEngineConnection.Load(stored);
            var saved = new MemoryConfig();
            NavEngineConnection.Save(saved);
            Assert.Equal("32000", saved["UDP Port"]);
            Assert.Equal("41001", saved["CommandIf"]);
            Assert.Equal("10.0.0.7", saved["DapSourceIP"]);
            Assert.Equal("239.255.0.3", saved["UDP Address"]);
            Assert.Equal("LAN2", saved["NetworkIfName"]);
        }

        [Fact]
        public void NavEngineConnectionReadsLegacySourceIpAndKeepsDefaultForJunk()
        {
            // A plain integer is accepted for DapSourceIP and shown in dotted form; a dotted
            // string with an octet above 255 is refused and the default is used, not the value
            // left by the previous Load.
            NavEngineConnection.Load(new MemoryConfig { ["DapSourceIP"] = "167772167" });
            Assert.Equal("10.0.0.7", NavEngineConnection.DataPoolSourceIP.ToString());
            NavEngineConnection.Load(new MemoryConfig { ["DapSourceIP"] = "10.0.0.300" });
            Assert.Equal(NavEngineConnection.DefaultDataPoolSource, NavEngineConnection.DataPoolSourceIP.ToString());
        }

        [Fact]
        public void CreateRpcSessionWithoutPeerRaisesConnectionException()
        {
            // Nothing listens on port 1, so creating a session fails with PicdConnectionException.
            using (var client = new PicdRpcClient($"tcp://{Unit}:1", 500))
            {
                Assert.Throws<PicdConnectionException>(() => client.CreateRpcSession());
            }
        }
    }
}
