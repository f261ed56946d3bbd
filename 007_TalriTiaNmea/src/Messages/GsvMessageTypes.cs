/*
 * Reads and writes GSV satellites-in-view sentences. The constructor that parses a sentence reads
 * the three header counts, up to four four-field satellite groups, and an optional trailing signal
 * id. Satellite groups are stored raw as GsvSatelliteInfo. GetSatellitesInfo later resolves each
 * one through SatelliteIdMapping, using the sentence's talker prefix, and skips any it cannot map.
 * ToString(talkerId) rebuilds the header and the groups from the stored fields.
 */
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Constants;
using System;
using System.Collections.Generic;

namespace TalriTiaNmea.Messages
{
    /// <summary>
    /// Satellite information from NMEA message.
    /// </summary>
    public class SatelliteInfo
    {
        public readonly SatelliteId Id;
        public readonly double? Elevation;
        public readonly double? Azimuth;
        public readonly int? Snr;
        /// <summary>
        /// SignalId stays 0 when the sentence carries none.
        /// </summary>
        public readonly int SignalId;

        protected SatelliteInfo(SatelliteId id, double? elevation,
            double? azimuth, double? snr, int signalId)
        {
            Id = id;
            Elevation = elevation;
            Azimuth = azimuth;
            // Math.Round uses to-even rounding at midpoints, so an SNR of 42.5 is stored as 42 and
            // 43.5 as 44.
            Snr = snr == null ? (int?)null : (int)Math.Round(snr.Value);
            SignalId = signalId;
        }

        public static SatelliteInfo CreateSatelliteInfo(SatelliteId id, double? elevation,
            double? azimuth, double? snr, int signalId = 0)
        {
            // A null id yields null instead of an object, so callers filter results rather than
            // catch exceptions.
            if (id == null)
            {
                return null;
            }

            return new SatelliteInfo(id, elevation, azimuth, snr, signalId);
        }

        public static SatelliteInfo CreateSatelliteInfo(string talkerId, int? prn,
            double? elevation, double? azimuth, double? snr, int signalId = 0)
        {
            // A missing PRN, or a PRN and talker pair that no table entry accepts, yields null.
            // GetSatellitesInfo relies on this to drop such satellites.
            if (prn == null)
            {
                return null;
            }

            var gnssDesc = SatelliteIdMapping.NmeaIdToGnssDescription(
                prn.Value, talkerId);
            if (gnssDesc == null)
            {
                return null;
            }

            var id = gnssDesc.GetSatIdFromNmeaId(prn.Value);
            return new SatelliteInfo(id, elevation, azimuth, snr, signalId);
        }
    }

    /// <summary>
    /// Holds one satellite group exactly as read, before any talker-based mapping. Every value may
    /// be null.
    /// </summary>
    public class GsvSatelliteInfo
    {
        public readonly int? Prn;
        public readonly double? Elevation;
        public readonly double? Azimuth;
        public readonly double? Snr;

        public GsvSatelliteInfo(int? prn, double? elevation, 
            double? azimuth, double? snr)
        {
            Prn = prn;
            Elevation = elevation;
            Azimuth = azimuth;
            Snr = snr;
        }

        public static GsvSatelliteInfo CreateSatelliteInfoFromStrings(
            string talkerId, string prnField, string elevationField,
            string azimuthField, string snrField)
        {
            // Each field is parsed on its own, so a bad value in one field does not stop the other
            // fields from being read.
            var prn = NmeaInt.TryParse(prnField);
            var elevation = NmeaDouble.TryParse(elevationField);
            var azimuth = NmeaDouble.TryParse(azimuthField);
            var snr = NmeaDouble.TryParse(snrField);
            return new GsvSatelliteInfo(prn, elevation, azimuth, snr);
        }
    }

    public class NmeaMsgGsv : NmeaMsg
    {
        public int totalMessagesNumber;
        public int messageNumber;
        public int totalSatelittesNumber;
        /// <summary>
        /// The signal id is shared by every satellite in the sentence and passed to each
        /// SatelliteInfo built from it.
        /// </summary>
        private int signalId = 0;
        /// <summary>
        /// Groups are kept in sentence order. ToString writes them back in that same order.
        /// </summary>
        private List<GsvSatelliteInfo> satellites = new List<GsvSatelliteInfo>();

        public NmeaMsgGsv()
        {
            MsgId = NmeaMsgId.Gsv;
        }

