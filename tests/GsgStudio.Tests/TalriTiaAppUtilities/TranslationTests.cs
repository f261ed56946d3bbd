using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using Xunit;

namespace GsgStudio.Tests.TalriTiaAppUtilities
{
    public class TranslationTests
    {
        [Fact]
        public void ModuleResolvesTagsFromItsEmbeddedFile()
        {
            // Runs in the default language: every module loads once, in the language current at
            // that moment, so switching it here would leave other tests' modules in that language.
            Assert.Equal("Cancel", CommonTranslation.Cancel());
            Assert.False(CommonTranslation.HasTranslation("NoSuchTag"));
            Assert.Equal(" (m/s)", UnitsUtils.GetTranslatedUnitsOfMeasureLabelSuffix(UnitsOfMeasure.MetersPerSecond));
            Assert.Equal("Speed (1/s)", "Speed".CombineWithUnits(UnitsOfMeasure.InverseSeconds));
        }
    }
}
