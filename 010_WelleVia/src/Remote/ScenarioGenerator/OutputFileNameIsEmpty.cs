/*
 * Exception for an empty scenario generator output file name, with an optional inner cause.
 */
namespace WelleVia.Remote.ScenarioGenerator
{
    using System;

    public class OutputFileNameIsEmpty : ScenarioGeneratorException
    {
        public OutputFileNameIsEmpty()
        {
        }

        public OutputFileNameIsEmpty(Exception inner) : base(inner)
        {
        }
    }
}
