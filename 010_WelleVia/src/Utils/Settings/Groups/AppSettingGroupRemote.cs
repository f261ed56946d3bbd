/*
 * Remote settings: strings for the connection list, console commands and uploader path, a flag to
 * select a scenario after upload, a PC-side file manager path that defaults to the app repository
 * folder, and a timeout.
 */
using TalriTiaAppUtilities.Application;

namespace WelleVia.Utils.Settings.Groups
{
    public class AppSettingGroupRemote : AppSettingGroupAbstract
    {
        public readonly ConfigParamString Connections;
        public readonly ConfigParamString ConsoleCommands;
        public readonly ConfigParamString UploaderPath;
        public readonly ConfigParamBoolean SelectScenarioAfterUpload;
        public readonly ConfigParamString FileMgrPcPath;
        public readonly ConfigParamInteger ConnectionTimeOut;
        
        public AppSettingGroupRemote()
        {
            Add(Connections = new ConfigParamString("RemoteConnections", string.Empty));
            Add(ConsoleCommands = new ConfigParamString("RemoteConsoleCommands", string.Empty));
            Add(UploaderPath = new ConfigParamString("RemoteUploaderPath", string.Empty));
            // The key text differs from the field name; changing it changes which config line this
            // parameter is read from.
            Add(SelectScenarioAfterUpload = new ConfigParamBoolean("RemoteSelecteScenarioAfterUpload", false));
            Add(FileMgrPcPath = new ConfigParamString("RemoteFileMgrPcPath", AppPath.GetDirAppRepo()));
            // Accepts 0 to 3600000 and defaults to 2000.
            Add(ConnectionTimeOut = new ConfigParamInteger("RemoteTimeOut", 0, 3600000, 2000));
        }
    }
}
