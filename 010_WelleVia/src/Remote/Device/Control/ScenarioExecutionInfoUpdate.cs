/*
 * Snapshot of scenario execution state: whether signal generation is active and whether that
 * changed, plus GPS and optional UTC scenario time. Each TimeStamp stores scenario time with the
 * monotonic moment of the update, so callers can extrapolate current scenario time without asking
 * the device again.
 */
using System;

namespace WelleVia.Remote.Device.Control
{
	public struct ScenarioExecutionInfoUpdate
	{
		public bool SignalGenerationIsActive;
		public bool SignalGenerationIsActiveChanged;
		public TimeStamp TimeGps;
		public TimeStamp? TimeUtc;

		public bool AtAlmostFinishedTimePoint;

		public struct TimeStamp
		{
			public TimeSpan ScenarioElapsedTime;
			public DateTime ScenarioDateTime;
			public DateTime ScenarioDateTimeInfoUpdateMonotonicTime;

			public void Set(TimeSpan scenarioElapsedTime, DateTime scenarioDateTime, DateTime updateMonotonicTimestamp)
			{
				ScenarioElapsedTime = scenarioElapsedTime;
				ScenarioDateTime = scenarioDateTime;
				ScenarioDateTimeInfoUpdateMonotonicTime = updateMonotonicTimestamp;
			}

			public DateTime GetExtrapolatedScenarioDateTime(DateTime currentMonotonicTime)
			{
				var monotonicTimeDiff = currentMonotonicTime - ScenarioDateTimeInfoUpdateMonotonicTime;
				var extrapolatedTime = ScenarioDateTime + monotonicTimeDiff;
				return extrapolatedTime;
			}

			/// <summary>
			/// Both values advance by the same monotonic delta, e.g. update at 100 s with date
			/// 12:00:00 and elapsed 30 s; asked at 105 s it returns 12:00:05 and elapsed 35 s.
			/// </summary>
			public DateTime GetExtrapolatedScenarioDateTime(DateTime currentMonotonicTime, out TimeSpan elapsedTime)
			{
				var monotonicTimeDiff = currentMonotonicTime - ScenarioDateTimeInfoUpdateMonotonicTime;
				elapsedTime = ScenarioElapsedTime + monotonicTimeDiff;
				var extrapolatedTime = ScenarioDateTime + monotonicTimeDiff;
				return extrapolatedTime;
			}
		}
	}
}
