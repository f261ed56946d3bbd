/*
 * Declares the ElevationMask double parameter with arguments -89.9, 89 and 0.
 */
namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamElevMask : ScenParamDouble
    {
        #region Ctor

        public ScenParamElevMask() : base("ElevationMask", -89.9, 89, 0) { }

        #endregion
    }
}
