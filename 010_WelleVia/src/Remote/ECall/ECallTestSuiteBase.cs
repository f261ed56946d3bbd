/*
 * Base for suites built from other tests, flattening their step sequences lazily into one in list
 * order, so a later test's steps are produced only after all steps of earlier tests.
 */
using System.Collections.Generic;

namespace WelleVia.Remote.ECall {
	internal abstract class ECallTestSuiteBase : ECallTestBase {

		public ECallTestSuiteBase(IECallLogger logger) : base (logger) {
			
		}

		protected IEnumerable<IECallCommand> Concatenate(List<IEnumerable<IECallCommand>> tests) {
			foreach (var test in tests)
				foreach (var step in test)
					yield return step;
		}

		private IEnumerable<IECallCommand> Concatenate(params IEnumerable<IECallCommand>[] tests) {
			foreach (var test in tests)
				foreach (var step in test)
					yield return step;
		}
	}
}
