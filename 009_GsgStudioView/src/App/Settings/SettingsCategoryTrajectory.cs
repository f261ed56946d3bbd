/*
 * Presents the trajectory settings, a maximum epoch count and an NMEA output choice, under
 * category 3 of the property grid. Load copies them from AppSettings.Trajectory and Save writes
 * them back. The NMEA choice is offered as translated labels taken from the keys of a dictionary.
 */
using System;
using System.Collections.Generic;
using TalriTiaAppControls.PropGridEx;
using TalriTiaAppControls.PropGridEx.Items;
using WelleVia.Utils.Settings;
using GsgStudioView.Translation;

namespace GsgStudioView.App.Settings
{
    internal class SettingsCategoryTrajectory : SettingsCategory
    {
        private readonly PropGridItemSInt64 _itemMaxEpochs;
        private readonly PropGridItemEnumEx _itemNmeaOption;
        // ReSharper disable InconsistentNaming
        private const string NmeaSaveRmcGga = "RMC+GGA";
        private const string NmeaSaveRmcOnly = "RMC only";
        private const string NmeaSaveGgaOnly = "GGA only";
        // ReSharper restore InconsistentNaming
        private readonly Dictionary<string, string> _nmeaOptions = new Dictionary<string, string>
        {
            {StudioViewTranslation.NmeaOptionSaveBothRmcGga(), NmeaSaveRmcGga},
            {StudioViewTranslation.NmeaOptionSaveRmcOnly(), NmeaSaveRmcOnly},
            {StudioViewTranslation.NmeaOptionSaveGgaOnly(), NmeaSaveGgaOnly}
        };

        public SettingsCategoryTrajectory(PropGridWrapper grid)
        {
            var category = "3. " + StudioViewTranslation.CategoryTrajectory();
            // The epoch limits come from the setting's own MinValue and MaxValue, so the grid item
            // is given the same range as the setting.
            _itemMaxEpochs = new PropGridItemSInt64(category,
                StudioViewTranslation.SettingsMaxEpochs(), StudioViewTranslation.SettingsMaxEpochsDescr(),
                AppSettings.Trajectory.MaxEpochs.MinValue, AppSettings.Trajectory.MaxEpochs.MaxValue);
            // The array is sized to the dictionary count, so CopyTo fills it exactly from index 0.
            var list = new string[_nmeaOptions.Count];
            _nmeaOptions.Keys.CopyTo(list, 0);
            _itemNmeaOption = new PropGridItemEnumEx(category,
                StudioViewTranslation.NmeaOption(), StudioViewTranslation.NmeaOptionDescr(), list, true);

            AddItemsToGrid(grid);
        }

        public void AddItemsToGrid(PropGridWrapper grid)
        {
            grid.AddItem(_itemMaxEpochs);
            grid.AddItem(_itemNmeaOption);
        }

        public override void Load()
        {
            _itemMaxEpochs.Value = AppSettings.Trajectory.MaxEpochs.Value;
            // The stored setting is the index of the listed label, as NmeaOptions numbers them.
            _itemNmeaOption.SetSelectedItem(AppSettings.Trajectory.NmeaOption.Value);
        }

        public override void Save()
        {
            // The setting takes an int, so the 64-bit grid value is narrowed here.
            AppSettings.Trajectory.MaxEpochs.Value = Convert.ToInt32(_itemMaxEpochs.Value);
            AppSettings.Trajectory.NmeaOption.Value = _itemNmeaOption.GetSelectedItem();
        }
    }
}
