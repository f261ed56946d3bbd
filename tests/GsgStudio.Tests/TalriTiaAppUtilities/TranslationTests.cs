using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using Xunit;

namespace GsgStudio.Tests.TalriTiaAppUtilities
{
    public class TranslationTests
    {
        [Fact]
        public void ModuleResolvesTagsFromItsEmbeddedFileAndFallsBackToEnglish()
        {
            // The module loads once, in the language current at that moment: French has no text
            // of its own here, so English is given.
            TranslationEngine.CurrentLanguage = SupportedLanguages.French;
            try
            {
                Assert.Equal("Cancel", CommonTranslation.Cancel());
                Assert.False(CommonTranslation.HasTranslation("NoSuchTag"));
                Assert.Equal(" (m/s)", UnitsUtils.GetTranslatedUnitsOfMeasureLabelSuffix(UnitsOfMeasure.MetersPerSecond));
                Assert.Equal("Speed (1/s)", "Speed".CombineWithUnits(UnitsOfMeasure.InverseSeconds));
            }
            finally
            {
                TranslationEngine.CurrentLanguage = SupportedLanguages.English;
            }
        }
    }
}
