/*
 * Describes English as a supported language: Name is the key matched by
 * SupportedLanguages.GetLanguageByName, and CultureName is the culture tag "en-US".
 */
namespace TalriTiaAppUtilities.Translation
{
    public class LanguageEnglish : ISupportedLanguage
    {
        public string Name
        {
            get
            {
                return "english";
            }
        }

        public string CultureName
        {
            get
            {
                return "en-US";
            }
        }
    }
}
