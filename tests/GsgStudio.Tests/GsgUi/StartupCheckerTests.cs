using System.IO;
using System.Linq;
using System.Windows.Forms;
using global::GsgUi.Common;
using WelleVia.Utils.Security;
using WelleVia.Utils.Settings;
using Xunit;

namespace GsgStudio.Tests.GsgUi
{
    [Collection(GsgUiStateCollection.Name)]
    public class StartupCheckerTests
    {
        [Fact]
        public void WithoutRequiredRegistrationTheCheckPassesWithoutTheBox()
        {
            SecurityManager.SetRegistrationRequired(false);
            SecurityManager.Initialize();

            Assert.Equal(StartupChecker.CheckResult.Ok, StartupChecker.CheckRegistration());
        }

        /// <summary>
        /// Unregistered with registration required: the registration box is shown and its answer
        /// decides ("continue work" goes on expired; any other close exits).
        /// </summary>
        [Theory]
        [InlineData(DialogResult.Cancel, StartupChecker.CheckResult.Ok)]
        [InlineData(DialogResult.Abort, StartupChecker.CheckResult.Exit)]
        public void UnregisteredTheRegistrationBoxDecides(DialogResult answer, StartupChecker.CheckResult expected)
        {
            AppSettings.Load(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            AppSettings.General.HideRegisterBox.Value = 0;
            SecurityManager.SetRegistrationRequired(true);
            SecurityManager.Initialize();
            bool boxShown = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (o, e) =>
            {
                var box = Application.OpenForms.OfType<FormRegisterBox>().FirstOrDefault();
                if (box == null)
                    return;
                timer.Stop();
                boxShown = true;
                box.DialogResult = answer;
            };
            try
            {
                timer.Start();
                Assert.Equal(expected, StartupChecker.CheckRegistration());
                Assert.True(boxShown);
                Assert.True(SecurityManager.IsExpired());
            }
            finally
            {
                timer.Dispose();
                SecurityManager.SetRegistrationRequired(false);
            }
        }
    }
}
