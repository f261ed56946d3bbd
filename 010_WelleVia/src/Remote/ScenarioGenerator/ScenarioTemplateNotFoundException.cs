/*
 * Exception type set apart from its ScenarioGeneratorFileException siblings only by its class,
 * letting a catch clause select it; constructors just forward to the base.
 */
using System;


namespace WelleVia.Remote.ScenarioGenerator
{
    public class ScenarioTemplateNotFoundException : ScenarioGeneratorFileException
    {
        public ScenarioTemplateNotFoundException()
            : base()
        { }

        public ScenarioTemplateNotFoundException(string fileName)
            : base(fileName)
        { }

        public ScenarioTemplateNotFoundException(string fileName, Exception inner)
            : base(fileName, inner)
        { }
    }
}
