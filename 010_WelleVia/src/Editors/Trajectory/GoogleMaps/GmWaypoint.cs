/*
 * Shared default constants: altitude zero in metres, speed ten and jammer radius one thousand.
 */
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public static class GmWaypoint
    {
        public const double DefaultAltitude = 0.0; // (m)
        public const double DefaultSpeed = 10.0;
        public const double DefaultJammerRadius = 1000.0;
    }
}
