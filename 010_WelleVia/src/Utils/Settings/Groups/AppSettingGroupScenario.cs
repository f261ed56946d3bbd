/*
 * Scenario settings: a repository path that defaults to the app repository folder, an integer
 * SketchUp model flag, and a panel-hide boolean that defaults to true.
 */
using TalriTiaAppUtilities.Application;

namespace WelleVia.Utils.Settings.Groups
{
    public class AppSettingGroupScenario : AppSettingGroupAbstract
    {
        public readonly ConfigParamString RepoPath;
        public readonly ConfigParamBoolean HidePanel;
        public readonly ConfigParamInteger UseSketchupModels;

        public AppSettingGroupScenario()
        {
            Add(RepoPath = new ConfigParamString("ScenarioRepoPath", AppPath.GetDirAppRepo()));
            // An integer limited to 0..1 with a default of 0, not a boolean parameter.
            Add(UseSketchupModels = new ConfigParamInteger("ScenarioUseSketchupModels", 0, 1, 0));
            Add(HidePanel = new ConfigParamBoolean("ScenarioHidePanel", true));
        }
    }
}
