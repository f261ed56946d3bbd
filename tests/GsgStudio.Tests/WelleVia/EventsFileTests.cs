using System.IO;
using TalriTiaNmea.BaseTypes;
using WelleVia.Editors.Events;
using Xunit;

namespace GsgStudio.Tests.WelleVia
{
    public class EventsFileTests
    {
        [Fact]
        public void EventsFileRoundTripsThroughManager()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".even");
            var absPower = new GsgEventAbsPower();
            absPower.Set(-12.5, AbsPowerType.Value, true);
            absPower.Time = 20;
            absPower.SetSatelliteIdTarget(GnssType.Glonass, 5);
            var off = new GsgEventAbsPower();
            off.Time = 10;
            off.SetChannelTarget(3);

            var written = new GsgEventsManager();
            written.Events.Add(absPower);
            written.Events.Add(off);
            Assert.True(written.Save(path));

            var read = new GsgEventsManager();
            read.Load(path);
            File.Delete(path);

            Assert.Equal(written.ToText(), read.ToText());
            Assert.Equal(2, read.Events.Count);
            // The file is written in time order.
            Assert.Equal(3, read.Events[0].ChannelNumber);
            Assert.Equal(-12.5, ((GsgEventAbsPower)read.Events[1]).AbsPower.Value);
        }

        [Fact]
        public void UnknownEventLineFailsTheLoad()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".even");
            File.WriteAllText(path, "# comment\n10 SCENARIO NOSUCHEVENT 1\n");
            var manager = new GsgEventsManager();
            var ex = Assert.Throws<System.FormatException>(() => manager.Load(path));
            File.Delete(path);
            Assert.Contains("Line: 2", ex.Message);
        }
    }
}
