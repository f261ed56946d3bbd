/*
 * Start-wait data from an NTP query, converting between UTC and GPS time by adding or removing the
 * leap-second count.
 */
using System;

namespace WelleVia.Remote.Device.Control
{
	public struct ScenarioStartWaitInfo
	{
		public readonly DateTime NtpDateTimeUtc;
		public readonly int LeapSeconds;
		public readonly DateTime WaitTillTimeGps;
		public readonly DateTime? ScenarioStartTime;

		/// <summary>
		/// A missing scenario start time marks the scenario as NTP driven.
		/// </summary>
		public bool IsNtpScenario => ScenarioStartTime == null;
		/// <summary>
		/// With 18 leap seconds, UTC 12:00:00 becomes GPS 12:00:18.
		/// </summary>
		public DateTime CurrentNtpDateTimeGps => NtpDateTimeUtc.AddSeconds(LeapSeconds);
		public DateTime WaitTillTimeUtc => WaitTillTimeGps.AddSeconds(-LeapSeconds);

		public ScenarioStartWaitInfo(DateTime ntpDateTimeUtc, int leapSeconds, DateTime waitTillTimeGps, DateTime? scenarioStartTimeGps)
		{
			NtpDateTimeUtc = ntpDateTimeUtc;
			LeapSeconds = leapSeconds;
			WaitTillTimeGps = waitTillTimeGps;
			ScenarioStartTime = scenarioStartTimeGps;
		}
	}
}
