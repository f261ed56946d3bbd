using System.IO;
using TalriTiaAppUtilities.ObnevelLog;
using Xunit;

namespace GsgStudio.Tests.TalriTiaAppUtilities
{
    public class LogTests
    {
        [Fact]
        public void LogWritesThroughTimestampIntoFileAndRollsOver()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string path = Path.Combine(dir, "sub", "app.log");
            Logger log = Log.Create("AppLog");
            log.AddPreprocessor(new PrependTimestamp());
            var file = new LogFile(path, 100);
            log.AddTarget(file);

            Log.Message("first line");
            Log.Error("broken");
            string text = file.GetContents();
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} first line", text);
            Assert.Contains("ERROR: ", text);

            // Past 100 bytes the file is moved aside and a new one begun.
            for (int i = 0; i < 5; i++)
                Log.Print("some more text to pass the limit");
            Assert.True(File.Exists(path + ".old"));
            Assert.True(new FileInfo(path).Length < 200);
            log.RemoveTarget(file);
            Directory.Delete(dir, true);
        }
    }
}
