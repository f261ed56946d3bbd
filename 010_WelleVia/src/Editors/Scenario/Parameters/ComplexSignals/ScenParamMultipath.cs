/*
 * Defines the multipath signal collection: the base receives its names and numeric settings in the
 * constructor, and CreateNewSignal returns a fresh ScenParamMultipathSignal each time it is
 * invoked.
 */
namespace WelleVia.Editors.Scenario.Parameters.ComplexSignals
{
    public class ScenParamMultipath : ScenParamComplexSignals<ScenParamMultipathSignal>
    {
        #region Ctor

        public ScenParamMultipath() : base("MultipathSignals", 0, 32, "MultiPathSignal") { }

        #endregion

        #region Overrided methods

        protected override ScenParamMultipathSignal CreateNewSignal()
        {
            return new ScenParamMultipathSignal();
        }

        #endregion
    }
}
