/*
 * Exposes to COM clients, such as page script, an object whose On methods turn script
 * notifications into .NET events. Each event is raised only when something is subscribed. Getter
 * methods answer the caller's queries from saved application settings. They also answer from
 * default values that subscribers may adjust before those values are formatted as text. A static
 * flag makes the browser info reach the log only once.
 */
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using TalriTiaAppUtilities.ObnevelLog;
using WelleVia.Utils.Settings;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class GmScriptsSlots
    {
        /// <summary>
        /// Mutable holder handed to WaypointDefaultsRequestHandler subscribers, who may overwrite
        /// Altitude and Speed before the values are sent back as text.
        /// </summary>
        public class WaypointDefaults
        {
            public double Altitude;
            public double Speed;
        }

        /// <summary>
        /// Same pattern for jammers: JammerDefaultsRequestHandler subscribers may overwrite
        /// Altitude and Radius.
        /// </summary>
        public class JammerDefaults
        {
            public double Altitude;
            public double Radius;
        }

        public delegate void ScriptsSlotsSimpleEventHandler();

        public delegate void WaypointInsertedEventHandler(int index, double lat, double lon, double alt, double speed);

        public delegate void WaypointMovedEventHandler(int index, double lat, double lon);

        public delegate void WaypointSelectionChangedEventHandler(int index, bool selected);

        public delegate void RouteBuildStartedEventHandler();

        public delegate void RouteBuildProgressEventHandler(int curr, int max);

        public delegate void RouteBuildFinishedEventHandler(string status);

        public delegate void RouteReadyEventHandler(string strTrajectory);

        public delegate void ElevationReadyEventHandler(string strElevation);

        public delegate void ElevationFailedEventHandler();

        public delegate void WaypointDefaultsRequestEventHandler(WaypointDefaults defaults);

        public delegate void JammerDefaultsRequestEventHandler(JammerDefaults defaults);

        public event ScriptsSlotsSimpleEventHandler WebPageReady;

        public event WaypointInsertedEventHandler WaypointInserted;

        public event WaypointMovedEventHandler WaypointMoved;

        public event WaypointSelectionChangedEventHandler WaypointSelectionChanged;

        public event RouteBuildStartedEventHandler RouteBuildStarted;

        public event RouteBuildProgressEventHandler RouteBuildProgress;

        public event RouteBuildFinishedEventHandler RouteBuildFinished;

        public event RouteReadyEventHandler RouteReady;

        public event ElevationReadyEventHandler ElevationReady;

        public event ElevationFailedEventHandler ElevationFailed;

        public event WaypointDefaultsRequestEventHandler WaypointDefaultsRequestHandler;

        public event JammerDefaultsRequestEventHandler JammerDefaultsRequestHandler;

        /// <summary>
        /// Static, so it is shared by all instances: the browser info is logged once for the whole
        /// application domain, not once per instance.
        /// </summary>
        private static bool browserInfoReceived = false;

        /// <summary>
        /// Both read saved trajectory settings rather than asking the script for the current map
        /// state.
        /// </summary>
        public int GetMapZoom()
        {
            return (AppSettings.Trajectory.MapZoom.Value);
        }

        public string GetMapCenter()
        {
            return (AppSettings.Trajectory.MapCenter.Value);
        }

        /// <summary>
        /// Starts from altitude 0 and speed 10 and lets every subscriber adjust the same object in
        /// turn. The result is formatted with invariant culture as two space-separated numbers, so
        /// unchanged defaults come back as "0 10" and fractions always use a dot.
        /// </summary>
        public string GetWaypointDefaults()
        {
            var waypointDefaults = new WaypointDefaults
            {
                Altitude = 0,
                Speed = 10
            };
            if (WaypointDefaultsRequestHandler != null)
                WaypointDefaultsRequestHandler(waypointDefaults);
            return (string.Format(CultureInfo.InvariantCulture, "{0} {1}", waypointDefaults.Altitude, waypointDefaults.Speed));
        }

        /// <summary>
        /// Same scheme with radius 1000, giving "0 1000" when no subscriber changes it.
        /// </summary>
        public string GetJammerDefaults()
        {
            var jammerDefaults = new JammerDefaults
            {
                Altitude = 0,
                Radius = 1000
            };
            if (JammerDefaultsRequestHandler != null)
                JammerDefaultsRequestHandler(jammerDefaults);
            return (string.Format(CultureInfo.InvariantCulture, "{0} {1}", jammerDefaults.Altitude, jammerDefaults.Radius));
        }

        /// <summary>
        /// Fixed values that match the starting defaults above; subscriber changes made through the
        /// default events do not affect them.
        /// </summary>
        public double GetDefSpeed()
        {
            return (10);
        }

        public double GetDefAltitude()
        {
            return (0);
        }

        /// <summary>
        /// Each On method forwards its arguments unchanged to the matching event and does nothing
        /// when no handler is attached.
        /// </summary>
        public void OnWebPageReady()
        {
            if (WebPageReady != null)
                WebPageReady();
        }

        public void OnWaypointInserted(int index, double lat, double lon, double alt, double speed)
        {
            if (WaypointInserted != null)
                WaypointInserted(index, lat, lon, alt, speed);
        }

        public void OnWaypointMoved(int index, double lat, double lon)
        {
            if (WaypointMoved != null)
                WaypointMoved(index, lat, lon);
        }

        public void OnWaypointSelectionChanged(int index, bool selected)
        {
            if (WaypointSelectionChanged != null)
                WaypointSelectionChanged(index, selected);
        }

        public void OnRouteBuildStarted()
        {
            if (RouteBuildStarted != null)
                RouteBuildStarted();
        }

        /// <summary>
        /// curr and max are passed on exactly as the caller gives them, with no range check.
        /// </summary>
        public void OnRouteBuildProgress(int curr, int max)
        {
            if (RouteBuildProgress != null)
                RouteBuildProgress(curr, max);
        }

        public void OnRouteBuildFinished(string status)
        {
            if (RouteBuildFinished != null)
                RouteBuildFinished(status);
        }

        /// <summary>
        /// The trajectory arrives as one string, and parsing it is left to the subscribers.
        /// </summary>
        public void OnRouteReady(string strTrajectory)
        {
            if (RouteReady != null)
                RouteReady(strTrajectory);
        }

        public void OnElevationReady(string strElevations)
        {
            if (ElevationReady != null)
                ElevationReady(strElevations);
        }

        public void OnElevationFailed()
        {
            if (ElevationFailed != null)
                ElevationFailed();
        }

        /// <summary>
        /// Only the first call is logged; later calls are ignored even if the info differs.
        /// </summary>
        public void OnBrowserInfo(string info)
        {
            if (!browserInfoReceived)
            {
                Log.Message(string.Format("Browser info from JS: {0}", info));
                browserInfoReceived = true;
            }
        }
    }
}
