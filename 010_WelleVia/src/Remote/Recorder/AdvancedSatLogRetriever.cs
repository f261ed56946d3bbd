/*
 * Retrieves the "SAT" advanced log through the shared retriever at an interval of 1.0, using the
 * satellite field descriptions and no filter.
 */
using System.Collections.Generic;
using WelleVia.Remote.Device.Core;
using GsgNavMsgDotNet;

namespace WelleVia.Remote.Recorder
{
	public class AdvancedSatLogRetriever : AdvancedLogRetriever<SatelliteLogFieldType>
	{
		public AdvancedSatLogRetriever(IEnumerable<SatelliteLogFieldType> fieldsToInclude)
			: base("SAT", fieldsToInclude, SatellitesLogFieldDescription.Instance, 1.0) { }

		protected override string GetLogFilterString()
		{
			return null;
		}
	}
}
