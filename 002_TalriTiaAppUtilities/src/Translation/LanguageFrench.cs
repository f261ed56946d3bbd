/*
 * Describes French as a supported language: Name is the key matched by
 * SupportedLanguages.GetLanguageByName, and CultureName is the culture tag "fr-FR".
 */
namespace TalriTiaAppUtilities.Translation
{
    public class LanguageFrench : ISupportedLanguage
    {
        public string Name
        {
            get
            {
                return "french";
            }
        }

        public string CultureName
        {
            get
            {
                return "fr-FR";
            }
        }
    }
}
