/*
 * Retrieves the "NAVMSG" advanced log and, unless decoding is turned off, adds a readable decoding
 * below each record. Every enum field is requested, and the base class drops those that are not
 * registered. Each record is first written as the usual comma-separated row. Then the satellite,
 * signal, subframe, page and message fields are extracted strictly, and the message is decoded
 * with the message format field or a per-satellite default. Extraction, parse and decoding errors
 * become text lines in the output instead of stopping retrieval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalriTiaAppUtilities.ComPort;
using WelleVia.Remote.Device.Core;
using WelleVia.Translation;
using GsgNavMsgDotNet;

namespace WelleVia.Remote.Recorder
{
    public class AdvancedNavMsgLogRetriever : AdvancedLogRetriever<NavMsgFieldType>
    {
        private readonly bool dontDecodeData;

        private static string logId = "NAVMSG";
        private static readonly IEnumerable<NavMsgFieldType> allFields = Enum.GetValues(typeof(NavMsgFieldType)).Cast<NavMsgFieldType>();
        private static double retrieveInterval = 2.0;

        /// <summary>
        /// The base Init checks 6.7.0 and queries the header first, so units older than 6.7.5 fail
        /// only after that query.
        /// </summary>
        public override void Init(GsgUnit gsgUnit)
        {
            base.Init(gsgUnit);

            // check min version of the unit
            GsgFirmwareVersion.CheckVersionThrowable(gsgUnit.FirmwareVersion,
               GsgFirmwareVersion.CompareType.GreaterEqual,
               new GsgFirmwareVersion(6, 7, 5),
               WelleViaTranslation.ErrAdvancedNavMsgLogCantBeUsedWithCurrentFirmware());
        }

        public AdvancedNavMsgLogRetriever(bool dontDecodeData)
            : base(logId, allFields, NavMsgLogFieldDescription.Instance, retrieveInterval)
        {
            this.dontDecodeData = dontDecodeData;
        }
        
        #region Log processing

        /// <summary>
        /// The comma-separated row is always appended first. An error caught below only adds an
        /// error line after whatever text was already built.
        /// </summary>
        protected override string ProcessLogFields(IList<string> fieldValues)
        {
            var sb = new System.Text.StringBuilder();

            try
            {
                var validFieldValues = FilterFields(fieldValues);
                var fields = JoinFieldsToString(validFieldValues);
                sb.Append(fields);

                // extract fields (will throw an exception if any field is missing) 
                if (!dontDecodeData)
                {
                    sb.Append(Environment.NewLine);

                    var satId = ExtractFieldThrowable(NavMsgFieldType.SatelliteId, fieldValues);
                    var signalType = ExtractFieldThrowable(NavMsgFieldType.SignalType, fieldValues);
                    var subframeId = ExtractFieldThrowable(NavMsgFieldType.SubframeId, fieldValues);
                    var pageId = ExtractFieldThrowable(NavMsgFieldType.PageId, fieldValues);
                    var message = ExtractFieldThrowable(NavMsgFieldType.Message, fieldValues);

                    int subframeNumber, pageNumber;
                    // Both ids are parsed before anything else is appended, so a bad id produces
                    // only the error line and no partial decoded block.
                    ParseSubframeAndPage(subframeId, pageId, out subframeNumber, out pageNumber);

                    sb.AppendLine($@"Satellite: {satId}");
                    sb.AppendLine($@"Signal type: {signalType}");

                    try
                    {
                        string str;
                        FieldExtractResult extractResult = ExtractField(NavMsgFieldType.MessageFormat, fieldValues, out str);
                        // An absent field or an empty position both fall back to the default
                        // format for the satellite id.
                        if (extractResult != FieldExtractResult.Ok)
                        {
                            // there's no message format defined in firmware manual, use default
                            str = NavMessageDecoder.GetDefaultMessageFormatString(satId);
                        }

                        sb.AppendLine($@"Message format: {str}");

                        var messageFormat = NavMessageDecoder.GetMessageFormatFromString(satId, str);
                        string parsedMsg = NavMessageDecoder.Decode(messageFormat, subframeNumber, pageNumber, message);

                        // concat string
                        sb.Append(parsedMsg);
                    }
                    catch (DecodingError ex)
                    {
                        sb.AppendLine($"Data decoding error: {ex.Message}");
                    }
                }
            }
            catch(FieldExtractionError ex)
            {
                sb.AppendLine($"SCPI field extraction error: {ex.Message}"); // the unit returned invalid string
            }
            catch (ParseException ex)
            {
                sb.AppendLine($"Field parse error: {ex.Message}"); // fields didn't match the expected pattern
            }

            return sb.ToString();
        }

        class ParseException : Exception
        {
            public ParseException(string msg) : base(msg) { }
        }

        /// <summary>
        /// Uses invariant-culture integer parsing, so "3" gives 3, while "0x3" or an empty string
        /// throw ParseException.
        /// </summary>
        private static void ParseSubframeAndPage(string subframe, string page, out int subframeResult, out int pageResult)
        {
            if (!int.TryParse(subframe, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out subframeResult))
            {
                throw new ParseException($"Can't parse subframe id from string '{subframe}'");
            }

            if (!int.TryParse(page, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out pageResult))
            {
                throw new ParseException($"Can't parse page id from string '{page}'");
            }
        }
        #endregion
    }
}
