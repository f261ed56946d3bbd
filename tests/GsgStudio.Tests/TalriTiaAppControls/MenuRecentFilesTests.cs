using System.Windows.Forms;
using TalriTiaAppControls.MenuEx;
using Xunit;

namespace GsgStudio.Tests.TalriTiaAppControls
{
    public class MenuRecentFilesTests
    {
        [Fact]
        public void RecentFilesKeepOrderAndLimitThroughSerialization()
        {
            var recent = new MenuRecentFiles(new ToolStripMenuItem(), 3);
            recent.AddRecent(@"C:\a.scen");
            recent.AddRecent(@"C:\b.scen");
            recent.AddRecent(@"C:\c.scen");
            recent.AddRecent(@"C:\A.SCEN");
            recent.AddRecent(@"C:\d.scen");
            string saved = recent.Serialize();
            Assert.Equal(@"C:\d.scen|C:\A.SCEN|C:\c.scen", saved);

            var menu = new ToolStripMenuItem();
            var restored = new MenuRecentFiles(menu, 2);
            string clicked = null;
            restored.RecentFileClicked += path => clicked = path;
            restored.UnSerialize(saved);

            Assert.Equal(@"C:\d.scen", restored.GetLastUsedFile());
            Assert.Equal(@"C:\d.scen|C:\A.SCEN", restored.Serialize());
            menu.DropDownItems[1].PerformClick();
            Assert.Equal(@"C:\A.SCEN", clicked);
        }
    }
}
