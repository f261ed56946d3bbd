/*
 * GPX layouts, numbered from Route at zero through Waypoints at three.
 */
namespace WelleVia.Editors.Trajectory.Core
{
    public enum GpxFormat { Route = 0, Track, Track10, Waypoints };
}
