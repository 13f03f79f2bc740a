/*
 * Tests several CommonNG parts with xUnit: port-setup and port-key parsing, user datums read from
 * GENDATUM NMEA sentences and saved to a temp folder, MMSI text, tool command-line arguments and
 * vessel-shape centring. The constructor points the static interface-name resolvers at
 * EngineNetworkInterfaceMapper for Windows, which xUnit runs before each test. The datum test
 * clears the static datum lists in finally, so later tests start with none. Small helpers build
 * radians and NMEA sentences, and two nested classes feed VesselShape a config and a shape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Taltezo.CommonNG.GeoLib;
using Taltezo.CommonNG.GeoLib.Enums;
using Taltezo.CommonNG.NMEA0183;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.CommonNG.ToolSupport;
using Taltezo.CommonNG.VesselModels;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Interfaces;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Rpc.ICD;
using Taltezo.SwlibWrapper.Geometry;
using Taltezo.SwlibWrapper.Shapes;
using Taltezo.UI.Core.AppInfo;
using Xunit;

namespace Taltezo.Tests
{
    public class CommonNGTests
    {
        /// <summary>
        /// Every expected name below is resolved through this static mapper, so it must be set
        /// before any parsing runs.
        /// </summary>
        public CommonNGTests()
        {
            EngineNetworkInterfaceMapper.OS = CaldeviaOperatingSystem.Windows;
            InterfaceResolver.LogicalNameResolver = EngineNetworkInterfaceMapper.GetLogicalName;
            InterfaceResolver.PhysicalNameResolver = EngineNetworkInterfaceMapper.GetPhysicalName;
        }

        [Fact]
        public void PortSetupFactoryReadsSerialUdpAndJunk()
        {
            var factory = new PortSetupFactory();

            var serial = (SerialPortSetup)factory.Create("async com3 9600 n 8 1 rs-422");
            // The expected port name is computed through the mapper rather than written out, so
            // the test follows the mapper's naming.
            Assert.Equal(EngineNetworkInterfaceMapper.GetLogicalName("com3"), serial.SerialPortKey.PortName);
            Assert.Equal(SerialPortSetup.EBaudRate.Baud9600, serial.BaudRate);
            Assert.Equal(ElectricalInterface.RS422, serial.ElectricalInterface);

            var udp = (UdpPortSetup)factory.Create("udp mc eth0 239.255.0.3 31000 31001");
            // The key takes the two ports in the opposite order from the config line, 31001 before
            // 31000.
            Assert.Equal(new UdpPortKey(EngineNetworkInterfaceMapper.GetLogicalName("eth0"), "31001", "31000"), udp.UdpPortKey);
            Assert.Equal(UdpPortSetup.EUdpType.Multicast, udp.UdpType);
            Assert.Equal("239.255.0.3", udp.RemoteIp);

            // Without the leading "async" the line is not recognised; it comes back as
            // UndefinedPortSetup and keeps its text unchanged.
            var junk = factory.Create("com3 9600 n 8 1 rs485");
            Assert.IsType<UndefinedPortSetup>(junk);
            Assert.Equal("com3 9600 n 8 1 rs485", junk.ToConfigString());

            var setup = SerialPortSetup.Create("MRU", SerialPortSetup.EBaudRate.Baud115200, SerialPortSetup.EParity.Even, 7, 2, ElectricalInterface.RS232);
            var line = setup.ToConfigString();
            // ToConfigString writes the physical name, so Parse must map it back to the same
            // logical key for the round trip to match.
            Assert.Equal(EngineNetworkInterfaceMapper.GetPhysicalName("MRU") + " 115200 e 7 2 rs-232", line);
            var back = SerialPortSetup.Parse(line);
            Assert.Equal(setup.SerialPortKey, back.SerialPortKey);
            Assert.Equal(line, back.ToConfigString());
        }

        [Fact]
        public void PortKeyParserGivesSerialAndUdpKeys()
        {
            var parser = PortKeyParser.Instance;
            // Upper-case "COM3" is expected to give the lower-case key "com3".
            Assert.Equal(new SerialPortKey("com3"), parser.Parse("COM3 9600 n 8 1", PortKeyFormat.Simple));
            Assert.Equal(new UdpPortKey("eth0", "31001", "any"), parser.Parse("udp bctx eth0 any any 31001 5", PortKeyFormat.Simple));
            Assert.Equal(new UdpPortKey("lan1", "any", "31000"), parser.Parse("udp lan1:31000/0", PortKeyFormat.Info));
            // A multicast line in Simple format is expected to give no key at all.
            Assert.Null(parser.Parse("udp mc lan2 239.255.0.3 80 31000", PortKeyFormat.Simple));
        }

        [Fact]
        public void UserDatumComesFromGenDatumSentencesAndSurvivesTheTempFile()
        {
            var list = new List<NmeaSentence> { Nmea("$PKSX,1,GENDATUM,LIST,1,1,1,MyDatum") };
            var get = new List<NmeaSentence> { Nmea("$PKSX,1,GENDATUM,GET,1,-87.0,-98.0,-121.0,0,0,0,0,6378388.0,6356911.946,297.0") };
            // A unique folder per run keeps runs from reading each other's temp files.
            var folder = Path.Combine(Path.GetTempPath(), "CommonNGTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // A LIST sentence without its name field gives Invalid.
                Assert.Equal(DatumShiftFactory.GenDatumShiftId.Invalid, DatumShiftFactory.ParseGenDatumId("$PKSX,1,GENDATUM,LIST,1,1,1"));
                Assert.True(DatumShiftFactory.PopulateFromNmea(list, get));
                Assert.Equal("MyDatum", Datum.ToString(DatumType.USERDEF_1, true));
                // The decorated form with "*" and "(edited)" still parses to USERDEF_1.
                Assert.Equal(DatumType.USERDEF_1, Datum.Parse("* MyDatum (edited)"));

                var wgs = new Geog(Rad(53, 48, 33.82), Rad(2, 7, 46.38), 73.0);
                var local = DatumShiftFactory.GetDatumShift(DatumType.WGS84, DatumType.USERDEF_1).Transform(wgs);
                var expected = new WGS84ToED50().Transform(wgs);
                // The GET values are expected to give the same shift as WGS84ToED50, within 2e-6
                // radians of latitude.
                Assert.InRange(Math.Abs(local.Lat - expected.Lat), 0, 2e-6);

                // An id that was never registered through NMEA is added, and SaveToTemp must still
                // return true.
                DatumShiftFactory.UserDefinedDatums.Add(2, new DatumShiftFactory.GenDatumShiftId("NotRegistered", 2));
                Assert.True(DatumShiftFactory.SaveToTemp(folder));
                // Both lists are cleared so that ReadFromTemp has to rebuild the datum from the
                // saved file alone.
                DatumShiftFactory.UserDefinedDatums.Clear();
                Geocalc.ClearUserDefinedDatums();
                Assert.True(DatumShiftFactory.ReadFromTemp(folder));
                Assert.Equal("MyDatum", DatumShiftFactory.GetDatumName(DatumType.USERDEF_1));
                // The reloaded datum must reproduce the earlier latitude to 12 decimal places.
                Assert.Equal(local.Lat, DatumShiftFactory.GetDatumShift(DatumType.WGS84, DatumType.USERDEF_1).Transform(wgs).Lat, 12);
            }
            finally
            {
                // Static datum state is cleared even on failure, so other tests do not see
                // MyDatum.
                DatumShiftFactory.ClearTemp(folder);
                Geocalc.ClearUserDefinedDatums();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void MmsiParsesItsOwnText()
        {
            Assert.Equal(366123456u, Mmsi.Parse("MMSI:366123456").Id);
            Assert.Equal("MMSI:366123456", Mmsi.Parse("MMSI:366123456").ToString());
            // A text with a prefix other than "MMSI:" gives null.
            Assert.Null(Mmsi.Parse("IMO:366123456"));
            Assert.False(Mmsi.OwnTargetId.IsValid);
        }

        [Fact]
        public void ToolArgumentsAreBuilt()
        {
            var common = new CommonToolArguments();
            Assert.Equal("-d 192.168.1.30:31001", common.PuAddress("tcp://192.168.1.30:31001"));
            Assert.Equal("-vessel \"My Ship\"", common.VesselName("My Ship"));
            // "Not defined" gives an empty argument rather than a vessel name.
            Assert.Equal("", common.VesselName("Not defined"));
            Assert.Equal("-gnssFw \"a\" \"b\"", common.GnssFirmware(new[] { "a", "b" }));
            Assert.Equal("-buildTime 13:45:10 2024-02-29", common.BuildTime(new DateTime(2024, 2, 29, 13, 45, 10)));
            Assert.Equal("-p MRU", common.Product(TaltezoProduct.MRU));

            var files = new FileAccessToolArguments();
            Assert.Equal("-necfg ftp://navigator:<navigator-password>@192.0.2.5", files.EngineAccessAsNavigator("192.0.2.5"));
            // Root access is expected to throw NotSupportedException.
            Assert.Throws<NotSupportedException>(() => files.EngineAccessAsRoot("127.0.0.1"));
        }

        [Fact]
        public void VesselShapeIsCentredFromTheWrapper()
        {
            // The polygon gets a zero handle, and its points are filled in directly.
            var top = new Polygon(IntPtr.Zero);
            foreach (var p in new[] { new PointF(3, 2), new PointF(13, 2), new PointF(13, 10) }) top.Points.Add(p);
            var shape = new VesselShape(new Config(), new Wrapper { TopView = top });

            // Config gives BasicShape, and the test expects that to count as a generic shape.
            Assert.True(shape.IsGenericShape);
            // TargetId comes from Config's Mmsi(1).
            Assert.Equal(1u, shape.TargetId.Id);
            var first = new List<Taltezo.Infrastructure.Geometry.Cart>(shape.TopPolygon)[0];
            Assert.Equal(0, first.X);
            // After centring, the first top point (3, 2) is expected at (0, -4).
            Assert.Equal(-4, first.Y);
            // The wrapper's SideView is null, which gives an empty side polygon.
            Assert.Empty(shape.SidePolygon);
        }

        private static double Rad(int deg, int min, double sec)
        {
            // The first argument is the sign, 1 for positive.
            return Sexagesimal.SexagToRad(1, deg, min, sec);
        }

        private static NmeaSentence Nmea(string text)
        {
            // Sentences are built with FixAutomatically treatment.
            return new NmeaSentence(text, NmeaSentence.NMEATreatment.FixAutomatically);
        }

        /// <summary>
        /// Test implementation of IVesselConfig with a fixed MMSI of 1 and the basic shape format.
        /// </summary>
        private class Config : IVesselConfig
        {
            public ITargetId TargetId { get; } = new Mmsi(1);

            public ShapeFormat ShapeFormat => ShapeFormat.BasicShape;
        }

        /// <summary>
        /// Test implementation of IVesselShapeWrapper with fixed dimensions and checksum, a
        /// settable top view, no side view and no cutouts.
        /// </summary>
        private class Wrapper : IVesselShapeWrapper
        {
            public ushort CheckSum => 7;
            public double Length => 10;
            public double Height => 5;
            public double Breadth => 8;
            public Polygon TopView { get; set; }
            public Polygon SideView => null;
            public IEnumerable<Polygon> TopViewCutout => new Polygon[0];
            public IEnumerable<Polygon> SideViewCutout => new Polygon[0];
        }
    }
}
