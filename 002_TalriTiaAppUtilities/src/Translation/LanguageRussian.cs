/*
 * Describes Russian as a supported language: Name is the key matched by
 * SupportedLanguages.GetLanguageByName, and CultureName is the culture tag "ru-RU".
 */
namespace TalriTiaAppUtilities.Translation
{
    public class LanguageRussian : ISupportedLanguage
    {
        public string Name
        {
            get
            {
                return "russian";
            }
        }

        public string CultureName
        {
            get
            {
                return "ru-RU";
            }
        }
    }
}
