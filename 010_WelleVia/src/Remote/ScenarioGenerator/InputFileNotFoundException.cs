/*
 * ScenarioGeneratorFileException subtype with no added fields or logic; because it derives from
 * that base, a handler catching the base type also catches it.
 */
using System;


namespace WelleVia.Remote.ScenarioGenerator
{
    public class InputFileNotFoundException : ScenarioGeneratorFileException
    {
        public InputFileNotFoundException()
            : base()
        { }

        public InputFileNotFoundException(string fileName)
            : base(fileName)
        { }

        public InputFileNotFoundException(string fileName, Exception inner)
            : base(fileName, inner)
        { }
    }
}
