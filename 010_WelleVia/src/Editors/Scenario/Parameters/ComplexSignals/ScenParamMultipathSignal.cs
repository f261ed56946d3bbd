/*
 * Defines one multipath signal entry as ten named parameters: a channel number plus offset, change
 * and interval values for range, Doppler and power. The constructor creates each parameter and
 * stores it in a property for typed access. It then registers the same reference with the
 * inherited Add, so callers can reach each value either by name through the properties or through
 * the base collection.
 */
using TalriTiaAppUtilities.ObnevelLog;
using WelleVia.Utils.Parameters;

namespace WelleVia.Editors.Scenario.Parameters.ComplexSignals
{
    public class ScenParamMultipathSignal : ScenParamComplexSignal
    {
        #region Public Properties

        /// <summary>
        /// Only the constructor assigns these properties, so each one keeps pointing at the object
        /// that was passed to Add.
        /// </summary>
        public ParamInteger Channel { get; private set; }
        public ParamDouble RangeOffset { get; private set; }
        public ParamDouble RangeChange { get; private set; }
        public ParamDouble RangeInterv { get; private set; }
        public ParamDouble DopplerOffset { get; private set; }
        public ParamDouble DopplerChange { get; private set; }
        public ParamDouble DopplerInterv { get; private set; }
        public ParamDouble PowerOffset { get; private set; }
        public ParamDouble PowerChange { get; private set; }
        public ParamDouble PowerInterv { get; private set; }

        #endregion

        #region Ctor
        /// <summary>
        /// Each step upcasts to the base parameter type before calling Add, so the argument's
        /// static type decides which Add overload is bound. The Add calls follow property order,
        /// from channel to power interval.
        /// </summary>
        public ScenParamMultipathSignal()
        {
            var channel = new ScenParamInteger("mpChannel", 1, 32);
            ParamInteger intParam = channel;
            Channel = channel;
            Add(intParam);
            var param = new ScenParamDouble("rangeOffset", -999, 999, 0);
            ParamDouble doubleParam = param;
            RangeOffset = param;
            Add(doubleParam);
            var scenParamDouble = new ScenParamDouble("rangeChange", -99, 99, 0);
            ParamDouble paramDouble = scenParamDouble;
            RangeChange = scenParamDouble;
            Add(paramDouble);
            // All three interval parameters get 0, 600, 0. The Doppler offset and change share one
            // set of numbers, as do the power offset and change, while range offset and change
            // differ.
            var scenParamDouble1 = new ScenParamDouble("rangeInterval", 0, 600, 0);
            ParamDouble paramDouble1 = scenParamDouble1;
            RangeInterv = scenParamDouble1;
            Add(paramDouble1);
            var scenParamDouble2 = new ScenParamDouble("dopplerOffset", -99.99, 99.99, 0);
            ParamDouble paramDouble2 = scenParamDouble2;
            DopplerOffset = scenParamDouble2;
            Add(paramDouble2);
            var scenParamDouble3 = new ScenParamDouble("dopplerChange", -99.99, 99.99, 0);
            ParamDouble paramDouble3 = scenParamDouble3;
            DopplerChange = scenParamDouble3;
            Add(paramDouble3);
            var scenParamDouble4 = new ScenParamDouble("dopplerInterval", 0, 600, 0);
            ParamDouble paramDouble4 = scenParamDouble4;
            DopplerInterv = scenParamDouble4;
            Add(paramDouble4);
            var scenParamDouble5 = new ScenParamDouble("powerOffset", -30, 6, 0);
            ParamDouble paramDouble5 = scenParamDouble5;
            PowerOffset = scenParamDouble5;
            Add(paramDouble5);
            var scenParamDouble6 = new ScenParamDouble("powerChange", -30, 6, 0);
            ParamDouble paramDouble6 = scenParamDouble6;
            PowerChange = scenParamDouble6;
            Add(paramDouble6);
            var scenParamDouble7 = new ScenParamDouble("powerInterval", 0, 600, 0);
            ParamDouble paramDouble7 = scenParamDouble7;
            PowerInterv = scenParamDouble7;
            Add(paramDouble7);
        }
        #endregion
    }
}
