/*
 * Polls a device's advanced logs and reformats each record for the recorder. Init must run first.
 * It checks the firmware and reads the device's header for the log type. It maps each selected
 * field to its column index there, and it builds the output header, which later calls use as the
 * initialized flag. GetLog then repeats log queries and reorders the comma-separated values of
 * each returned line into the selected field order. Fields missing from a line are filled with
 * placeholders, so the rows stay aligned with the header. Subclasses choose the log type, the
 * filter string and per-line processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalriTiaAppUtilities.Time;
using WelleVia.Remote.Device.Core;
using WelleVia.Translation;

// ReSharper disable UsePatternMatching

namespace WelleVia.Remote.Recorder
{
	public abstract class LogRetrieverBase<FieldType> : ILogRetriever
	{
		protected const string FieldNotAvailable = "<N/A>";
		protected const string FieldNotFound = "<Not_found>";
		protected const string CommaNoSpaceDelimiter = ",";
		protected const string CommaSpaceDelimiter = ", ";
		protected IEnumerable<FieldType> fieldsIncluded;
		protected IFieldTraits<FieldType> fieldTraits;
		private readonly TimeIntervalTracker retrievalTimer;
		private readonly ITimeProvider timeProvider = new MonotonicPreciseTimeMachine();
		/// <summary>
		/// The filter over registered fields is a deferred LINQ query, so it is re-run over the
		/// caller's sequence every time fieldsIncluded is enumerated.
		/// </summary>
		protected LogRetrieverBase(IEnumerable<FieldType> fieldsIncluded, IFieldTraits<FieldType> fieldTraits, double retrieveInterval)
		{
			this.fieldsIncluded = fieldsIncluded.Where(fieldType => fieldTraits.IsRegistered(fieldType));
			this.fieldTraits = fieldTraits;
			retrievalTimer = new TimeIntervalTracker(retrieveInterval);
		}

		/// <summary>
		/// Measured on a monotonic clock, so changes to the wall clock do not shift the retrieval
		/// schedule.
		/// </summary>
		public bool IsTimeToRetrieve()
		{
			return retrievalTimer.CheckInterval(timeProvider.Time, true);
		}

		public abstract void Init(GsgUnit gsgUnit);
		public abstract string GetHeader(GsgUnit gsgUnit);
		public abstract string GetLog(GsgUnit gsgUnit);

		protected static readonly string NewLine = Environment.NewLine;
		protected readonly Exception notInitializedException = new Exception("Advanced log retriever must be initialized!");

		/// <summary>
		/// Splits only on commas and trims each value, so "a, b ,c" gives ["a", "b", "c"]. Empty
		/// values are kept, which preserves column positions.
		/// </summary>
		protected static IList<string> SplitStringToFields(string line)
		{
			var splitted = line.Split(new[] {CommaNoSpaceDelimiter}, StringSplitOptions.None);
			var trimmed = splitted
				.Select(s => s.Trim())
				.ToList();
			return trimmed;
		}

		protected static string JoinFieldsToString(IList<string> fields)
		{
			return string.Join(CommaSpaceDelimiter, fields);
		}

		protected string GetFormattedHeader(IEnumerable<FieldType> fields)
		{
			// Labels "Sat" and "SNR" give "<Sat>, <SNR>" followed by a newline.
			return string.Join(CommaSpaceDelimiter, fields.Select(type => $"<{this.fieldTraits.GetLabel(type)}>")) + NewLine;
		}
	}

	public class AdvancedLogRetriever<FieldType> : LogRetrieverBase<FieldType>
	{
		/// <summary>
		/// Column index of each selected field in the device's header; -1 means the header lacked
		/// that field's id.
		/// </summary>
		private readonly Dictionary<FieldType, int> fieldPositions;
		/// <summary>
		/// Null until Init succeeds. GetHeader and GetLog throw while it is null.
		/// </summary>
		private string header;
		private readonly string logType;

		public AdvancedLogRetriever(
			string logTypeStr,
			IEnumerable<FieldType> fieldsToInclude,
			IFieldTraits<FieldType> fieldTraits,
			double retrieveInterval) : base(fieldsToInclude, fieldTraits, retrieveInterval)
		{
			this.logType = logTypeStr;
			this.fieldPositions = new Dictionary<FieldType, int>();
		}

		protected enum FieldExtractResult
		{
			Ok,
			FieldNotAvailable,
			FieldNotFound,
			FieldNumbersDontMatch
		}

		protected class FieldExtractionError : Exception
		{
			private readonly FieldType fieldId;
			private readonly FieldExtractResult extractResult;

			public FieldExtractResult ExtractError
			{
				get { return extractResult; }
			}

			public FieldExtractionError(FieldType fieldId, FieldExtractResult extractResult)
			: base(string.Format("Field '{0}': {1}", fieldId, extractResult))
			{
				this.fieldId = fieldId;
				this.extractResult = extractResult;
			}
		}

		/// <summary>
		/// Clearing first lets Init be called again, for example on another unit, without stale
		/// positions. A firmware version below 6.7.0 throws before the device is queried.
		/// </summary>
		public override void Init(GsgUnit gsgUnit)
		{
			fieldPositions.Clear();

			// Check the firmware is capable of advanced log
			GsgFirmwareVersion.CheckVersionThrowable(gsgUnit.FirmwareVersion,
				GsgFirmwareVersion.CompareType.GreaterEqual,
				new GsgFirmwareVersion(6, 7, 0),
				WelleViaTranslation.ErrAdvancedLogCantBeUsedWithCurrentFirmware());

			string advancedLogHeader = gsgUnit.QueryAdvancedLogHeader(this.logType);
			IList<string> advancedLogHeaderFields = SplitStringToFields(advancedLogHeader);

			// map fields to positions
			foreach (FieldType field in fieldsIncluded)
			{
				var headerFieldIndex = advancedLogHeaderFields.IndexOf(fieldTraits.GetId(field));
				if (headerFieldIndex >= 0)
				{
					fieldPositions[field] = headerFieldIndex;
				}
				else
				{
					// -1 fails the range check in ExtractField, so such fields come out as "<N/A>"
					// in every row.
					fieldPositions[field] = -1;
				}
			}

			// Generate formatted record header
			header = GetFormattedHeader(fieldsIncluded);
		}

		public override string GetHeader(GsgUnit gsgUnit)
		{
			CheckInitializedException();
			return this.header;
		}

		/// <summary>
		/// Queries repeat until one response contains no non-empty lines. At most 20 queries are
		/// made per call, because the pre-decrement runs 20 times, from 19 down to 0.
		/// </summary>
		public override string GetLog(GsgUnit gsgUnit)
		{
			CheckInitializedException();

			var stringBuilder = new StringBuilder();
			// 1
			string logFilterString = this.GetLogFilterString();

			// single request/response call can return MAX 31 lines
			// thus, we need to do N requests
			// we'll do them on per-retrieve-time basis
			// terminate if we receive <OK> without <LINE>s
			int notemptyLines = 20; // To avoid endless loop, no more than "notemptyLines" requests are made at once!
			while ((--notemptyLines) >= 0)
			{
				// 2
				var receiverHardwareSatsInfo = gsgUnit.QueryAdvancedLog(this.logType, logFilterString);

				// parse the lines content
				// NOTE: lines in log with empty strings will be omitted later, in "LogRetrieval.RetrieveLog()" call, OnRecordsFromDeviceReceived event handler
				IList<string> lines = receiverHardwareSatsInfo.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
				if (lines.Count == 0)
				{
					// we are finished
					break;
				}

				foreach (var line in lines)
				{
					// 3
					var lineFields = SplitStringToFields(line);

					// 4
					var logStringFormattedForTheRecorder = ProcessLogFields(lineFields);

					stringBuilder.AppendLine(logStringFormattedForTheRecorder);
				}
			}

			return stringBuilder.ToString();
		}

		/// <summary>
		/// Null means no filter; subclasses override this to narrow the records the device returns.
		/// </summary>
		protected virtual string GetLogFilterString()
		{
			return null;
		}

		protected virtual string ProcessLogFields(IList<string> fieldValues)
		{
			var validFieldValues = FilterFields(fieldValues);
			return JoinFieldsToString(validFieldValues);
		}

		private void CheckInitializedException()
		{
			if (header == null)
				throw this.notInitializedException;
		}

		/// <summary>
		/// A field with no stored position gives FieldNotFound. A stored position outside the line,
		/// such as index 3 in a three-value line, or -1, gives FieldNotAvailable.
		/// </summary>
		protected FieldExtractResult ExtractField(FieldType field, IList<string> fieldValues, out string fieldValue)
		{
			int fieldValuePosition;
			var fieldNumberMatches = this.fieldPositions.TryGetValue(field, out fieldValuePosition);

			if (fieldNumberMatches)
			{
				if (fieldValuePosition >= 0 && fieldValuePosition < fieldValues.Count)
				{
					fieldValue = fieldValues[fieldValuePosition];
					return FieldExtractResult.Ok;
				}
				else
				{
					fieldValue = null;
					return FieldExtractResult.FieldNotAvailable;
				}
			}
			else
			{
				fieldValue = null;
				return FieldExtractResult.FieldNotFound;
			}
		}

		protected string ExtractFieldThrowable(FieldType field, IList<string> fieldValues)
		{
			string fieldValue;
			FieldExtractResult result = ExtractField(field, fieldValues, out fieldValue);
			if (result != FieldExtractResult.Ok)
			{
				throw new FieldExtractionError(field, result);
			}

			return fieldValue;
		}

		/// <summary>
		/// Produces exactly one value per selected field, in header order, so every row has as many
		/// columns as the header.
		/// </summary>
		protected IList<string> FilterFields(IList<string> fieldValues)
		{
			var validFieldValues = new List<string>();

			foreach (var field in this.fieldsIncluded)
			{
				string fieldValue;
				FieldExtractResult extractResult = ExtractField(field, fieldValues, out fieldValue);
				switch (extractResult)
				{
					case FieldExtractResult.Ok:
						validFieldValues.Add(fieldValue);
						break;
					case FieldExtractResult.FieldNotAvailable:
						validFieldValues.Add(FieldNotAvailable);
						break;
					case FieldExtractResult.FieldNotFound:
					case FieldExtractResult.FieldNumbersDontMatch:
					default:
						validFieldValues.Add(FieldNotFound);
						break;
				}
			}

			return validFieldValues;
		}
	}
}
