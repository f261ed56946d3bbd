/*
 * Pairs a value read from a remote device with the local monotonic time it is taken to describe,
 * so the value can later be projected forward. The CreateForQuery overloads time the calls through
 * the supplied monotonic clock and stamp the result at the midpoint of the measured interval.
 * GetExtrapolatedRemoteTime hands the elapsed monotonic time to a single extrapolator shared by
 * every instantiation.
 */
using System;
using TalriTiaAppUtilities.Units;

namespace WelleVia.Remote.Device.Control
{
	public struct RemoteTimeStamp<T>
	{
		private static readonly TimeStampExtrapolator extrapolator = new TimeStampExtrapolator();

		public T RemoteDateTime;
		public DateTime MonotonicTimeStamp;

		public RemoteTimeStamp(T remoteDateTime, DateTime monotonicTimeStamp)
		{
			RemoteDateTime = remoteDateTime;
			MonotonicTimeStamp = monotonicTimeStamp;
		}

		public T GetExtrapolatedRemoteTime(DateTime currentMonotonicTime)
		{
			var monotonicTimeDelta = currentMonotonicTime - MonotonicTimeStamp;
			// The explicit cast throws InvalidCastException at runtime if the shared extrapolator
			// does not implement ITimeStampExtrapolator for this T.
			var extrapolatedDateTime = ((ITimeStampExtrapolator<T>)(object)extrapolator).Extrapolate(RemoteDateTime, monotonicTimeDelta);
			return extrapolatedDateTime;
		}

		public static RemoteTimeStamp<T> CreateForQuery(Func<T> queryExecutor, Func<DateTime> monotonicTimeProvider)
		{
			var queryStartMonotonicTime = monotonicTimeProvider();
			var result = queryExecutor();
			var queryEndMonotonicTime = monotonicTimeProvider();

			var spanOverQuery = queryEndMonotonicTime - queryStartMonotonicTime;
			// The stamp is half the span past the start, e.g. start 10.000 s and end 10.040 s give
			// 10.020 s.
			var timeStampForResult = queryStartMonotonicTime + TimeUtils.DivideTimeSpan(spanOverQuery, 2);
			var timedResult = new RemoteTimeStamp<T>(result, timeStampForResult);
			return timedResult;
		}

		public static RemoteTimeStamp<T> CreateForQuery(Action writeExecutor, Func<T> readExecutor, Func<DateTime> monotonicTimeProvider)
		{
			var queryStartMonotonicTime = monotonicTimeProvider();
			writeExecutor();
			var writeEndMonotonicTime = monotonicTimeProvider();
			var result = readExecutor();

			// Only the write is timed, so the read's duration does not shift the stamp.
			var spanOverQuery = writeEndMonotonicTime - queryStartMonotonicTime;
			var timeStampForResult = queryStartMonotonicTime + TimeUtils.DivideTimeSpan(spanOverQuery, 2);
			var timedResult = new RemoteTimeStamp<T>(result, timeStampForResult);
			return timedResult;
		}
	}
}
