/*
 * Scenario generator settings: a stationary period, power offset and SNR change threshold as
 * bounded integers, a template and a source file path, and the action to take after a successful
 * generation.
 */
namespace WelleVia.Utils.Settings.Groups
{
    public class AppSettingGroupScenarioGenerator : AppSettingGroupAbstract
    {
        /// <summary>
        /// Values 0 to 4 match the range of ActionOnSuccessfullGeneration, whose default 4 is
        /// DontPerformAnyAction.
        /// </summary>
        public enum Actions
        {
            OpenScenarioInScenarioEditor = 0,
            OpenScenarioInUploader = 1,
            OpenNmeaInTrajectoryEditor = 2,
            OpenEventFileInEventEditor = 3,
            DontPerformAnyAction = 4,
        }

        public readonly ConfigParamInteger StationaryPeriod;
        public readonly ConfigParamInteger PowerOffset;
        public readonly ConfigParamInteger SnrChangeThreshold;

        public readonly ConfigParamString ScenarioTemplate;
        public readonly ConfigParamString PathToSourceFile;
        public readonly ConfigParamInteger ActionOnSuccessfullGeneration;

        public AppSettingGroupScenarioGenerator()
        {
            // Stationary period accepts 0..1800 and SNR threshold accepts 0..50; both default to
            // 0.
            Add(StationaryPeriod = new ConfigParamInteger("ScenarioGeneratorStationaryPeriod", 0, 1800, 0));
            // Power offset accepts -174 to 160 and starts at -172.
            Add(PowerOffset = new ConfigParamInteger("ScenarioGeneratorPowerOffset", -174, 160, -172));
            Add(SnrChangeThreshold = new ConfigParamInteger("ScenarioGeneratorSnrChangeThreshold", 0, 50, 0));
            Add(ScenarioTemplate = new ConfigParamString("ScenarioTemplate", string.Empty));
            Add(PathToSourceFile = new ConfigParamString("PathToSourceFile", string.Empty));
            // The upper bound 4 and the default 4 are literals, not taken from the Actions enum.
            Add(ActionOnSuccessfullGeneration = new ConfigParamInteger("ActionOnSuccessfullGeneration", 0, 4, 4));
        }
    }
}
