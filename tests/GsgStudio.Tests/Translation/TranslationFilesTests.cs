using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TalriTiaAppUtilities.Translation;
using Xunit;

namespace GsgStudio.Tests.Translation
{
    /// <summary>
    /// Runs alone: the test sets the shared TranslationEngine.CurrentLanguage to null for a moment.
    /// </summary>
    [CollectionDefinition("TranslationEngine.CurrentLanguage", DisableParallelization = true)]
    public class TranslationEngineCurrentLanguageCollection { }

    [Collection("TranslationEngine.CurrentLanguage")]
    public class TranslationFilesTests
    {
        private static readonly Regex placeholder = new Regex(@"\{\d+(?:[,:][^}]*)?\}");

        /// <summary>
        /// One row per translation module (class X : TranslationModule&lt;X&gt;, file X.tr).
        /// </summary>
        public static IEnumerable<object[]> Modules()
        {
            yield return Module(typeof(CommonTranslation));
            yield return Module(typeof(UnitsOfMeasureTranslation));
            yield return Module(typeof(global::TalriTiaAppControls.Translation.AppControlsTranslation));
            yield return Module(typeof(global::TortaNiaControls.Translation.GisControlsTranslation));
            yield return Module(typeof(global::WelleVia.Translation.WelleViaTranslation));
            yield return Module(typeof(global::WelleVia.Translation.GnssTranslation));
            yield return Module(typeof(global::GsgUi.Translation.GsgUiTranslation));
            yield return Module(typeof(global::GsgStudioView.Translation.StudioViewTranslation));
        }

        private static object[] Module(Type module)
        {
            return new object[] { module.AssemblyQualifiedName };
        }

        [Theory]
        [MemberData(nameof(Modules))]
        public void EveryTagHasEnglishRussianAndFrenchTextWithTheSamePlaceholders(string moduleTypeName)
        {
            Type module = Type.GetType(moduleTypeName, true);
            var engine = new TranslationEngine();
            ISupportedLanguage current = TranslationEngine.CurrentLanguage;
            // A null current language makes Load keep every language of the file.
            TranslationEngine.CurrentLanguage = null;
            try
            {
                engine.LoadFromResource(module.Name, module.Assembly);
            }
            finally
            {
                TranslationEngine.CurrentLanguage = current;
            }

            Assert.True(engine.CheckIntegrity(), module.Name + ".tr is not embedded or has no English text");
            foreach (string tag in engine.Tags)
            {
                string english = engine.Translate(tag, SupportedLanguages.English);
                foreach (ISupportedLanguage language in new ISupportedLanguage[] { SupportedLanguages.Russian, SupportedLanguages.French })
                {
                    string text = engine.Translate(tag, language);
                    string where = module.Name + "." + tag + " (" + language.Name + ")";
                    Assert.False(string.IsNullOrWhiteSpace(text), where + " is empty");
                    Assert.True(Placeholders(english) == Placeholders(text), where + ": placeholders differ from English");
                    Assert.True(english.Count(c => c == '\n') == text.Count(c => c == '\n'), where + ": line breaks differ from English");
                }
            }
        }

        private static string Placeholders(string text)
        {
            return string.Join(" ", placeholder.Matches(text).Cast<Match>().Select(m => m.Value).Distinct().OrderBy(p => p));
        }
    }
}
