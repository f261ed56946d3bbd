namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// Which week box of a week/seconds panel is edited: the full week number, or the rolled-over
    /// week together with its roll-over period.
    /// </summary>
    internal enum WeekEditMode
    {
        Full,
        Mod
    }
}
