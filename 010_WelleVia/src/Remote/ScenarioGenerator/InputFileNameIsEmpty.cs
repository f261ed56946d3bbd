/*
 * Exception for an empty scenario generator input file name, with an optional inner cause.
 */
namespace WelleVia.Remote.ScenarioGenerator
{
    using System;

    public class InputFileNameIsEmpty : ScenarioGeneratorException
    {
        public InputFileNameIsEmpty()
        {
        }

        public InputFileNameIsEmpty(Exception inner) : base(inner)
        {
        }
    }
}
