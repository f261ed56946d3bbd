/*
 * Events settings group with one boolean, stored under the key EventsHidePanel and true by
 * default.
 */
namespace WelleVia.Utils.Settings.Groups
{
    public class AppSettingGroupEvents : AppSettingGroupAbstract
    {
        public readonly ConfigParamBoolean HidePanel;

        public AppSettingGroupEvents()
        {
            Add(HidePanel = new ConfigParamBoolean("EventsHidePanel", true));
        }
    }
}
