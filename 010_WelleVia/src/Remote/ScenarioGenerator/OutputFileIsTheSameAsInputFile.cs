/*
 * Exception subtype of ScenarioGeneratorFileException; its three constructors only chain to the
 * base, so any message or file-name handling lives there.
 */
using System;


namespace WelleVia.Remote.ScenarioGenerator
{
    public class OutputFileIsTheSameAsInputFile : ScenarioGeneratorFileException
    {
        public OutputFileIsTheSameAsInputFile()
            : base()
        { }

        public OutputFileIsTheSameAsInputFile(string fileName)
            : base(fileName)
        { }

        public OutputFileIsTheSameAsInputFile(string fileName, Exception inner)
            : base(fileName, inner)
        { }
    }
}
