using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppUtilities.Common;
using WelleVia.Utils.Settings;
using GsgStudio.Tests.GsgUiEditors;

namespace GsgStudio.Tests.GsgUiTrajectory
{
    internal static class TrajectoryTestSetup
    {
        /// <summary>
        /// The editors' setup, with the map view turned off (no network is needed).
        /// </summary>
        public static void Prepare()
        {
            EditorTestSetup.Prepare();
            AppSettings.General.GoogleMapsAvailabilityCheckMethod.Value = (int)InternetConnectionCheckMethod.AlwaysOff;
        }

        public static IEnumerable<Control> Descendants(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }
    }
}
