using System.Collections.Generic;
using global::GsgUi.Common;
using WelleVia.Remote.Device.Files;
using Xunit;

namespace GsgStudio.Tests.GsgUi
{
    [Collection(GsgUiStateCollection.Name)]
    public class GsgUiServicesTests
    {
        [Fact]
        public void OpenFileUsesTheLauncherWhoseMaskFitsTheName()
        {
            var opened = new List<string>();
            GsgUiServices.RegisterLauncher(new LauncherRegistration
            {
                LauncherId = LauncherRegistration.Id.ScenarioEditor,
                Launcher = new FormLauncher(path => { opened.Add("scenario " + path); return null; }),
                FileMasks = new List<string> { "*.scen" },
            });
            GsgUiServices.RegisterLauncher(new LauncherRegistration
            {
                LauncherId = LauncherRegistration.Id.TrajectoryEditor,
                Launcher = new FormLauncher(path => { opened.Add("trajectory " + path); return null; }),
                FileMasks = SupportedFileTypes.PointTrajectoriesDataMasks,
            });

            GsgUiServices.OpenFile("/data/Route.GPX");

            Assert.Equal(new[] { "trajectory /data/Route.GPX" }, opened);
        }
    }
}
