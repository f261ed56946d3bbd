using System;
using System.IO;
using WelleVia.Editors.Scenario;
using WelleVia.Remote.ScenarioGenerator;
using Xunit;

namespace GsgStudio.Tests.DeviceTools
{
    [Collection(DeviceToolsCollection.Name)]
    public class ScenarioGeneratorTests
    {
        private readonly UnitStub unit;

        public ScenarioGeneratorTests(UnitStub unit)
        {
            this.unit = unit;
        }

        [Fact]
        public void ScenarioGeneratorMakesAScenarioFromAnNmeaFile()
        {
            string input = Path.Combine(unit.Root, "drive.nmea");
            File.WriteAllLines(input, new[]
            {
                "$GPRMC,120000.00,A,5545.0000,N,03737.0000,E,10.00,90.00,100124,,,A*00",
                "$GPGGA,120000.00,5545.0000,N,03737.0000,E,1,08,0.9,150.0,M,14.0,M,,*00",
                "$GPGSV,1,1,02,05,45,120,44,12,30,200,38*00",
                "$GPRMC,120001.00,A,5545.0000,N,03737.0100,E,10.00,90.00,100124,,,A*00",
                "$GPGGA,120001.00,5545.0000,N,03737.0100,E,1,08,0.9,150.0,M,14.0,M,,*00",
                "$GPGSV,1,1,02,05,45,120,44,12,30,200,20*00",
            });
            var task = new ScenarioGeneratorTask { PowerOffset = -175, SnrChangeThreshold = 1 };
            task.SetDevice(unit.Resource);
            task.SetInputFile(input);
            task.SetOutputFileName("generated");
            task.SetScenarioTemplate(string.Empty);

            task.Start();
            task.Wait();

            Assert.Null(task.GetException());
            var scenario = new ScenParamsManager();
            scenario.Load(task.GetScenarioFile());
            Assert.Equal(55.75, scenario.StartPos.Latitude, 6);
            Assert.Equal(new DateTime(2024, 1, 10, 12, 0, 0), scenario.StartTime.Value);
            Assert.Equal("generated.nmea", scenario.TrajUser.FileName);
            Assert.Equal(4, File.ReadAllLines(task.GetTrajectoryFile()).Length);
            Assert.Contains("1 prn G12 abspower -155", File.ReadAllLines(task.GetEventFile()));
        }
    }
}
