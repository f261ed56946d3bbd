using global::GsgUi.Translation;
using global::GsgUi.Utils;
using Xunit;

namespace GsgStudio.Tests.GsgUi
{
    public class GsgFileFiltersTests
    {
        [Fact]
        public void TrajectoryOpenFilterListsPointTrajectoryMasksThenAllFiles()
        {
            var parts = GsgFileFilters.GetFilesFilterAllTrajectories().Split('|');

            Assert.Equal(new[]
            {
                GsgUiTranslation.FilesFilterTrajectory() + " (*.csv; *.gpx; *.kml; *.kmz; *.nmea)",
                "*.csv;*.gpx;*.kml;*.kmz;*.nmea",
                GsgUiTranslation.FilesFilterAll() + " (*.*)",
                "*.*",
            }, parts);
        }
    }
}
