namespace TalriTiaNmea.BaseTypes
{
    /// <summary>
    /// Fix quality field of the GGA sentence (field 6). Values are ordered from no fix upwards, so
    /// a larger value means a better fix up to RtkFloat.
    /// </summary>
    public enum FixQuality
    {
        Invalid = 0,
        SinglePointFix = 1,
        DifferentialGnssFix = 2,
        PpsFix = 3,
        RtkFixed = 4,
        RtkFloat = 5,
        DeadReckoning = 6,
        ManualInput = 7,
        Simulation = 8
    }
}
