namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamSignalsBeidou : ScenParamSatellitesCount
    {
        /// <summary>
        /// Range -1 to 16, default 0. A value of 0 is written as empty text.
        /// </summary>
        public ScenParamSignalsBeidou() : base("BeiDouSatellites", -1, 16, 0) {}
    }
}
