/*
 * Retrieves the "RSG" advanced log through the shared retriever with a 0.2 interval. The device is
 * asked only for the RSG record types that were selected.
 */
using System.Collections.Generic;
using WelleVia.Remote.Device.Core;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Remote.Recorder
{
	public class AdvancedRsgLogRetriever : AdvancedLogRetriever<RsgLogFieldType>
	{
		private static readonly RsgLogFieldTraits rsgFieldTraits = new RsgLogFieldTraits();
		private readonly GsgUnitRecordSource.RsgType logRecordTypes;

		public AdvancedRsgLogRetriever(IEnumerable<RsgLogFieldType> fieldsToInclude, GsgUnitRecordSource.RsgType logRecordTypes)
			: base("RSG", fieldsToInclude, rsgFieldTraits, 0.2)
		{
			this.logRecordTypes = logRecordTypes;
		}

		/// <summary>
		/// Both flags set give "CENTER,ANTENNA". Neither set gives an empty string, not the null
		/// that means no filter in the base class.
		/// </summary>
		protected override string GetLogFilterString()
		{	
			IList<string> tokens = new List<string>();

			if (this.logRecordTypes.HasFlag(GsgUnitRecordSource.RsgType.center))
				tokens.Add("CENTER");

			if (this.logRecordTypes.HasFlag(GsgUnitRecordSource.RsgType.antenna))
				tokens.Add("ANTENNA");

			string filter = string.Join(",", tokens);
			return filter;
		}
	}
}
