using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GsgStudio.Tests.WelleViaRemote;
using WelleVia.Remote;
using WelleVia.Utils.Security;
using WelleVia.Utils.Settings;

namespace GsgStudio.Tests.GsgUiRemote
{
    /// <summary>
    /// Runs the device tools' windows against the program's emulator: the emulator on, a fresh
    /// connection manager, the message loop pumped while the windows work, and message boxes
    /// closed (and counted) as they come up.
    /// </summary>
    internal sealed class WindowTestUtils : IDisposable
    {
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };

        public int ClosedMessageBoxes { get; private set; }

        /// <summary>
        /// The texts of the message boxes closed (Mono's message box keeps it in a field).
        /// </summary>
        public readonly List<string> MessageBoxTexts = new List<string>();

        public WindowTestUtils(string fsRoot = "")
        {
            // As the program starts: no registration required, so the windows are not expired.
            SecurityManager.SetRegistrationRequired(false);
            EmulatorSetup.Use(true, fsRoot);
            RemoteClassFactory.UnInitialize();
            AppSettings.Remote.Connections.Value = string.Empty;
            RemoteClassFactory.Initialize();

            closer.Tick += (o, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    ClosedMessageBoxes++;
                    MessageBoxTexts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            closer.Start();
        }

        /// <summary>
        /// Pumps messages until the condition holds; false after the timeout.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int seconds = 20)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(seconds))
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public void Dispose()
        {
            closer.Dispose();
            RemoteClassFactory.UnInitialize();
            EmulatorSetup.Use(false);
        }
    }
}
