using System.IO;
using System.Linq;
using System.Text;
using WelleVia.Remote.FileManagement;
using Xunit;

namespace GsgStudio.Tests.DeviceTools
{
    [Collection(DeviceToolsCollection.Name)]
    public class FileManagerTests
    {
        private readonly UnitStub unit;

        public FileManagerTests(UnitStub unit)
        {
            this.unit = unit;
        }

        [Fact]
        public void FileManagerListsUploadsAndDeletesAFile()
        {
            var manager = new FileManagerDev();
            Assert.StartsWith("OBNEVEL,GSG-STUB", manager.Connect(unit.Resource, 3000));
            Assert.Contains(manager.ListItems("./"), item => item.IsDirectory && item.FullPath == "./events/");

            // The window lists a folder (which makes it the unit's current one) before a copy into it.
            manager.SetCurrentDirectory("./events/");
            Assert.DoesNotContain(manager.ListItems(manager.GetCurrentDirectory()), item => !item.IsDirectory);
            byte[] content = Encoding.ASCII.GetBytes("EVENT 1\n");
            manager.WriteBytes("./events/brake.even", content);
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(unit.Root, "events", "brake.even")));
            Assert.Equal("8", manager.ListItems("./events/").Single(item => item.Name == "brake.even").Size);

            manager.Delete("./events/brake.even");
            Assert.DoesNotContain(manager.ListItems("./events/"), item => !item.IsDirectory);
            manager.Disconnect();
        }
    }
}
