namespace WelleVia.Remote.ScenarioGenerator
{
    using TalriTiaNmea.BaseTypes;
    using TalriTiaNmea.Messages;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// One epoch of an NMEA log: at most one GGA and one RMC of the same time of day, and the GSV
    /// sentences read with them. Update refuses a sentence that belongs to the next epoch.
    /// </summary>
    public class NmeaMoment
    {
        private NmeaMsgGga gga;
        private NmeaMsgRmc rmc;
        private readonly List<NmeaMsgGsv> gsvs = new List<NmeaMsgGsv>();

        private NmeaMoment()
        {
        }

        public NmeaMoment(NmeaMsgGga gga)
        {
            this.gga = gga;
        }

        public NmeaMoment(NmeaMsgRmc rmc)
        {
            this.rmc = rmc;
        }

        public NmeaMoment(NmeaMsgGsv gsv)
        {
            gsvs.Add(gsv);
        }

        /// <summary>
        /// Date and time from the RMC sentence; null without an RMC with both.
        /// </summary>
        public DateTime? FullDateTime
        {
            get
            {
                if (rmc == null || rmc.UtcTime == null || rmc.Date == null)
                {
                    return null;
                }
                return rmc.UtcTime.Combine(rmc.Date);
            }
        }

        public string GgaLine
        {
            get { return gga != null ? gga.NmeaString : null; }
        }

        public string RmcLine
        {
            get { return rmc != null ? rmc.NmeaString : null; }
        }

        public IEnumerable<SatelliteInfo> Satellites
        {
            get { return gsvs.SelectMany(gsv => gsv.GetSatellitesInfo()); }
        }

        public bool Update(NmeaMsgGga msg)
        {
            if (gga != null || !IsSameTime(msg.UtcTime))
            {
                return false;
            }
            gga = msg;
            return true;
        }

        public bool Update(NmeaMsgRmc msg)
        {
            if (rmc != null || !IsSameTime(msg.UtcTime))
            {
                return false;
            }
            rmc = msg;
            return true;
        }

        /// <summary>
        /// A GSV part already held (same talker and part number) starts the next epoch.
        /// </summary>
        public bool Update(NmeaMsgGsv msg)
        {
            if (gsvs.Any(gsv => gsv.TalkerId == msg.TalkerId && gsv.messageNumber == msg.messageNumber))
            {
                return false;
            }
            gsvs.Add(msg);
            return true;
        }

        /// <summary>
        /// The same position and satellites at another time; the GGA and RMC lines are written
        /// anew with that time.
        /// </summary>
        public NmeaMoment Clone(DateTime time)
        {
            var copy = new NmeaMoment();
            if (gga != null)
            {
                copy.gga = new NmeaMsgGga
                {
                    TalkerId = gga.TalkerId,
                    NmeaCommand = gga.NmeaCommand,
                    UtcTime = new NmeaTime(time),
                    GeoPoint = gga.GeoPoint,
                    GeoidHeight = gga.GeoidHeight,
                    MslAltitude = gga.MslAltitude,
                    FixQuality = gga.FixQuality
                };
                copy.gga.NmeaString = copy.gga.ToString();
            }
            if (rmc != null)
            {
                copy.rmc = new NmeaMsgRmc
                {
                    TalkerId = rmc.TalkerId,
                    NmeaCommand = rmc.NmeaCommand,
                    UtcTime = new NmeaTime(time),
                    Date = new NmeaDate(time),
                    Validity = rmc.Validity,
                    GeoPoint = rmc.GeoPoint,
                    SpeedOverGroundKnots = rmc.SpeedOverGroundKnots,
                    CourseOverGround = rmc.CourseOverGround
                };
                copy.rmc.NmeaString = copy.rmc.ToString();
            }
            copy.gsvs.AddRange(gsvs);
            return copy;
        }

        /// <summary>
        /// A moment or sentence without a time matches any time.
        /// </summary>
        private bool IsSameTime(NmeaTime time)
        {
            NmeaTime own = gga != null ? gga.UtcTime : (rmc != null ? rmc.UtcTime : null);
            return own == null || time == null || own.TimeOfDay == time.TimeOfDay;
        }
    }
}
