/*
 * Holds one instance of each language class and a list of them, which the static constructor fills
 * in the order English, Russian, French; the lookup and the returned list both follow that order.
 */
using System;
using System.Collections.Generic;

namespace TalriTiaAppUtilities.Translation
{
    public static class SupportedLanguages
    {
        public static LanguageEnglish English = new LanguageEnglish();
        public static LanguageRussian Russian = new LanguageRussian();
        public static LanguageFrench French = new LanguageFrench();

        private readonly static List<ISupportedLanguage> supportedLanguages;

        static SupportedLanguages()
        {
            supportedLanguages = new List<ISupportedLanguage>();
            supportedLanguages.Add(English);
            supportedLanguages.Add(Russian);
            supportedLanguages.Add(French);
        }

        /// <summary>
        /// Returns the first entry whose Name equals name exactly, with case counting; any other
        /// value, null included, throws ArgumentException.
        /// </summary>
        public static ISupportedLanguage GetLanguageByName(string name)
        {
            foreach (var l in supportedLanguages)
            {
                if (l.Name == name)
                {
                    return l;
                }
            }

            throw new ArgumentException(string.Format("Unknown language name \"{0}\"", name));
        }

        /// <summary>
        /// Hands out the stored list itself rather than a copy, so changes made through it affect
        /// later calls to GetLanguageByName.
        /// </summary>
        public static List<ISupportedLanguage> GetList()
        {
            return supportedLanguages;
        }
    }
}
