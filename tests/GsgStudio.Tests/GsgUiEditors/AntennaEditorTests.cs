using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using global::GsgUi.Editors.AntennaEditor;
using GsgStudio.Tests.GsgUi;
using WelleVia.Editors.Antenna;
using Xunit;

namespace GsgStudio.Tests.GsgUiEditors
{
    [Collection(GsgUiStateCollection.Name)]
    public class AntennaEditorTests
    {
        /// <summary>
        /// The editor shown with a small 2 x 2 pattern opened from a file (quick to fill).
        /// </summary>
        private static AntennaPatternEditor OpenSmallPattern(out string path)
        {
            EditorTestSetup.Prepare();
            path = EditorTestSetup.TempPath(".ant");
            var measurement = new AntennaModel.Measurement { Frequency = 1575420000, ThetaCount = 2, PhiCount = 2 };
            measurement.Data.AddRange(new[]
            {
                new AntennaModel.Item(0, 0, 1.5), new AntennaModel.Item(90, 0, -2),
                new AntennaModel.Item(0, 90, 3), new AntennaModel.Item(90, 90, -4),
            });
            Assert.True(AntennaFileWriter.TryWriteAntennaModel(path, new AntennaModel(new List<AntennaModel.Measurement> { measurement })));
            var editor = new AntennaPatternEditor();
            editor.Show();
            Assert.True(editor.Open(path));
            return editor;
        }

        [Fact]
        public void FrequencyAddedAsACopyThroughTheAddDialogIsSaved()
        {
            string path;
            var editor = OpenSmallPattern(out path);
            EditorTestSetup.AnswerDialog<AddMeasurementControl>(dialog =>
            {
                EditorTestSetup.Find<NumericUpDown>(dialog, "numericFrequency").Value = 1227600000;
                EditorTestSetup.Find<Button>(dialog, "buttonOk").PerformClick();
            });
            EditorTestSetup.Find<Button>(editor, "btnAddFrequency").PerformClick();
            Assert.True(editor.IsModified());
            Assert.True(editor.Save());
            editor.Close();

            var read = new AntennaModel();
            Assert.True(AntennaFileReader.TryReadAntennaModel(path, read));
            File.Delete(path);
            Assert.Equal(new[] { 1575420000.0, 1227600000.0 }, read.GetFrequencies());
            Assert.Equal(new[] { 1.5, -2, 3, -4 }, read.Measurements[1].Data.Select(item => item.Value));
        }

        [Fact]
        public void ValueTypedAgainAndAcceptedIsSaved()
        {
            string path;
            var editor = OpenSmallPattern(out path);

            // Phi and theta 0 to 0: Value 5 typed, Accept clicked, then 6 typed, Accept clicked.
            var value = EditorTestSetup.Find<NumericUpDown>(editor, "numericValue").Controls.OfType<TextBox>().Single();
            var accept = EditorTestSetup.Find<Button>(editor, "btnAccept");
            foreach (var typed in new[] { "5", "6" })
            {
                value.Focus();
                value.Text = typed;
                accept.Focus();
                accept.PerformClick();
            }
            Assert.True(editor.Save());
            editor.Close();

            var read = new AntennaModel();
            Assert.True(AntennaFileReader.TryReadAntennaModel(path, read));
            File.Delete(path);
            Assert.Equal(new[] { 6.0, -2, 3, -4 }, read.Measurements[0].Data.Select(item => item.Value));
        }

        [Fact]
        public void AddedFrequencyFillsTheTableAndAcceptsQuickly()
        {
            EditorTestSetup.Prepare();
            string path = EditorTestSetup.TempPath(".ant");
            var measurement = new AntennaModel.Measurement { Frequency = 1575420000, ThetaCount = 1, PhiCount = 1 };
            measurement.Data.Add(new AntennaModel.Item(0, 0, 1.5));
            Assert.True(AntennaFileWriter.TryWriteAntennaModel(path, new AntennaModel(new List<AntennaModel.Measurement> { measurement })));
            var editor = new AntennaPatternEditor();
            editor.Show();
            Assert.True(editor.Open(path));
            EditorTestSetup.AnswerDialog<AddMeasurementControl>(dialog =>
            {
                EditorTestSetup.Find<NumericUpDown>(dialog, "numericFrequency").Value = 1227600000;
                EditorTestSetup.Find<RadioButton>(dialog, "radioFill").Checked = true;
                EditorTestSetup.Find<Button>(dialog, "buttonOk").PerformClick();
            });

            // A new frequency is 37 phi by 37 theta: 1369 rows, filled again by Accept.
            // Under Mono, with the columns sized after each row, the two fills took about a minute; sized once, a few seconds.
            var watch = System.Diagnostics.Stopwatch.StartNew();
            EditorTestSetup.Find<Button>(editor, "btnAddFrequency").PerformClick();
            EditorTestSetup.Find<Button>(editor, "btnAccept").PerformClick();
            watch.Stop();
            var table = EditorTestSetup.Find<DataGridView>(editor, "tvAntenna");
            Assert.Equal(1369, table.Rows.Count);
            Assert.StartsWith("360", (string)table.Rows[1368].Cells[1].Value);
            Assert.True(editor.Save());
            editor.Close();
            File.Delete(path);
            Assert.True(watch.ElapsedMilliseconds < 20000, watch.ElapsedMilliseconds + " ms");
        }
    }
}
