/*
 * Polls the unit's log query and keeps only complete NMEA lines, using an extractor that keeps
 * state between calls. Lines extracted in one call are returned as one newline-terminated block,
 * which the base class then checks for a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalriTiaAppUtilities.Converters;
using TalriTiaNmea.Services.Messages;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Recorder
{
    public class NmeaLogRetriever : GsgUnitNonBufferedLogRetriever
    {
        private readonly NmeaLinesExtractor nmeaLinesExtractor = new NmeaLinesExtractor();

        public override void Init(GsgUnit gsgUnit)
        {
            base.Init(gsgUnit);
            // The extractor is reset together with the base's remembered string so that a new
            // session does not start with state from the previous one.
            nmeaLinesExtractor.Reset();
        }

        protected override string GetLogString(GsgUnit gsgUnit)
        {
            return gsgUnit.QueryLog();
        }

        protected override string FilterLogString(string input)
        {
            List<string> extractedLines = new List<string>();
            if (nmeaLinesExtractor.Feed(input, extractedLines))
            {
                // Joins with the platform newline and adds one at the end, e.g. two lines "A" and
                // "B" become "A" NL "B" NL.
                return string.Join(Environment.NewLine, extractedLines) + Environment.NewLine;
            }
            // Returning null makes the base class's GetLog return null for this poll.
            return null;
        }
    }
}
