/*
 * Exposes a COM-visible bridge between a map page's scripts and the trajectory editor. Getter
 * methods hand the caller the saved map zoom and center from application settings and the default
 * values for new waypoints and jammers. The default values can be overridden by event subscribers.
 * The On methods turn each incoming notification into the matching .NET event, passing arguments
 * through unchanged.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using WelleVia.Utils.Settings;
using TalriTiaAppUtilities.ObnevelLog;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
	/// <summary>
	/// AutoDual generates a dual COM interface from every public member, so adding, removing or
	/// reordering public methods changes what COM callers are bound to.
	/// </summary>
	[ComVisible(true),
	ClassInterface(ClassInterfaceType.AutoDual)]
	public class
					GmWebViewScriptsSlots
	{
		#region public types

		/// <summary>
		/// Passed by reference to WaypointDefaultsRequestHandler subscribers, who write their
		/// values into these fields; GetWaypointDefaults reads them back after the event returns.
		/// </summary>
		public class WaypointDefaults
		{
			public double Altitude;
			public double Speed;
		}

		/// <summary>
		/// Filled the same way by JammerDefaultsRequestHandler subscribers before GetJammerDefaults
		/// formats it.
		/// </summary>
		public class JammerDefaults
		{
			public double Altitude;
			public double Radius;
		}

		#region delegate events

		public delegate void	WaypointInsertedEventHandler(int index, double lat, double lon, double alt, double speed, bool select);
		public delegate void	WaypointMovedEventHandler(int index, double lat, double lon);
		public delegate void	WaypointSelectionChangedEventHandler(int index, bool selected);
		public delegate void	RouteBuildStartedEventHandler();
		public delegate void	RouteBuildProgressEventHandler(int curr, int max);
		public delegate void	RouteBuildFinishedEventHandler(string status);
		public delegate void	RouteReadyEventHandler(string strTrajectory);
		public delegate void	ElevationReadyEventHandler(string strElevation);
		public delegate void	ElevationFailedEventHandler();
		public delegate void	WaypointDefaultsRequestEventHandler(WaypointDefaults defaults);
		public delegate void	JammerDefaultsRequestEventHandler(JammerDefaults defaults);

		#endregion delegate events

		#endregion public types

		#region events

		public event Action<bool>									WebPageReady;
		public event WaypointInsertedEventHandler					WaypointInserted;
		public event WaypointMovedEventHandler						WaypointMoved;
		public event WaypointSelectionChangedEventHandler			WaypointSelectionChanged;
		public event RouteBuildStartedEventHandler					RouteBuildStarted;
		public event RouteBuildProgressEventHandler					RouteBuildProgress;
		public event RouteBuildFinishedEventHandler					RouteBuildFinished;
		public event RouteReadyEventHandler							RouteReady;
		public event ElevationReadyEventHandler						ElevationReady;
		public event ElevationFailedEventHandler					ElevationFailed;
		/// <summary>
		/// With no subscriber the built-in defaults stand; with several, each sees the previous
		/// one's writes and the last write wins.
		/// </summary>
		public event WaypointDefaultsRequestEventHandler			WaypointDefaultsRequestHandler;
		public event JammerDefaultsRequestEventHandler				JammerDefaultsRequestHandler;
		#endregion events

		#region properties

		/// <summary>
		/// Read from settings on every call, so a changed setting shows up on the next call without
		/// restarting.
		/// </summary>
		public int											GetMapZoom()
		{
			return AppSettings.Trajectory.MapZoom.Value;
		}

		public string GetMapCenter()
		{
			return AppSettings.Trajectory.MapCenter.Value;
		}
		public string GetWaypointDefaults()
		{
			// Altitude 0 and Speed 10 are returned as "0 10" unless a subscriber overwrites them.
			var defaults = new WaypointDefaults { Altitude = 0.0, Speed = 10.0 };
			WaypointDefaultsRequestHandler?.Invoke(defaults);

			// Formatted with the invariant culture, e.g. Altitude 0 and Speed 12.5 give "0 12.5",
			// whatever the current culture is. Any script that splits on the space and
			// parses a number depends on this.
			return string.Format(CultureInfo.InvariantCulture, "{0} {1}", defaults.Altitude, defaults.Speed);
		}
		public string GetJammerDefaults()
		{
			// Without a subscriber this returns "0 1000"; a handler setting Radius to 250.5 gives
			// "0 250.5".
			var defaults = new JammerDefaults { Altitude = 0.0, Radius = 1000.0 };
			JammerDefaultsRequestHandler?.Invoke(defaults);

			return string.Format(CultureInfo.InvariantCulture, "{0} {1}", defaults.Altitude, defaults.Radius);
		}

		/// <summary>
		/// Fixed at 10 and not routed through WaypointDefaultsRequestHandler, so it can differ from
		/// the speed GetWaypointDefaults reports.
		/// </summary>
		public double										GetDefSpeed()
		{
			return 10.0;
		}

		public double										GetDefAltitude()
		{
			return 0;
		}
		#endregion

		#region public methods

		/// <summary>
		/// Like the other On methods, this does nothing when the event has no subscribers.
		/// </summary>
		public void											OnWebPageReady(bool mapsAvailable)
		{
			WebPageReady?.Invoke(mapsAvailable);
		}

		public void											OnWaypointInserted(int index, double lat, double lon, double alt, double speed, bool selected)
		{
			WaypointInserted?.Invoke(index, lat, lon, alt, speed, selected);
		}

		public void											OnWaypointMoved(int index, double lat, double lon)
		{
			WaypointMoved?.Invoke(index, lat, lon);
		}

		public void											OnWaypointSelectionChanged(int index, bool selected)
		{
			WaypointSelectionChanged?.Invoke(index, selected);
		}

		public void											OnRouteBuildStarted()
		{
			RouteBuildStarted?.Invoke();
		}

		public void											OnRouteBuildProgress(int curr, int max)
		{
			RouteBuildProgress?.Invoke(curr, max);
		}

		public void											OnRouteBuildFinished(string status)
		{
			RouteBuildFinished?.Invoke(status);
		}

		public void											OnRouteReady(string strTrajectory)
		{
			RouteReady?.Invoke(strTrajectory);
		}

		public void											OnElevationReady(string strElevations)
		{
			ElevationReady?.Invoke(strElevations);
		}

		public void											OnElevationFailed()
		{
			ElevationFailed?.Invoke();
		}

		/// <summary>
		/// Static, so the flag is shared by all instances: browser info is logged only for the
		/// first call in the process, and later calls from any instance are ignored.
		/// </summary>
		static private bool browserInfoReceived = false;
		public void OnBrowserInfo(string info)
		{
			if(!browserInfoReceived)
			{
				Log.Message(string.Format("Browser info from JS: {0}", info));
				browserInfoReceived = true;
			}
		}
		#endregion public methods
	}
}
