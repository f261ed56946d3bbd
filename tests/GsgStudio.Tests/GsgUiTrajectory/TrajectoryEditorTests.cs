using System;
using System.IO;
using WelleVia.Editors.Trajectory.Core;
using global::GsgUi.Editors.Trajectory.GoogleMaps;
using GsgStudio.Tests.GsgUiEditors;
using Xunit;

namespace GsgStudio.Tests.GsgUiTrajectory
{
    public class TrajectoryEditorTests
    {
        private const string Gpx =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
            "<gpx version=\"1.1\" creator=\"test\" xmlns=\"http://www.topografix.com/GPX/1/1\">\n" +
            " <trk><trkseg>\n" +
            "  <trkpt lat=\"55.5\" lon=\"37.25\"><ele>150</ele><time>2020-01-01T10:00:00Z</time></trkpt>\n" +
            "  <trkpt lat=\"55.5003\" lon=\"37.25\"><ele>151</ele><time>2020-01-01T10:00:05Z</time></trkpt>\n" +
            "  <trkpt lat=\"55.5006\" lon=\"37.2504\"><ele>152</ele><time>2020-01-01T10:00:10Z</time></trkpt>\n" +
            " </trkseg></trk>\n" +
            "</gpx>\n";

        [Fact]
        public void GpxOpenedInTrajectoryEditorIsSavedAndReadBack()
        {
            TrajectoryTestSetup.Prepare();
            var path = EditorTestSetup.TempPath(".gpx");
            File.WriteAllText(path, Gpx);
            try
            {
                using (var editor = new FormGMapsTrajectoryEditor())
                {
                    editor.Show();
                    Assert.True(editor.Open(path));
                    File.Delete(path);
                    Assert.True(editor.Save());
                }

                var points = FileTypeReference.GetFileTypeInfo(path).CreateReader().Read(path);
                Assert.Equal(3, points.Count);
                Assert.Equal(55.5006, points[2].Latitude, 6);
                Assert.Equal(37.2504, points[2].Longitude, 6);
                Assert.Equal(151, points[1].Altitude, 3);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
