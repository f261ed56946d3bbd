/*
 * Presents the general settings under category 1 as property-grid items: a log folder, a
 * connection timeout, an auto-connect flag and a choice of Google Maps availability check. Load
 * copies the stored values into the items and Save writes them back. The timeout is kept under
 * AppSettings.Remote even though it is shown here.
 */
using TalriTiaAppControls.PropGridEx;
using TalriTiaAppControls.PropGridEx.Items;
using WelleVia.Utils.Settings;
using GsgStudioView.Translation;
using System;

namespace GsgStudioView.App.Settings
{
    internal class SettingsCategoryGeneral : SettingsCategory
    {
        private readonly PropGridItemComboBox _itemGoogleMapsAvailabilityCheckMethod;
        private readonly PropGridItemYesNo _itemAutoconnectToLastUnit;
        private readonly PropGridItemDirPath _itemLogPath;
        private readonly PropGridItemSInt64 _itemTimeOut;

        public SettingsCategoryGeneral(PropGridWrapper grid)
        {
            var category = "1. " + StudioViewTranslation.CategoryGeneral();
            _itemLogPath = new PropGridItemDirPath(category,
                StudioViewTranslation.SettingsLogsPath(), StudioViewTranslation.SettingsLogsPathDescr(), "");
            _itemTimeOut = new PropGridItemSInt64(category,
                StudioViewTranslation.SettingsTimeOut(), StudioViewTranslation.SettingsTimeOutDescr(),
                0, 3600000);
            _itemAutoconnectToLastUnit = new PropGridItemYesNo(category,
                StudioViewTranslation.SettingsAutoconnectToLastUnit(), StudioViewTranslation.SettingsAutoconnectToLastUnitDescr());
            // The same translated title is passed as both the name and the description. The five
            // choices are listed in a fixed order, and the setting is read and written as an
            // integer through FromInteger and ToInteger.
            _itemGoogleMapsAvailabilityCheckMethod = new PropGridItemComboBox(category,
                StudioViewTranslation.SettingsGoogleMapsAvailabilityCheckMethod(), StudioViewTranslation.SettingsGoogleMapsAvailabilityCheckMethod(),
                new []
                {
                    StudioViewTranslation.SettingsGoogleMapsAvailabilityCheckMethodDns(),
                    StudioViewTranslation.SettingsGoogleMapsAvailabilityCheckMethodPing(),
                    StudioViewTranslation.SettingsGoogleMapsAvailabilityCheckMethodHttp(), 
                    StudioViewTranslation.SettingsGoogleMapsAvailabilityCheckMethodAlwaysOn(),
                    StudioViewTranslation.SettingsGoogleMapsAvailabilityCheckMethodAlwaysOff()
                });

            AddItemsToGrid(grid);
        }

        public void AddItemsToGrid(PropGridWrapper grid)
        {
            grid.AddItem(_itemLogPath);
            grid.AddItem(_itemTimeOut);
            grid.AddItem(_itemAutoconnectToLastUnit);
            grid.AddItem(_itemGoogleMapsAvailabilityCheckMethod);
        }

        public override void Load()
        {
            _itemLogPath.Value = AppSettings.General.LogPath.Value;
            _itemTimeOut.Value = AppSettings.Remote.ConnectionTimeOut.Value;
            _itemAutoconnectToLastUnit.FromInteger(AppSettings.General.AutoconnectToLastUnit.Value);
            _itemGoogleMapsAvailabilityCheckMethod.FromInteger(AppSettings.General.GoogleMapsAvailabilityCheckMethod.Value);
        }

        public override void Save()
        {
            // The folder is written through GetPath, not through the Value property that Load
            // assigned.
            AppSettings.General.LogPath.Value = _itemLogPath.GetPath();
            // The item holds a 64-bit value while the setting takes an int, and Convert.ToInt32
            // throws OverflowException beyond the Int32 range. The range of 0 to 3600000 given to
            // the item stays well inside it.
            AppSettings.Remote.ConnectionTimeOut.Value = Convert.ToInt32(_itemTimeOut.Value);
            AppSettings.General.AutoconnectToLastUnit.Value = _itemAutoconnectToLastUnit.ToInteger();
            AppSettings.General.GoogleMapsAvailabilityCheckMethod.Value = _itemGoogleMapsAvailabilityCheckMethod.ToInteger();
        }
    }
}
