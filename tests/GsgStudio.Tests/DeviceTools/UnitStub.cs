using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using GsgStudio.Tests.WelleViaRemote;
using WelleVia.Editors.Scenario;
using WelleVia.Remote;
using WelleVia.Remote.Device.Core;
using WelleVia.Utils.Settings;
using Xunit;

namespace GsgStudio.Tests.DeviceTools
{
    /// <summary>
    /// One stand-in unit (stubs/GsgUnitStub) for the device tools' tests, on a free loopback port,
    /// reached through the VISA stand-in. Its receiver writes to one end of a socat pseudo-terminal
    /// pair; ReceiverPort is the other end. The program's emulator is off, as with a real unit.
    /// </summary>
    public sealed class UnitStub : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly string Resource;
        public readonly string ReceiverPort;
        private readonly Process socat, unit;

        public UnitStub()
        {
            Directory.CreateDirectory(Root);
            socat = Start("socat", "-d -d pty,raw,echo=0 pty,raw,echo=0", true);
            string[] ptys = new string[2];
            for (int i = 0; i < 2; )
            {
                Match m = Regex.Match(socat.StandardError.ReadLine() ?? "PTY is -", @"PTY is (\S+)");
                if (m.Success)
                    ptys[i++] = m.Groups[1].Value;
            }
            ReceiverPort = ptys[1];
            unit = StartUnit(Root, ptys[0], out Resource);

            EmulatorSetup.Use(false);
            RemoteClassFactory.UnInitialize();
            AppSettings.Remote.Connections.Value = string.Empty;
            RemoteClassFactory.Initialize();
        }

        /// <summary>
        /// Puts a scenario (the scenario editor's defaults) into the unit's scenarios folder and
        /// selects it, with the scenario stopped.
        /// </summary>
        public void SelectScenario(string name)
        {
            Assert.True(new ScenParamsManager().Save(Path.Combine(Root, "scenarios", name)));
            StopScenario("SOUR:SCEN:LOAD " + name);
        }

        /// <summary>
        /// Stops the unit's scenario (a unit selects another only when stopped), then sends the
        /// commands given.
        /// </summary>
        public void StopScenario(params string[] commands)
        {
            var gsg = new GsgUnit(Resource);
            gsg.Connect(3000);
            gsg.EnsureScenarioStopped();
            foreach (string command in commands)
                gsg.WriteCommand(command);
            gsg.Disconnect();
        }

        /// <summary>
        /// Starts a stand-in unit on a free port, its files in root; resource reaches it.
        /// </summary>
        public static Process StartUnit(string root, string serialDevice, out string resource)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(UnitStub).Assembly.Location), "GsgUnitStub.exe");
            Process unit = Start("mono", string.Format("\"{0}\" 0 \"{1}\" {2}", exe, root, serialDevice), false);
            string line = unit.StandardOutput.ReadLine();
            resource = string.Format("TCPIP0::127.0.0.1::{0}::SOCKET", line.Substring(line.LastIndexOf(':') + 1));
            return unit;
        }

        private static Process Start(string file, string args, bool stderr)
        {
            return Process.Start(new ProcessStartInfo(file, args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = !stderr,
                RedirectStandardError = stderr
            });
        }

        public void Dispose()
        {
            RemoteClassFactory.UnInitialize();
            foreach (Process p in new[] { unit, socat })
            {
                p.Kill();
                p.WaitForExit();
            }
            Directory.Delete(Root, true);
        }
    }

    [CollectionDefinition(Name)]
    public class DeviceToolsCollection : ICollectionFixture<UnitStub>
    {
        public const string Name = "DeviceTools";
    }
}
