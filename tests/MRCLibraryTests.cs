/*
 * Checks the MRC library both against a live unit and on its own: the SFTP, FTP and UDP tests use
 * the address read from the unit.address app setting, while the port-line, sys-file, status, PSXN
 * and editor tests work on strings, in-memory readers and a dictionary-backed connection. The port
 * setup tests parse a configuration line, check its fields, and require ToConfigString to give
 * back a line that parses to an equal object. Log output is watched by subscribing to
 * MrcPubSub.LogData for the length of a using block.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Taltezo.Apps.MRC.MRCLibrary.Connection;
using Taltezo.Apps.MRC.MRCLibrary.Controls;
using Taltezo.Apps.MRC.MRCLibrary.Model;
using Taltezo.Apps.MRC.MRCLibrary.Network;
using Taltezo.Apps.MRC.MRCLibrary.Parsing;
using Taltezo.Apps.MRC.MRCLibrary.Reactive;
using Taltezo.Apps.MRC.MRCLibrary.Receivers;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.Sensors.MRUV;
using Taltezo.SwlibWrapper.Status;
using Taltezo.UI.WinForms.Controls;
using SolteTor.Ui.Drawing;
using Xunit;

namespace Taltezo.Tests
{
    public class MRCLibraryTests
    {
        /// <summary>
        /// Read once when the class is first used; without a unit.address entry, Settings[...] is
        /// null and reading Value throws, so every test in the class fails.
        /// </summary>
        private static readonly string Unit = ConfigurationManager.OpenExeConfiguration(typeof(MRCLibraryTests).Assembly.Location)
            .AppSettings.Settings["unit.address"].Value;

        [Fact]
        public void SftpPutGetDeleteOnTheUnit()
        {
            FTPUtilities.PrepareEdtLogging();
            // For SFTP a working connection comes back as SecureFtpConnection; otherwise message
            // carries the reason and the assertion shows it.
            var ftp = FTPUtilities.ConnectToServer(Unit, "support", "baf", EnterpriseDT.Net.Ftp.FileTransferProtocol.SFTP, out var message);
            Assert.True(ftp is SecureFtpConnection, message);
            try
            {
                var bytes = Encoding.ASCII.GetBytes("MRC library SFTP test file");
                ftp.UploadByteArray(bytes, "mrclib-sftp.txt");
                // Upload, download and delete of one file check the round trip byte for byte; the
                // finally block closes the connection even when an assertion fails.
                Assert.Equal(bytes, ftp.DownloadByteArray("mrclib-sftp.txt"));
                Assert.True(ftp.DeleteFile("mrclib-sftp.txt"));
            }
            finally
            {
                ftp.Close();
            }

            // The key recorded at first use is trusted again; a changed key is refused.
            var again = FTPUtilities.ConnectToServer(Unit, "support", "baf", EnterpriseDT.Net.Ftp.FileTransferProtocol.SFTP, out message);
            Assert.True(again is SecureFtpConnection, message);
            again.Close();
            // KnownHostsPath is read after Close, and the file's text is kept so the finally block
            // can put it back.
            var knownHosts = ((SecureFtpConnection)again).KnownHostsPath;
            var recorded = File.ReadAllText(knownHosts);
            try
            {
                // The file is replaced by a single line for the unit address holding the key
                // written here; restoring the recorded text afterwards lets later runs connect
                // again.
                File.WriteAllText(knownHosts, Unit + " ssh-ed25519 " + Convert.ToBase64String(new byte[51]) + "\n");
                var forged = FTPUtilities.ConnectToServer(Unit, "support", "baf", EnterpriseDT.Net.Ftp.FileTransferProtocol.SFTP, out message);
                // A refused connection may come back null, hence ?.Close; the is check is false
                // for null as well as for another type.
                forged?.Close();
                Assert.False(forged is SecureFtpConnection);
            }
            finally
            {
                File.WriteAllText(knownHosts, recorded);
            }
        }

        [Fact]
        public void FileSystemLayoutFromUnitFolders()
        {
            // No password is built in: one not given comes from the settings, which the tests don't hold.
            Assert.Equal(string.Empty, new FtpConnectionSettings($"ftp://support@{Unit}/").Password);
            // The password can also be given inside the URL, as user:password@host.
            var ftp = FtpConnectionSettings.GetFtpConnection($"ftp://support:baf@{Unit}/");
            try
            {
                // A missing folder gives false; this call passes false as the third argument,
                // while the existing folder is set with the default.
                Assert.False(FTPUtilities.SetWorkingFolder(ftp, "/opt/taltezo/missing", false));
                Assert.True(FTPUtilities.SetWorkingFolder(ftp, "/opt/taltezo/etc"));
                // ServerDirectory may end in a slash, so it is trimmed before the compare.
                Assert.Equal("/opt/taltezo/etc", ftp.ServerDirectory.TrimEnd('/'));
            }
            finally
            {
                ftp.Close();
            }

            Assert.Equal(FTPUtilities.FileSystemLayout.ELinOS62Style, FTPUtilities.DetectPUFileSystemLayout(IPAddress.Parse(Unit), "support", "baf"));
        }

        [Fact]
        public void SerialPortLineParsesAndWritesBack()
        {
            // Fields are port, baud, frame, protocol, then the protocol's numbers; text after '#'
            // becomes the comment, and "COM5" yields port 5, just as "COM12" below yields 12.
            var port = MrcSerialPortSetup.Parse("COM5 9600 8N1 NMEAP 20 3 63F 64F 65 # attitude", out var error);
            Assert.Equal(5, port.PortNumber);
            Assert.Equal(MRUVOutputProtocol.NMEAP, port.Protocol);
            Assert.Equal("attitude", port.Comment);
            // ToConfigString pads each field to a column, writes the frame as "8n1" and puts the
            // comment after a tab and "# "; parsing that text again gives an object Equal to the
            // first.
            Assert.Equal("COM5           9600   8n1         NMEAP           20   3  63F 64F 65 \t# attitude", port.ToConfigString());
            Assert.Equal(port, MrcSerialPortSetup.Parse(port.ToConfigString(), out error));
            // Tokens between frame and protocol, here RZ0 EXP, survive the round trip in their own
            // columns.
            Assert.Equal("COM1         115200   8n1 RZ0 EXP NMEAN           10 1  HE  63 64",
                MrcSerialPortSetup.Parse("COM1 115200 8n1 RZ0 EXP NMEAN 10 1 HE 63 64", out error).ToConfigString());
            Assert.Equal(12, MrcSerialPortSetup.Parse("COM12 9600 8N1 TSS1 10", out error).PortNumber);
            // "8N" lacks the stop bits, so the line fails the pattern: null comes back with "does
            // not match" in error.
            Assert.Null(MrcSerialPortSetup.Parse("COM1 9600 8N TSS1 10", out error));
            Assert.Contains("does not match", error);
            // EM3000 with location 5 is refused, and the error names the port and the allowed
            // [0,3] range.
            Assert.Null(MrcSerialPortSetup.Parse("COM6 4800 8n1 EM3000 10 5", out error));
            Assert.Equal("COM6: Valid Location range is [0,3]", error);
        }

        [Fact]
        public void AnalogPortLineParsesAndWritesBack()
        {
            var port = MrcAnalogPortSetup.Parse("ANA1 1 12 0.5 -3.0", out var error);
            // Gain and offset are written with four decimals; the display form zero-pads the
            // second number to three digits, 12 to "012".
            Assert.Equal("ANA1            1  12     0.5000    -3.0000", port.ToConfigString());
            Assert.Equal("ANA1: 012 Gain:0.5000 Offset:-3.0000", port.ToDisplayString());
            Assert.Equal(MRUVOutputProtocol.ANALOG, port.Protocol);
            // A non-numeric gain fails the pattern and gives null.
            Assert.Null(MrcAnalogPortSetup.Parse("ANA1 1 12 gain 0", out error));
            Assert.Contains("does not match", error);
        }

        [Fact]
        public void ReplicaPortLineParsesAndWritesBack()
        {
            var port = MrcReplicaPortSetup.Parse("REPLICA1 COM2TX", out var error);
            // COM2TX parses as valid, and the display text names COM2.
            Assert.False(port.IsInvalid);
            Assert.Equal("REPLICA1       COM2TX", port.ToConfigString());
            Assert.Equal("REPLICA1 replicates output from COM2", port.ToDisplayString());
            Assert.Equal(port, MrcReplicaPortSetup.Parse("REPLICA1 COM2TX", out error));
            // Equality covers the replica name: OFF lines for REPLICA1 and REPLICA2 are not equal.
            Assert.NotEqual(MrcReplicaPortSetup.Parse("REPLICA1 OFF", out error), MrcReplicaPortSetup.Parse("REPLICA2 OFF", out error));
            // COM3RX still parses but is flagged IsInvalid, while REPLICA5 COM9TX gives null with
            // the message checked next.
            Assert.True(MrcReplicaPortSetup.Parse("REPLICA2 COM3RX", out error).IsInvalid);
            Assert.Null(MrcReplicaPortSetup.Parse("REPLICA5 COM9TX", out error));
            Assert.Equal("REPLICA5: Illegal COM Replication", error);
        }

        [Fact]
        public void SysFileGivesEventsAndStatusValues()
        {
            // The first token of the header line becomes MagicNumber; then come a "%" comment
            // line, an "Event log:" block with one event line, and status lines holding a key, a
            // colon and a value.
            var text = "T0123 MRU5 something\n% comment\nEvent log:\n"
                + "event 1: Power on Mon Jan  6 12:00:00 2020 3 A1B2 Cold start\n"
                + "System check:\n- no HW errors\nSerial number : 12345\nSW version: 5.2.1 (build 7)\nSta_Vec:\n0A0B0C\n";
            var parser = new MRUVSysFileParser();
            Assert.True(parser.Parse(Reader(text), out var message), message);
            Assert.Equal("T0123", parser.MagicNumber);
            var evt = parser.Events.Single();
            // The event line yields message "Power on", the time tag read from the date text, and
            // code A1B2; the text after the code is not compared here.
            Assert.Equal("Power on", evt.Message);
            Assert.Equal(new DateTime(2020, 1, 6, 12, 0, 0), evt.TimeTag);
            Assert.Equal("A1B2", evt.Code);
            // Status values come back without the spaces around the colon.
            Assert.Equal("12345", parser.GetStatusValue("Serial number"));
            Assert.Equal("5.2.1 (build 7)", parser.GetStatusValue("SW version"));

            parser = new MRUVSysFileParser();
            Assert.False(parser.Parse(Reader(text + "NoValueLine:\n"), out message));
            Assert.Equal("Line 11: Line is not recognized as a Status or Event element\r\n", message);
        }

        [Fact]
        public void MruStatusFromFlagsAndNames()
        {
            // SysAbnorm with SysExtvel gives "Abnormal" in red and external velocity NotOk; adding
            // SysSpeedAided makes external velocity Ok.
            var status = MruStatus.ParseFlag((uint)(MruStatusFlags.SysAbnorm | MruStatusFlags.SysExtvel));
            Assert.Equal("Abnormal", status.StatusMessage);
            Assert.Equal(StxColourTypes.Red, status.StatusColour);
            Assert.Equal(SensorStatus.NotOk, status.ExternalVelocity);
            Assert.Equal(SensorStatus.Ok, MruStatus.ParseFlag((uint)(MruStatusFlags.SysExtvel | MruStatusFlags.SysSpeedAided)).ExternalVelocity);
            // No flags gives "Unknown"; ParseString accepts lower-case "calibration" (yellow) and
            // returns null for "Nominal".
            Assert.Equal("Unknown", MruStatus.ParseFlag(0).StatusMessage);
            Assert.Equal(StxColourTypes.Yellow, MruStatus.ParseString("calibration").StatusColour);
            Assert.Null(MruStatus.ParseString("Nominal"));
        }

        [Fact]
        public void UdpReceiverRaisesDataAndReportsTimeout()
        {
            var log = new List<string>();
            var received = new List<byte[]>();
            // The handlers add under a lock because the receiver can raise them off the test
            // thread.
            using (MrcPubSub.LogData.Subscribe(d => { lock (log) log.Add(d.Message); }))
            using (var sender = new UdpClient(new IPEndPoint(IPAddress.Parse(Unit), 0)))
            {
                var port = FreeUdpPort();
                // The receiver gets the port FreeUdpPort found, plus the sender's local port as
                // the last argument.
                var receiver = new UdpReceiver("test", IPAddress.Parse(Unit), port, ((IPEndPoint)sender.Client.LocalEndPoint).Port);
                receiver.DataReceivedEvent += (s, e) => { lock (received) received.Add(e.Data); };
                Assert.True(receiver.Start());
                // The pauses give the receiver time to start, space the ten datagrams 50 ms apart,
                // and leave 900 ms of silence so that "Data timeout" is the last log message
                // before Stop.
                Thread.Sleep(700);
                for (var i = 0; i < 10; i++)
                {
                    sender.Send(new byte[] { 1, 2, (byte)i }, 3, new IPEndPoint(IPAddress.Loopback, port));
                    Thread.Sleep(50);
                }

                Thread.Sleep(900);
                receiver.Stop();
            }

            Assert.NotEmpty(received);
            // The last datagram carried 9 as its third byte.
            Assert.Equal(new byte[] { 1, 2, 9 }, received.Last());
            Assert.Contains(string.Empty, log);
            Assert.Equal("Data timeout", log.Last());
        }

        [Fact]
        public void ExternalDataFromPsxnReplies()
        {
            // The collection initializer fills the connection by request type; types left out,
            // such as SimMode, make RequestInfo return null.
            var connection = new PsxnConnection
            {
                [MruInfoRequestType.ExtVel] = "$PSXN,20,2.5,90.0*1A",
                [MruInfoRequestType.ExtPos] = "$PSXN,21,0.1,0.2,3.0,7",
                [MruInfoRequestType.PPS] = "$PSXN,22,0.5,193",
                [MruInfoRequestType.ExtVelocitySource] = "$PSXN,23,GGA,1,HDT,1,GGA,1,ZDA,0",
                [MruInfoRequestType.NavStatus] = "$PSXN,24,3"
            };
            var warnings = new List<string>();
            var data = new MruExternalData();
            using (MrcPubSub.LogData.Subscribe(d => warnings.Add(d.Message)))
            {
                // Update reports success though the SimMode request gets no reply; that failure
                // shows only as a "SimMode failed" log message.
                Assert.True(data.Update(connection, MruStatus.ParseFlag((uint)MruStatusFlags.SysNorm)));
            }

            // Velocity and course come from the ExtVel reply despite its "*1A" suffix, and the fix
            // counter from the last ExtPos field.
            Assert.Equal(2.5, data.Velocity);
            Assert.Equal(90.0, data.Course);
            Assert.NotNull(data.Position);
            Assert.Equal(7, data.GGAFixCounter);
            Assert.Equal(2, data.PPSSync);
            Assert.Equal(PPSSyncSource.Hardware, data.SyncSource);
            // HeadingInfo.Item1 is the source name taken from the ExtVelocitySource reply.
            Assert.Equal("HDT", data.HeadingInfo.Item1);
            Assert.Equal(3u, data.NavigationStatus);
            Assert.Contains("SimMode failed", warnings);
            Assert.DoesNotContain("ExtVel failed", warnings);
        }

        [Fact]
        public void SexagesimalEditorShowsAndReturnsLatitude()
        {
            using (var editor = new SexagesimalEditor())
            {
                // -59.5 degrees in radians; the editor splits it into whole degrees 59 and
                // hemisphere S, and gives the value back to nine digits.
                var latitude = -59.5 * Math.PI / 180;
                editor.Latitude = latitude;
                var degrees = (StxNumberTextBox)editor.Controls.Find("numDegrees", true).Single();
                Assert.Equal(59, degrees.Value);
                Assert.Equal("S", editor.Controls.Find("cbHemisphere", true).Single().Text);
                Assert.Equal(latitude, editor.Latitude, 9);

                var updated = false;
                editor.LatitudeUpdated += (s, e) => updated = true;
                // Changing only the degrees field raises LatitudeUpdated and keeps hemisphere and
                // minutes, so -59.5 becomes -58.5 degrees.
                degrees.Value = 58;
                Assert.True(updated);
                Assert.Equal(-58.5 * Math.PI / 180, editor.Latitude, 9);
            }
        }

        /// <summary>
        /// Binds port 0 so the system picks a free loopback port, reads it, and frees it on
        /// dispose; another socket can take it before the receiver binds.
        /// </summary>
        private static ushort FreeUdpPort()
        {
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                return (ushort)((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }
        }

        /// <summary>
        /// Wraps the ASCII bytes of the text in a reader for the parser.
        /// </summary>
        private static StreamReader Reader(string text)
        {
            return new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(text)));
        }

        /// <summary>
        /// Ready is always true, and RequestInfo returns the stored reply or null for a type with
        /// no entry.
        /// </summary>
        private class PsxnConnection : Dictionary<MruInfoRequestType, string>, IMruConnection
        {
            public bool Ready => true;

            public string RequestInfo(MruInfoRequestType requestType)
            {
                return TryGetValue(requestType, out var reply) ? reply : null;
            }
        }
    }
}
