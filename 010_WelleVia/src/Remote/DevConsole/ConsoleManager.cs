using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.DevConsole
{
    /// <summary>
    /// Sample console utility.
    /// </summary>
    public class ConsoleManager
    {
        /// <summary>
        /// GSG unit interface.
        /// </summary>
        public readonly IDevice Device = RemoteClassFactory.CreateDevice();
    }
}
