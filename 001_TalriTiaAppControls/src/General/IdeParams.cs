using System.ComponentModel;

namespace TalriTiaAppControls.General
{
    /// <summary>
    /// Tells whether the code runs inside the forms designer of the IDE.
    /// </summary>
    public static class IdeParams
    {
        /// <summary>
        /// True while a designer hosts the control; controls then skip work that needs the
        /// running application (settings, translation, devices).
        /// </summary>
        public static bool IsDesignMode()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }
    }
}
