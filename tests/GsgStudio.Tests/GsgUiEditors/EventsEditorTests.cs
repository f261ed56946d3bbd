using System.IO;
using System.Linq;
using System.Windows.Forms;
using global::GsgUi.Editors.EventEditor;
using GsgStudio.Tests.GsgUi;
using TalriTiaAppControls.Controls;
using WelleVia.Editors.Events;
using Xunit;

namespace GsgStudio.Tests.GsgUiEditors
{
    [Collection(GsgUiStateCollection.Name)]
    public class EventsEditorTests
    {
        [Fact]
        public void MultipathEventEditedThroughTheEventDialogIsSaved()
        {
            EditorTestSetup.Prepare();
            string path = EditorTestSetup.TempPath(".even");
            var multipath = new GsgEventMultipath { Time = 30 };
            multipath.SetChannelTarget(2);
            multipath.RelRange.Set(5);
            var absPower = new GsgEventAbsPower { Time = 10 };
            absPower.SetChannelTarget(1);
            var written = new GsgEventsManager();
            written.Events.Add(multipath);
            written.Events.Add(absPower);
            Assert.True(written.Save(path));

            var editor = new FormEventsEditor();
            editor.Show();
            Assert.True(editor.Open(path));
            // The file is in time order, so the multipath event is the second row.
            var list = EditorTestSetup.Find<ListView>(editor, "listEvents");
            Assert.Equal(GsgEventUiAdaptor.GetEventTypeString(GsgEventType.Multipath), list.Items[1].SubItems[2].Text);
            list.Items[1].Selected = true;

            EditorTestSetup.AnswerDialog<FormGsgEventParams>(dialog =>
            {
                EditorTestSetup.Find<NumericCtrl>(dialog, "numericRelPower").DoubleValue = -10;
                EditorTestSetup.Find<Button>(dialog, "btnOk").PerformClick();
            });
            EditorTestSetup.Find<ToolStrip>(editor, "toolStrip").Items["toolItemEdit"].PerformClick();
            Assert.True(editor.IsModified());
            Assert.True(editor.Save());
            editor.Close();

            var read = new GsgEventsManager();
            read.Load(path);
            File.Delete(path);
            var saved = read.Events.OfType<GsgEventMultipath>().Single();
            Assert.Equal(-10, saved.RelPower.Value);
            Assert.Equal(5, saved.RelRange.Value);
            Assert.Equal(2, saved.ChannelNumber);
            Assert.Equal(2, read.Events.Count);
        }

        [Fact]
        public void PrnTypedIntoTheEventDialogIsTheOneSaved()
        {
            EditorTestSetup.Prepare();
            string path = EditorTestSetup.TempPath(".even");
            var written = new GsgEventsManager();
            written.Events.Add(new GsgEventAbsPower { Time = 10 });
            Assert.True(written.Save(path));
            var editor = new FormEventsEditor();
            editor.Show();
            Assert.True(editor.Open(path));

            // Add, a multipath event, PRN 5 typed (the text box's text changes), then OK takes
            // the focus.
            EditorTestSetup.AnswerDialog<FormGsgEventParams>(dialog =>
            {
                var type = EditorTestSetup.Find<ComboBox>(dialog, "comboEventType");
                type.SelectedIndex = type.FindString(GsgEventUiAdaptor.GetEventTypeString(GsgEventType.Multipath));
                var prn = EditorTestSetup.Find<NumericCtrl>(dialog, "numericEventTarget");
                prn.Select();
                prn.Controls.OfType<TextBox>().Single().Text = "5";
                var ok = EditorTestSetup.Find<Button>(dialog, "btnOk");
                ok.Select();
                ok.PerformClick();
            });
            EditorTestSetup.Find<ToolStrip>(editor, "toolStrip").Items["toolItemAdd"].PerformClick();
            Assert.True(editor.Save());
            editor.Close();

            var read = new GsgEventsManager();
            read.Load(path);
            File.Delete(path);
            Assert.Equal(5, read.Events.OfType<GsgEventMultipath>().Single().SatelliteId.Prn);
            // The new event's main satellite stays the main one when its type is changed.
            Assert.False(read.Events.OfType<GsgEventMultipath>().Single().SatelliteId.IsDuplicate());
        }
    }
}
