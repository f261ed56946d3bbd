/*
 * Turns an ECallConfig into an ordered list of test objects, one per enabled flag, all sharing the
 * suite's logger and the configured standard. The list is built eagerly and returned whole, so
 * every test constructor runs inside GetTests, and ECallTestSensitivity and
 * ECallTestTimeToFirstFix throw there for a standard other than ECall or UNR114. The order of
 * additions fixes the run order: static accuracy modes, dynamic modes, time to first fix,
 * re-acquisition, then sensitivity.
 */
namespace WelleVia.Remote.ECall {

	internal class ECallTestSuite : LoggerMixin {

		private readonly ECallConfig config;

		public ECallTestSuite(IECallLogger logger, ECallConfig config) : base(logger) {
			this.config = config;
		}

		public System.Collections.Generic.IEnumerable<IECallTest> GetTests() {
			var result = new System.Collections.Generic.List<IECallTest>();
			
			var staticConfig = config.StaticTestsConfig;
			// The four static accuracy modes are checked only when IsAnythingEnabeled on the
			// static config returns true, and each enabled mode gets its own
			// ECallTestPositionAccuracy with the same Overrides.
			if (staticConfig.IsAnythingEnabeled()) {
				if (config.StaticTestsConfig.CombinedEnabled)
					result.Add(new ECallTestPositionAccuracy(Logger, config.Standard, ECallTestPositionAccuracy.Mode.Combined, config.StaticTestsConfig.Overrides));
				if (config.StaticTestsConfig.GalileoOnlyEnabled)
					result.Add(new ECallTestPositionAccuracy(Logger, config.Standard, ECallTestPositionAccuracy.Mode.GalileoOnly, config.StaticTestsConfig.Overrides));
				if (config.StaticTestsConfig.GpsOnlyEnabled)
					result.Add(new ECallTestPositionAccuracy(Logger, config.Standard, ECallTestPositionAccuracy.Mode.GpsOnly, config.StaticTestsConfig.Overrides));
				if (config.StaticTestsConfig.GlonassOnlyEnabled)
					result.Add(new ECallTestPositionAccuracy(Logger, config.Standard, ECallTestPositionAccuracy.Mode.GlonassOnly, config.StaticTestsConfig.Overrides));
			}

			if (config.DynamicNormalTestsConfig.Enabled)
				result.Add(new ECallTestPositionAccuracy(Logger, config.Standard, ECallTestPositionAccuracy.Mode.DynamicSimple, config.DynamicNormalTestsConfig.Overrides));
			if (config.DynamicUrbanCanyonTestsConfig.Enabled)
				result.Add(new ECallTestPositionAccuracy(Logger, config.Standard, ECallTestPositionAccuracy.Mode.DynamicUrbanCanyon, config.DynamicUrbanCanyonTestsConfig.Overrides));

			// The two signal-level variants share one Iterations value, and enabling both adds two
			// separate tests.
			if (config.TimeToFirstFixTestsConfig.Minus130DbmEnabled) 
				result.Add(new ECallTestTimeToFirstFix(Logger, config.Standard, ECallTestTimeToFirstFix.Mode.Minus130Dbm, config.TimeToFirstFixTestsConfig.Iterations));
			if (config.TimeToFirstFixTestsConfig.Minus140DbmEnabled)
				result.Add(new ECallTestTimeToFirstFix(Logger, config.Standard, ECallTestTimeToFirstFix.Mode.Minus140Dbm, config.TimeToFirstFixTestsConfig.Iterations));

			if (config.ReAcqTestsConfig.Enabled)
				result.Add(new ECallTestReAcq(Logger, config.Standard, config.ReAcqTestsConfig.Iterations, config.ReAcqTestsConfig.TimeToWaitForSolution));

			if (config.SensitivityConfig.Enabled)
				result.Add(new ECallTestSensitivity(Logger, config.Standard, config.SensitivityConfig));

			return result;
		}

	}
}
