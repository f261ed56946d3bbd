/*
 * Dispatches NMEA text lines to per-sentence parsers keyed by the three-letter code that follows
 * the talker prefix. Message types are registered with AddMessageTypeToParse, which fills the
 * parser dictionary and the ParsedMessages set together. TryParse then looks up the code and
 * passes the CheckCrc and SkipIncomplete settings to the chosen parser. Unregistered or too-short
 * lines give null.
 */
using TalriTiaNmea.Constants;
using TalriTiaNmea.Messages;

using System;
using System.Collections.Generic;

namespace TalriTiaNmea.Services.Messages
{
    public class NmeaMsgParser
    {
        /// <summary>
        /// These are public static mutable fields, so reassigning them affects every parser built
        /// afterwards.
        /// </summary>
        public static NmeaMsgIdSet AllMessages = new NmeaMsgIdSet(NmeaMsgId.Gga, NmeaMsgId.Rmc,
            NmeaMsgId.Gsv, NmeaMsgId.Vtg, NmeaMsgId.Gsa);

        /// <summary>
        /// Passing NoMessages to the constructor registers nothing, because only a null argument
        /// falls back to AllMessages.
        /// </summary>
        public static NmeaMsgIdSet NoMessages = new NmeaMsgIdSet();

        private delegate NmeaMsg Parser(string message, bool checkCrc,
            bool skipIncomplete);

        /// <summary>
        /// There is one parser per sentence code, and it does not depend on the talker. AddParser
        /// keeps the first parser registered for a code.
        /// </summary>
        private readonly Dictionary<string, Parser> _parsers = new Dictionary<string, Parser>();

        /// <summary>
        /// By default, incomplete sentences are skipped and CheckCrc is false.
        /// </summary>
        private bool skipIncomplete = true;

        public bool CheckCrc { get; set; }

        public bool SkipIncomplete
        {
            get => skipIncomplete;
            set => skipIncomplete = value;
        }

        private NmeaMsgIdSet parsedMessages;

        public NmeaMsgIdSet ParsedMessages { get => parsedMessages; }

        public NmeaMsgParser(NmeaMsgIdSet? messagesSet = null)
        {
            AddMessageTypeToParse(messagesSet ?? AllMessages);
        }

        public NmeaMsgParser(params NmeaMsgId[] msgIdsToParse)
        {
            AddMessageTypeToParse(msgIdsToParse);
        }

        public void AddMessageTypeToParse(params NmeaMsgId[] msgIdsToParse)
        {
            foreach (var msgId in msgIdsToParse)
            {
                AddMessageTypeToParse(msgId);
            }
        }

        public void AddMessageTypeToParse(NmeaMsgIdSet messagesSet)
        {
            foreach (var msgId in messagesSet)
            {
                AddMessageTypeToParse(msgId);
            }
        }

        public void AddMessageTypeToParse(NmeaMsgId id)
        {
            // Unsupported ids, such as Unknown, are ignored without error and never enter
            // ParsedMessages.
            bool isUnsupported = false;
            if (id == NmeaMsgId.Gga)
            {
                AddParser("GGA", NmeaMsgGga.TryParse);
            }
            else if (id == NmeaMsgId.Rmc)
            {
                AddParser("RMC", NmeaMsgRmc.TryParse);
            }
            else if (id == NmeaMsgId.Gsv)
            {
                AddParser("GSV", NmeaMsgGsv.TryParse);
            }
            else if (id == NmeaMsgId.Vtg)
            {
                AddParser("VTG", NmeaMsgVtg.TryParse);
            }
            else if (id == NmeaMsgId.Gsa)
            {
                AddParser("GSA", NmeaMsgGsa.TryParse);
            }
            else
            {
                isUnsupported = true;
            }

            if (!isUnsupported)
            {
                // The set union makes a repeated registration harmless.
                parsedMessages |= id;
            }
        }

        private void AddParser(string name, Parser parser)
        {
            if (!_parsers.ContainsKey(name))
            {
                _parsers.Add(name, parser);
            }
        }

        public NmeaMsg TryParse(string message)
        {
            message = message.Trim();
            // At least six characters are needed so that characters 3 to 5 can be read as the
            // code. For example, "$GPGGA,..." yields "GGA". The lookup is case-sensitive, so
            // "$gpgga" finds no parser.
            if (message.Length < 6)
                return null;

            if (!_parsers.TryGetValue(message.Substring(3, 3), out Parser parser))
                return null;

            return parser(message, CheckCrc, SkipIncomplete);
        }
    }

    public static class NmeaMsgParserExtensions
    {
        public static void ParseStrings(this NmeaMsgParser parser,
            IEnumerable<string> nmeaStrings, Action<NmeaMsg> parsedMessagesHandler)
        {
            // Results keep input order, and the handler is called only for lines that produced a
            // message.
            foreach (string nmeaString in nmeaStrings)
            {
                var parsedMsg = parser.TryParse(nmeaString);
                if (parsedMsg != null)
                {
                    parsedMessagesHandler(parsedMsg);
                }
            }
        }
    }
}
