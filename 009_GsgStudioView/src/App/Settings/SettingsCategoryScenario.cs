/*
 * Presents the scenario settings, a repository folder and a yes/no flag for SketchUp models, as
 * property-grid items under category 2. Load copies them from AppSettings.Scenario and Save writes
 * them back.
 */
using TalriTiaAppControls.PropGridEx;
using TalriTiaAppControls.PropGridEx.Items;
using WelleVia.Utils.Settings;
using GsgStudioView.Translation;

namespace GsgStudioView.App.Settings
{
    internal class SettingsCategoryScenario : SettingsCategory
    {
        private readonly PropGridItemDirPath _itemRepoPath;
        private readonly PropGridItemYesNo _itemUseSketchupModels;

        public SettingsCategoryScenario(PropGridWrapper grid)
        {
            // Unlike the other categories, this one takes its title from GsgUiTranslation, and the
            // "2. " prefix sets its place among the numbered categories.
            var category = "2. " + GsgUi.Translation.GsgUiTranslation.Scenario();
            _itemRepoPath = new PropGridItemDirPath(category,
                StudioViewTranslation.SettingsRepoPath(), StudioViewTranslation.SettingsRepoPathDescr(), "");
            _itemUseSketchupModels = new PropGridItemYesNo(category,
                StudioViewTranslation.SettingsScenarioUseSketchupModels(), StudioViewTranslation.SettingsScenarioUseSketchupModelsDescr());

            AddItemsToGrid(grid);
        }

        public void AddItemsToGrid(PropGridWrapper grid)
        {
            grid.AddItem(_itemRepoPath);
            grid.AddItem(_itemUseSketchupModels);
        }

        public override void Load()
        {
            _itemRepoPath.Value = AppSettings.Scenario.RepoPath.Value;
            // The flag is stored as an integer, so the yes/no item converts through FromInteger
            // here and through ToInteger in Save.
            _itemUseSketchupModels.FromInteger(AppSettings.Scenario.UseSketchupModels.Value);
        }

        public override void Save()
        {
            AppSettings.Scenario.RepoPath.Value = _itemRepoPath.GetPath();
            AppSettings.Scenario.UseSketchupModels.Value = _itemUseSketchupModels.ToInteger();
        }
    }
}
