/*
 * Lets any IDevice clear errors by forwarding to ErrorsChecker with no file driver.
 */
using WelleVia.Remote.Utils;

namespace WelleVia.Remote.Device.Core
{
    public static class DeviceExtensions
    {
        public static void ClearErrors(this IDevice device)
        {
            ErrorsChecker.ClearErrors(device, null);
        }
    }
}
