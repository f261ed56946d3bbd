/*
 * Defines the scenario generator exceptions: a base type with a fixed message when it wraps an
 * inner exception, a processing error, and a file error that also keeps a file name, returned by
 * GetFileName.
 */
using WelleVia.Exceptions;
using System;

namespace WelleVia.Remote.ScenarioGenerator
{
    public class ScenarioGeneratorException : Exception
    {
        private const string messageString = "Scenario generator exception";

        /// <summary>
        /// Leaves the message to the default Exception text; only the wrapping constructor uses the
        /// fixed message.
        /// </summary>
        public ScenarioGeneratorException()
        {
        }

        public ScenarioGeneratorException(Exception inner) : base(messageString, inner)
        {
        }
    }

    public class ScenarioGeneratorProcessingError : ScenarioGeneratorException
    {
        public ScenarioGeneratorProcessingError()
        {
        }

        public ScenarioGeneratorProcessingError(Exception inner) : base(inner)
        {
        }
    }

    public class ScenarioGeneratorFileException : ScenarioGeneratorException
    {
        /// <summary>
        /// Stays empty unless a constructor that takes a file name is used.
        /// </summary>
        private string fileName = string.Empty;

        public ScenarioGeneratorFileException()
        {
        }

        /// <summary>
        /// Stores the name only; the message and inner exception keep their defaults.
        /// </summary>
        public ScenarioGeneratorFileException(string fileName)
        {
            this.fileName = fileName;

        }

        public ScenarioGeneratorFileException(string fileName, Exception inner) : base(inner)
        {
            this.fileName = fileName;
        }

        public string GetFileName()
        {
            return fileName;
        }
    }
}
