/*
 * Receivers settings group with one string parameter, stored under the key ReceiversConfig and
 * empty by default.
 */
namespace WelleVia.Utils.Settings.Groups
{
    public class AppSettingsGroupReceivers : AppSettingGroupAbstract
    {
        public readonly ConfigParamString ReceiversConfigStringBase64Xml;

        public AppSettingsGroupReceivers()
        {
            Add(ReceiversConfigStringBase64Xml = new ConfigParamString("ReceiversConfig", string.Empty));
        }
    }
}
