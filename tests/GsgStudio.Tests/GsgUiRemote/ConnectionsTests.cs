using System.Windows.Forms;
using GsgStudio.Tests.WelleViaRemote;
using GsgUi.Remote.Connections;
using WelleVia.Remote;
using WelleVia.Remote.Connection;
using WelleVia.Utils.Settings;
using Xunit;

namespace GsgStudio.Tests.GsgUiRemote
{
    [Collection(RemoteTestCollection.Name)]
    public class ConnectionsTests
    {
        [Fact]
        public void AddedConnectionBecomesActiveAndIsSavedInTheSettings()
        {
            using (var utils = new WindowTestUtils())
            using (var form = new FormConnections(false, AddressType.Undefined))
            {
                form.Show();
                WindowTestUtils.Find<TextBox>(form, "textBoxName").Text = "bench";
                WindowTestUtils.Find<TextBox>(form, "textBoxAddress").Text = "127.0.0.1";
                WindowTestUtils.Find<Button>(form, "buttonAdd").PerformClick();
                WindowTestUtils.Find<Button>(form, "buttonOk").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("TCPIP0::127.0.0.1::INSTR", RemoteClassFactory.GetConnectionManager().GetActiveConnection().GetAddress());
                var saved = new ConnectionInfo();
                Assert.True(saved.UnSerialize(AppSettings.Remote.Connections.Value));
                Assert.Equal("bench", saved.GetName());
                Assert.Equal("TCPIP0::127.0.0.1::INSTR", saved.GetAddress());
                Assert.True(saved.IsActive());
                Assert.True(saved.IsSelected());
            }
        }
    }
}
