namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Which boxes of a week/seconds panel give the seconds: seconds of week alone, or hour of
    /// week plus seconds of hour.
    /// </summary>
    internal enum SecondsEditMode
    {
        SecondsOfWeek,
        HourOfWeekSecondOfHour
    }
}
