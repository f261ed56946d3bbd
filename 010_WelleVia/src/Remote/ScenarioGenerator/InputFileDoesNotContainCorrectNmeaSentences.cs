/*
 * Declares an exception derived from ScenarioGeneratorFileException that adds no members of its
 * own; each constructor passes its arguments unchanged to the matching base constructor.
 */
using System;


namespace WelleVia.Remote.ScenarioGenerator
{
    public class InputFileDoesNotContainCorrectNmeaSentences : ScenarioGeneratorFileException
    {
        public InputFileDoesNotContainCorrectNmeaSentences()
            : base()
        { }

        public InputFileDoesNotContainCorrectNmeaSentences(string fileName)
            : base(fileName)
        { }

        public InputFileDoesNotContainCorrectNmeaSentences(string fileName, Exception inner)
            : base(fileName, inner)
        { }
    }
}
