/*
 * Immutable result of GetScenarioFileName. A null file with Unknown type means no scenario is
 * loaded, and the type stays Unknown when the firmware cannot report it.
 */
namespace WelleVia.Remote.Device.Control
{
    public struct ScenarioFileName
    {
        public enum ScenType
        {
            Unknown = 0,
            User,
            Builtin
        }

        public readonly string ScenarioFile;
        public readonly ScenType ScenarioType;

        public ScenarioFileName(string scenarioFile, ScenType type)
        {
            this.ScenarioFile = scenarioFile;
            this.ScenarioType = type;
        }
    }
}
