/*
 * Checks that MrcProtocol parses output protocol lines and reports errors, and that
 * MruVariableRepository keeps its id list ordered and its old-id mappings consistent.
 */
using System.Linq;
using Taltezo.Sensors.MRUV;
using Xunit;

namespace Taltezo.Tests
{
    public class SensorsMruvTests
    {
        [Fact]
        public void MrcProtocolParsesNmeapWithComment()
        {
            var protocol = new MrcProtocol();
            // Text after the hash comes back as the comment, without the separating space.
            Assert.True(protocol.Parse("MRUBIN 5 1 63 64 # my comment", out var comment, out _));
            Assert.Equal("my comment", comment);
            // A second Parse replaces protocol, interval, token and variables, and variables keep
            // suffixes such as F as part of their text.
            Assert.True(protocol.Parse("NMEAP 20 3 63F 64F 65", out _, out _));
            Assert.Equal(MRUVOutputProtocol.NMEAP, protocol.Protocol);
            Assert.Equal(20, protocol.Interval);
            Assert.Equal(3, protocol.Token);
            Assert.Equal(new[] { "63F", "64F", "65" }, protocol.Variables);
        }

        [Fact]
        public void MrcProtocolRejectsZeroIntervalAndBadVariable()
        {
            var protocol = new MrcProtocol();
            // An interval of zero is refused with a message naming it, and a variable with an
            // unrecognised suffix is named in its message.
            Assert.False(protocol.Parse("NMEAP 0 3 63", out _, out var message));
            Assert.Contains("0 is not a valid interval", message);
            Assert.False(protocol.Parse("NMEAP 20 3 63X", out _, out message));
            Assert.Contains("63X", message);
            // The protocol name tss1 is refused.
            Assert.False(protocol.Parse("tss1 10", out _, out _));
        }

        [Fact]
        public void VariableRepositoryKeepsItsIdsSortedAndUniqueAndMapsOnlyKnownIds()
        {
            var ids = MruVariableRepository.GetAllVariables().Select(v => v.Id).ToList();
            // Sorting and removing duplicates must give back the same list, so the ids are
            // strictly increasing.
            Assert.Equal(ids.OrderBy(id => id).Distinct(), ids);
            Assert.All(MruVariableRepository.MappingToOldIds, m => Assert.Contains(m.SourceId, ids));
            var oldIds = MruVariableRepository.MappingToOldIds.ToDictionary(m => m.SourceId, m => m.OldId);
            // Each mapping whose source id is 300 to 349 needs a partner 50 higher: if source 310
            // maps to old id k, source 360 must exist and map to k + 50.
            Assert.All(oldIds.Where(m => m.Key >= 300 && m.Key < 350), m => Assert.Equal(m.Value + 50, oldIds[(ushort)(m.Key + 50)]));
        }
    }
}
