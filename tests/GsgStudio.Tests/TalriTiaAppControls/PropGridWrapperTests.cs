using System.Windows.Forms;
using TalriTiaAppControls.PropGridEx;
using TalriTiaAppControls.PropGridEx.Items;
using Xunit;

namespace GsgStudio.Tests.TalriTiaAppControls
{
    public class PropGridWrapperTests
    {
        [Fact]
        public void GridShowsItemValueAndWritesEditBack()
        {
            using (var form = new Form())
            {
                var grid = new PropertyGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                var wrapper = new PropGridWrapper(grid);
                var timeOut = new PropGridItemSInt64("General", "Time-out", "Connection time-out", 0, 3600000);
                timeOut.Value = 5000L;
                wrapper.AddItem(new PropGridItemString("General", "Name", "Unit name"));
                wrapper.AddItem(timeOut);

                wrapper.SelectProperty(timeOut);
                var row = grid.SelectedGridItem;
                Assert.Equal("Time-out", row.Label);
                Assert.Equal(5000L, row.Value);

                // An edit goes through the row's converter and descriptor, as the grid does it.
                var descriptor = row.PropertyDescriptor;
                descriptor.SetValue(grid.SelectedObject, descriptor.Converter.ConvertFromString("7000"));
                Assert.Equal(7000L, timeOut.Value);
                // Out of range: the item keeps its value.
                descriptor.SetValue(grid.SelectedObject, descriptor.Converter.ConvertFromString("-1"));
                Assert.Equal(7000L, timeOut.Value);
            }
        }
    }
}
