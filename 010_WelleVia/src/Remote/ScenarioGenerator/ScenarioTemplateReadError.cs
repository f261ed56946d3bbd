/*
 * Exception subtype of ScenarioGeneratorFileException with pass-through constructors; the
 * two-argument form hands the wrapped inner exception to the base unchanged.
 */
using System;


namespace WelleVia.Remote.ScenarioGenerator
{
    public class ScenarioTemplateReadError : ScenarioGeneratorFileException
    {
        public ScenarioTemplateReadError()
            : base()
        { }

        public ScenarioTemplateReadError(string fileName)
            : base(fileName)
        { }

        public ScenarioTemplateReadError(string fileName, Exception inner)
            : base(fileName, inner)
        { }
    }
}
