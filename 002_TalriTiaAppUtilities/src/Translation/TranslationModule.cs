namespace TalriTiaAppUtilities.Translation
{
    /// <summary>
    /// Base of the static translation facades: each derived class T initializes its own engine
    /// once, from the "&lt;module&gt;.tr" resource embedded in T's assembly, in the language set in
    /// TranslationEngine.CurrentLanguage at that moment.
    /// </summary>
    public abstract class TranslationModule<T> where T : TranslationModule<T>
    {
        private static TranslationEngine engine = new TranslationEngine();

        protected static void DoInitialize(string moduleName)
        {
            engine = new TranslationEngine();
            engine.LoadFromResource(moduleName, typeof(T).Assembly);
        }

        /// <summary>
        /// The current language's text, else the default language's; throws for a tag the
        /// default language lacks.
        /// </summary>
        protected static string DoTranslate(string tag)
        {
            return engine.Translate(tag);
        }

        protected static bool DoHasTranslation(string tag)
        {
            return engine.HasTranslation(tag);
        }
    }
}
