/*
 * Polls a GSG unit for a given RSG record type, keeps the chosen fields by their comma-separated
 * position, and returns the result only when it has changed. The header lists the same fields
 * through the base class formatter. Init clears the remembered record, so the first record after
 * it is always returned. The field traits are shared by all instances because they are static.
 */
using System;
using System.Collections.Generic;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Recorder
{
	public class OldStyleRsgLogRetriever : LogRetrieverBase<RsgLogFieldType>
	{
		private readonly GsgUnitRecordSource.RsgType logRecordType;
        private string previousRsgString = string.Empty;
        private static readonly RsgLogFieldTraits rsgFieldTraits = new RsgLogFieldTraits();

		public OldStyleRsgLogRetriever(IEnumerable<RsgLogFieldType> fieldsToInclude, GsgUnitRecordSource.RsgType logRecordType)
            : base(fieldsToInclude, rsgFieldTraits, 0.5)
		{
			this.logRecordType = logRecordType;
		}

        public override void Init(GsgUnit gsgUnit)
        {
            // Only the remembered record is cleared; the base class's Init is not called here.
            previousRsgString = string.Empty;
        }

        public override string GetHeader(GsgUnit gsgUnit)
        {
            return GetFormattedHeader(fieldsIncluded);
        }

        public override string GetLog(GsgUnit gsgUnit)
        {
            return QueryRsgOfType(gsgUnit, logRecordType);
        }

        private string QueryRsgOfType(GsgUnit gsgUnit, GsgUnitRecordSource.RsgType type)
        {
            string qryResult = gsgUnit.QueryRsg(type);
            if (!string.IsNullOrEmpty(qryResult))
            {
                qryResult = FilterRsgStream(qryResult, fieldsIncluded);
                // The check runs on the filtered string, so changes in fields that were not
                // selected never produce a new record.
                if (!qryResult.Equals(previousRsgString, StringComparison.Ordinal))
                {
                    previousRsgString = qryResult;
                    // The stored value has no line ending; NewLine is added only to the returned
                    // copy.
                    return qryResult + NewLine;
                }
            }
            return null;
        }

        /// <summary>
        /// For input "a,b,c" and fields at positions 2, 0 and 5 the result is "c",
        /// CommaSpaceDelimiter, "a", CommaSpaceDelimiter, FieldNotAvailable; the field order
        /// follows fields, not the input.
        /// </summary>
        private static string FilterRsgStream(string input, IEnumerable<RsgLogFieldType> fields)
        {
            string filtered = "";
            // StringSplitOptions.None keeps empty fields, so positions stay aligned, e.g. "a,,c"
            // still has "c" at position 2.
            string[] inputFields = input.Split(new string[] { "," }, StringSplitOptions.None);

            // Extract fields and filter according to selected fields
            bool first = true;
        	foreach (var field in fields)
			{
				if (!first)
				{
					filtered += CommaSpaceDelimiter;
				}

				int fieldPosition = field.GetOldStyleFieldPosition();
				// Negative positions and positions past the end of the record both give
				// FieldNotAvailable rather than throwing.
				if (fieldPosition >= 0 && fieldPosition < inputFields.Length)
				{
					filtered += inputFields[fieldPosition];
				}
				else
				{
					filtered += FieldNotAvailable;
				}

				first = false;
			}

            return filtered;
        }
	}
}
