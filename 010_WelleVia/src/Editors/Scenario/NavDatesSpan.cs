/*
 * Builds a time window around a scenario: it opens a look-back interval before the start, never
 * earlier than a minimum limit (GPS start by default), and closes at start plus duration.
 */
using System;

namespace WelleVia.Editors.Scenario
{
  public class NavDatesSpan
  {
    public static readonly DateTime GpsStartTime = new DateTime(1980, 1, 1);
    public static readonly TimeSpan DefaultLookBackInterval = new TimeSpan(3, 0, 0);

    private readonly DateTime scenarioStartTime;
    private readonly TimeSpan scenarioDuration;
    private readonly DateTime beginTime;
    private readonly DateTime endTime;

    public DateTime Begin => beginTime;
    public DateTime End => endTime;

    /// <summary>
    /// Rounds up, so a window of 26.5 hours reports 27.
    /// </summary>
    public int FullHours => (int)Math.Ceiling((endTime - beginTime).TotalHours);
    /// <summary>
    /// Counts the calendar dates touched, both ends included: 23:00 to 01:00 the next day gives 2.
    /// </summary>
    public int FullDays => 1 + (int)(endTime.Date - beginTime.Date).TotalDays;

    public NavDatesSpan(DateTime scenarioStartTime, TimeSpan scenarioDuration,
                        TimeSpan? lookBackInterval = null, DateTime? minLimit = null)
    {
      var min_limit = minLimit ?? GpsStartTime;
      if (scenarioStartTime < min_limit) //GPS start
      {
        throw new ArgumentOutOfRangeException("scenarioStartTime",
                                              "Start time is less than minimal allowed");
      }
      this.scenarioStartTime = scenarioStartTime;
      this.scenarioDuration = scenarioDuration;

      var look_back = lookBackInterval ?? DefaultLookBackInterval;
      beginTime = scenarioStartTime - look_back;
      // Clamping keeps Begin at or after the limit. A 02:00 start on the limit day with the
      // default 3-hour look-back begins at 00:00 that day, not on the day before.
      if (beginTime < min_limit)
        beginTime = min_limit;
      endTime = scenarioStartTime + scenarioDuration;
    }
  }
}
