using System.IO;
using WelleVia.Utils.Settings;
using Xunit;

namespace GsgStudio.Tests.WelleVia
{
    public class AppSettingsTests
    {
        [Fact]
        public void SettingsSavedByAppSettingsLoadBack()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".properties");
            File.WriteAllText(path, "SomeoneElsesKey=kept\n");
            AppSettings.Load(path);
            AppSettings.Trajectory.MapZoom.Value = 17;
            AppSettings.Remote.FileMgrPcPath.Value = "/tmp/files";
            AppSettings.Trajectory.ConvSpeed.Value = 12.5;
            Assert.True(AppSettings.Save(path));

            AppSettings.Trajectory.MapZoom.Value = 1;
            AppSettings.Remote.FileMgrPcPath.Value = string.Empty;
            AppSettings.Trajectory.ConvSpeed.Value = 0;
            AppSettings.Load(path);
            string text = File.ReadAllText(path);
            File.Delete(path);

            Assert.Equal(17, AppSettings.Trajectory.MapZoom.Value);
            Assert.Equal("/tmp/files", AppSettings.Remote.FileMgrPcPath.Value);
            Assert.Equal(12.5, AppSettings.Trajectory.ConvSpeed.Value);
            Assert.Contains("SomeoneElsesKey=kept", text);
            Assert.Contains("TrajectoryMapZoom=17", text);
        }
    }
}
