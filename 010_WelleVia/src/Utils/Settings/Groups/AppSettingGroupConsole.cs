/*
 * Console settings group with one integer flag, AutoCheckErrorQueue, limited to 0..1 with a
 * default of 1.
 */
namespace WelleVia.Utils.Settings.Groups
{
    public class AppSettingGroupConsole : AppSettingGroupAbstract
    {
        public readonly ConfigParamInteger AutoCheckErrorQueue;

        public AppSettingGroupConsole()
        {
            Add(AutoCheckErrorQueue = new ConfigParamInteger("AutoCheckErrorQueue", 0, 1, 1));
        }
    }
}
