/*
 * Exercises two wrapped libraries. The MRU decoder is fed a proprietary NMEA-style sentence and
 * then a binary telegram, each described by a dialog descriptor. A zone object is written to a
 * byte buffer and read back into a second instance. The Decode helper hides the ref length and ref
 * output arguments from the calls.
 */
using System.Linq;
using System.Text;
using Taltezo.Sensors.MRUV;
using Taltezo.SwlibWrapper.Zones;
using Xunit;

namespace Taltezo.Tests
{
    public class SwlibTests
    {
        /// <summary>
        /// Uses the full buffer length and creates a new output record for each call made through
        /// this helper, so channels from one decode do not carry into the next assertion.
        /// </summary>
        private static MRUVDecoder.MruDecodingError Decode(MRUVOutputProtocol protocol, byte[] buffer, MRUVDecoder.MRUVDialogDesc desc, out MRUVDecoder.MRUVOutData outData)
        {
            var len = buffer.Length;
            outData = new MRUVDecoder.MRUVOutData();
            return MRUVDecoder.Decode(protocol, buffer, ref len, desc, ref outData);
        }

        [Fact]
        public void DecoderReadsNmeapSentenceAndBinaryTelegram()
        {
            // The descriptor pairs a sentence identifier with a token. Channels are added in the
            // order their values follow the token, so 1.5 maps to source 63 and -2 to source 64.
            var desc = new MRUVDecoder.MRUVDialogDesc("PSXN") { Token = 23 };
            desc.AddChannel(63, MRUVDataType.Ffloat);
            desc.AddChannel(64, MRUVDataType.Fi16);
            var buffer = Encoding.ASCII.GetBytes("$PSXN,23,1.5,-2*0D\r\n");
            Assert.Equal(MRUVDecoder.MruDecodingError.NoError, Decode(MRUVOutputProtocol.NMEAP, buffer, desc, out var outData));
            Assert.Equal(new ushort[] { 63, 64 }, outData.Channels.Select(c => c.Source));
            Assert.Equal(new[] { 1.5, -2 }, outData.Channels.Select(c => c.Value));
            // Twelve bytes cut the sentence just after "1.5", which leaves the second channel
            // without a field. The decoder is therefore expected to report MissingDataItem rather
            // than a partial success.
            var len = 12;
            Assert.Equal(MRUVDecoder.MruDecodingError.MissingDataItem, MRUVDecoder.Decode(MRUVOutputProtocol.NMEAP, buffer, ref len, desc, ref outData));
            desc = new MRUVDecoder.MRUVDialogDesc(5);
            desc.AddChannel(65, MRUVDataType.Fi8);
            desc.AddChannel(66, MRUVDataType.Fi16);
            // The leading 5 matches the descriptor's token. 0xFF read as a signed byte gives -1,
            // and the bytes 2 then 1 read as a little-endian 16-bit value give 2 + 1*256 = 258.
            Assert.Equal(MRUVDecoder.MruDecodingError.NoError, Decode(MRUVOutputProtocol.MRUBIN, new byte[] { 5, 0xFF, 2, 1, 7 }, desc, out outData));
            Assert.Equal(new[] { -1.0, 258 }, outData.Channels.Select(c => c.Value));
        }

        [Fact]
        public void ZoneWrapperWritesAndReadsBack()
        {
            // The zone is serialized into a 512-byte buffer and the second wrapper is initialized
            // from those bytes, so each getter on copy checks the round trip through the buffer.
            using (var zone = new ZoneWrapper())
            using (var copy = new ZoneWrapper())
            {
                zone.Initialize();
                zone.SetMmsi(257123456);
                zone.SetName("No go");
                zone.SetShape(ZoneWrapper.ZoneShapeCircleValue);
                zone.SetOrigo(60.39, 5.32, 0);
                zone.SetCircleRadius(250f);
                var buffer = new byte[512];
                Assert.Equal(0, zone.Write(buffer, true, out _));
                Assert.Equal(0, copy.Initialize(buffer));
                Assert.Equal(257123456, copy.GetMmsi());
                Assert.Equal("No go", copy.GetName());
                Assert.Equal(ZoneWrapper.ZoneShapeCircleValue, copy.GetShape());
                copy.GetOrigo(out var lat, out _, out _);
                Assert.Equal(60.39, lat);
                Assert.Equal(250f, copy.GetCircleRadius());
                // After a single write the revision reads 1, and the two CRCs match. Renaming the
                // copy must then change its CRC, so the CRC follows field edits and not only the
                // written bytes.
                Assert.Equal(1, copy.GetRevision());
                Assert.Equal(zone.GetCrc(), copy.GetCrc());
                copy.SetName("Stand-by");
                Assert.NotEqual(zone.GetCrc(), copy.GetCrc());
            }
        }
    }
}