        public List<SatelliteInfo> GetSatellitesInfo()
        {
            List<SatelliteInfo> gsvInfo = new List<SatelliteInfo>();
            foreach (var sat in satellites)
            {
                // The result is rebuilt on each call from the stored talker prefix. Entries whose
                // PRN is missing or unmapped come back null and are left out.
                var gsvSatInfo = SatelliteInfo.CreateSatelliteInfo(TalkerId,
                    sat.Prn, sat.Elevation, sat.Azimuth, sat.Snr, signalId);
                if (gsvSatInfo != null)
                {
                    gsvInfo.Add(gsvSatInfo);
                }
            }
            return gsvInfo;
        }

        private void AddSatelliteInfoFromGsvFields(string[] fields,
            int startIndex)
        {
            // A group is added only when all four of its fields exist. For example, with 12 fields
            // the groups at 4 and 8 are read (8 + 3 < 12), but the group at 12 is not. Groups
            // whose fields are present but empty are still added, with null values.
            if (startIndex + 3 < fields.Length)
            {
                var satInfo = GsvSatelliteInfo.CreateSatelliteInfoFromStrings(TalkerId,
                    fields[startIndex], fields[startIndex + 1],
                    fields[startIndex + 2], fields[startIndex + 3]);
                satellites.Add(satInfo);
            }
        }

        public NmeaMsgGsv(string message, string[] fields)
        {
            NmeaString = message;
            NmeaCommand = fields[0].ToUpper();
            // The talker keeps its "$", so "$GPGSV" gives "$GP", which matches the prefixes in
            // NmeaTalkerId and SatelliteIdMapping.
            TalkerId = fields[0].Substring(0, 3);
            MsgId = NmeaMsgId.Gsv;

            // Missing or unparseable counts become 0 instead of failing the message.
            totalMessagesNumber = NmeaInt.TryParse(fields[1], 0);
            messageNumber = NmeaInt.TryParse(fields[2], 0);
            totalSatelittesNumber = NmeaInt.TryParse(fields[3], 0);
            AddSatelliteInfoFromGsvFields(fields, 4);
            AddSatelliteInfoFromGsvFields(fields, 8);
            AddSatelliteInfoFromGsvFields(fields, 12);
            AddSatelliteInfoFromGsvFields(fields, 16);

            // With four satellite groups the fields run to index 19. The field right after the
            // last satellite group, when present, is the signal id (the checksum is not a field).
            int signalIdIndex = 4 + 4 * satellites.Count;
            // For example, with two groups signalIdIndex is 12, so fields[12] is read only when
            // there are at least 13 fields.
            if (fields.Length > signalIdIndex)
            {
                signalId = NmeaInt.TryParse(fields[signalIdIndex], 0);
            }
        }

        public static NmeaMsgGsv TryParse(string message, bool checkCrc,
            bool skipIncomplete)
        {
            message = message.Trim();
            try
            {
                // A null from GetData, or any exception thrown while building the message, returns
                // null, so a malformed line never escapes as an exception.
                var fields = GetData(message, "GSV", 4, checkCrc);
                if (fields == null)
                {
                    return null;
                }
                return new NmeaMsgGsv(message, fields);
            }
            catch
            {
                return null;
            }
        }

        private string SatelliteInfoToGsvFields(GsvSatelliteInfo sv)
        {
            string msg = string.Empty;
            // Elevation, azimuth and SNR are cast to int, which truncates them: an elevation of
            // 45.7 is written as 45. A null value leaves an empty field. Each group ends with a
            // comma.
            msg += (sv.Prn == null ? string.Empty : NmeaInt.ToString(sv.Prn.Value)) + ",";
            msg += (sv.Elevation == null ? string.Empty : NmeaInt.ToString((int)sv.Elevation.Value)) + ",";
            msg += (sv.Azimuth == null ? string.Empty : NmeaInt.ToString((int)sv.Azimuth.Value)) + ",";
            msg += (sv.Snr == null ? string.Empty : NmeaInt.ToString((int)sv.Snr.Value)) + ",";
            return msg;
        }

        public override string ToString(string talkerId)
        {
            // The talker passed in is used instead of the stored one. The signal id is not written
            // back.
            string msg = talkerId + "GSV,";
            msg += NmeaInt.ToString(totalMessagesNumber) + ",";
            msg += NmeaInt.ToString(messageNumber) + ",";
            msg += NmeaInt.ToString(totalSatelittesNumber) + ",";
            foreach (var sv in satellites)
            {
                if (sv == null)
                    continue;

                msg += SatelliteInfoToGsvFields(sv);
            }

            return FinaliseMessage(msg);
        }
    }
}
