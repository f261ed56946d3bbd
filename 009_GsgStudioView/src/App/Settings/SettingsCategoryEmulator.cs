/*
 * Presents the emulator settings, a yes/no use flag and a file-system root folder, as two
 * property-grid items. Load copies them from AppSettings.Emulator into the items, and Save writes
 * them back.
 */
using TalriTiaAppControls.PropGridEx;
using TalriTiaAppControls.PropGridEx.Items;
using WelleVia.Utils.Settings;
using GsgStudioView.Translation;

namespace GsgStudioView.App.Settings
{
    internal class SettingsCategoryEmulator : SettingsCategory
    {
        private readonly PropGridItemYesNo _itemIsUsed;
        private readonly PropGridItemDirPath _itemFsRoot;

        public SettingsCategoryEmulator(PropGridWrapper grid)
        {
            // The numeric prefix places this category among the numbered settings categories, 1.
            // to 4., in the grid.
            var category = "4. " + StudioViewTranslation.SettingsEmulator();
            _itemIsUsed = new PropGridItemYesNo(category,
                StudioViewTranslation.SettingsEmulatorUse(), StudioViewTranslation.SettingsEmulatorUseDescr());
            _itemFsRoot = new PropGridItemDirPath(category,
                StudioViewTranslation.SettingsEmulatorFsys(), StudioViewTranslation.SettingsEmulatorFsysDescr(), "");

            AddItemsToGrid(grid);
        }

        public void AddItemsToGrid(PropGridWrapper grid)
        {
            grid.AddItem(_itemIsUsed);
            grid.AddItem(_itemFsRoot);
        }

        public override void Load()
        {
            // The stored flag is an integer, so the yes/no item converts from it here and back
            // again with ToInteger in Save.
            _itemIsUsed.FromInteger(AppSettings.Emulator.IsUsed.Value);
            _itemFsRoot.Value = AppSettings.Emulator.FsRoot.Value;
        }

        public override void Save()
        {
            AppSettings.Emulator.IsUsed.Value = _itemIsUsed.ToInteger();
            AppSettings.Emulator.FsRoot.Value = _itemFsRoot.GetPath();
        }
    }
}
