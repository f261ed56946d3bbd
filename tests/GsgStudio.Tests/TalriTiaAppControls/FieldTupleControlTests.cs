using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using Xunit;

namespace GsgStudio.Tests.TalriTiaAppControls
{
    public class FieldTupleControlTests
    {
        [Fact]
        public void RowOfAControlHidesAndShowsWithItsLabel()
        {
            using (var form = new Form())
            {
                var fields = new FieldTupleControl { Dock = DockStyle.Fill };
                form.Controls.Add(fields);
                var name = fields.AddTextBox("Name");
                var port = fields.AddTextBox("Port");
                form.Show();
                var table = (TableLayoutPanel)name.Parent;
                var nameLabel = table.GetControlFromPosition(0, table.GetRow(name));

                fields.SetControlRowVisible(name, false);
                Assert.False(name.Visible);
                Assert.False(nameLabel.Visible);
                Assert.True(port.Visible);

                fields.SetControlRowVisible(name, true);
                Assert.True(name.Visible);
                Assert.Equal("Name", nameLabel.Text);
                Assert.True(nameLabel.Visible);
            }
        }
    }
}
