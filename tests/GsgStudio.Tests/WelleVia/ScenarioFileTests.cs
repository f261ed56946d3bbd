using System.IO;
using TalriTiaAppUtilities.ObnevelLog;
using WelleVia.Editors.Scenario;
using Xunit;

namespace GsgStudio.Tests.WelleVia
{
    public class ScenarioFileTests
    {
        [Fact]
        public void ScenarioSavedByManagerReadsBackEqual()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".scen");
            var written = new ScenParamsManager();
            written.Temperature.Value = 31;
            written.SignalsGlonass.Value = 6;
            written.GlonassL2.Value = 1;
            written.StartPos.Latitude = 48.5;
            written.StartPos.Longitude = -3.25;
            Assert.True(written.Save(path));

            var read = new ScenParamsManager();
            read.Load(path);
            File.Delete(path);

            Assert.Equal(written.Serialize(), read.Serialize());
            Assert.Equal(31, read.Temperature.Value);
            Assert.Equal(48.5, read.StartPos.Latitude);
            Assert.Equal(1, read.GlonassL2.Value);
        }

        [Fact]
        public void BadScenarioLineIsLoggedAndKeepsTheDefault()
        {
            var file = new LogFile(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), 100000);
            Log.Create("ScenarioTest").AddTarget(file);

            var manager = new ScenParamsManager();
            manager.LoadScenarioFileContents("StartTime 01/01/2020 00:00:00 0\nDuration 0 0 10 0\nTemperature hot");

            Assert.Equal(20, manager.Temperature.Value);
            Assert.Contains("Temperature - Temperature hot", file.GetContents());
        }

        [Fact]
        public void OlderNavigationDataTagAndATabAfterTheNameAreRead()
        {
            var manager = new ScenParamsManager();
            manager.LoadScenarioFileContents("StartTime 01/01/2020 00:00:00 0\nDuration 0 0 10 0\nNavigationData Download\nTemperature\t31");

            Assert.True(manager.Navdata.IsDownload());
            Assert.Equal(31, manager.Temperature.Value);
        }
    }
}
