/*
 * Wraps a GsgUnit connection and turns each call into a text command or query, parsing the reply
 * into typed values. Connect builds a GsgFeatures from the firmware version, and many methods
 * check its flags to choose a command form, return a placeholder such as null, Invalid or Unknown,
 * or skip the command. Replies are mostly split on commas and trimmed with SplitAndTrim, and
 * malformed ones raise FormatException. Datetimes travel as month-day-year text through
 * ParseDateTime and DateTimeToString. The last NMEA log handed out is remembered, so an unchanged
 * log is reported only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelleVia.Exceptions;
using WelleVia.Remote.Utils;
using WelleVia.Remote.Device.Core;
using TortaNia.BaseTypes;
using WelleVia.Remote.Device.Files;
using TalriTiaNmea.BaseTypes;
using TalriTiaAppUtilities.Converters;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.Units;

namespace WelleVia.Remote.Device.Control
{
    public class GsgRealUnit : IGsgInterface
    {
        /// <summary>
        /// Starting value given to DblConverter.TryParse in the GetPower overloads, so GetPower()
        /// returns it unless the parse writes a value.
        /// </summary>
        const double defaultPower = -160;

        private GsgUnit gsg;
        /// <summary>
        /// Last non-empty log returned by GetNmeaLog. Connect clears it, so the first log after a
        /// reconnect is returned even if its text matches the log from before.
        /// </summary>
        string prevNmeaLog;

        /// <summary>
        /// Built from the firmware version in Connect and replaced by a parameterless GsgFeatures
        /// in Disconnect. Most methods read this field directly, without the connection check that
        /// the Features property makes.
        /// </summary>
        GsgFeatures features;
        public GsgFeatures Features
        {
            get
            {
                ThrowIfNotConnected();
                return features;
            }
        }

        public GsgVersion Version
        {
            get
            {
                ThrowIfNotConnected();
                return gsg.Device.Version;
            }
        }

        public string Resource
        {
            // Unlike Features and Version, this does not require a connection.
            get { return gsg.GetResource(); }
        }

        public GsgUnit GsgUnit
        {
            get { return gsg; }
        }

        /// <summary>
        /// Guard used by the public Features and Version getters so they fail with a
        /// disconnected-unit error instead of returning stale data.
        /// </summary>
        private void ThrowIfNotConnected()
        {
            if (!gsg.IsConnected())
                throw GsgUnitCommunicationError.CreateUnitDisconnectedError(gsg.GetResource());
        }

        [Obsolete("Not recommended to use")]
        public GsgRealUnit(GsgUnit gsgUnit)
        {
            // The feature flags are built only in Connect. Disconnecting here forces callers
            // through Connect, so an adopted unit is never used without flags.
            if (gsgUnit.IsConnected())
                gsgUnit.Disconnect();
            gsg = gsgUnit;
        }

        public GsgRealUnit(string resource)
        {
            gsg = new GsgUnit(resource);
        }

        /// <summary>
        /// The timeout goes straight to GsgUnit.Connect. The flags are then built from the firmware
        /// version the unit reports after connecting.
        /// </summary>
        public void Connect(int timeout)
        {
            prevNmeaLog = null;
            gsg.Connect(timeout);

            features = new GsgFeatures(gsg.FirmwareVersion);
        }

        public void Disconnect()
        {
            features = new GsgFeatures();
            gsg.Disconnect();
        }

        public void RequestScenarioState(GsgUnit.State state, bool forceNtpSync, bool wait)
        {
            // A forced NTP sync is requested only when the firmware supports it. Otherwise the
            // state change is sent without it and nothing is reported.
            bool fNtpSync = forceNtpSync && features.scenarioForcedNtpSyncSupported;

            gsg.ChangeScenarioState(state, fNtpSync);
            // With wait set, EnsureScenarioState is called after the change command. Without it,
            // the call returns as soon as the command is written.
            if (wait)
                gsg.EnsureScenarioState(state);
        }

        public GsgUnit.State GetScenarioState()
        {
            return gsg.CheckState();
        }

        public GsgUnit.ExtendedExecutionState GetScenarioExtendedState()
        {
            // Older firmware cannot report the extended state, so Unknown stands in rather than
            // sending a query the unit would not accept.
            if (!features.extendedScenExecutionStateReportingSupported)
                return GsgUnit.ExtendedExecutionState.Unknown;

            return gsg.GetExtendedExecutionState();
        }

        public void SetScenario(string scenarioFileName, string scenarioContent)
        {
            // The status is cleared and the scenario stopped before the file is overwritten, so
            // the load does not replace a running scenario.
            gsg.WriteCommand("*CLS");
            gsg.EnsureScenarioStopped();

            var fileSystem = new DevFileSystem(gsg.Device);
            // The content is encoded as ASCII, so any non-ASCII character is written as '?'.
            fileSystem.WriteBytes(scenarioFileName, System.Text.Encoding.ASCII.GetBytes(scenarioContent), false);

            gsg.WriteCommand(string.Format("SOUR:SCEN:LOAD {0}", scenarioFileName));
        }

        /// <summary>
        /// Same sequence as the other overload, but it loads a file assumed to be on the device
        /// already, with no upload.
        /// </summary>
        public void SetScenario(string scenarioFileName)
        {
            gsg.WriteCommand("*CLS");
            gsg.EnsureScenarioStopped();

            gsg.WriteCommand(string.Format("SOUR:SCEN:LOAD {0}", scenarioFileName));
        }

        public ScenarioFileName GetScenarioFileName()
        {
            // With type support, a reply such as "name, User" gives the file and User. Any other
            // type word gives Unknown, and "<None>" gives a null file.
            string q = features.scenarioQueryWithTypeSupported ? "SOUR:SCEN:LOAD? TYPE" : "SOUR:SCEN:LOAD?";
            string replyString = gsg.Query(q);

            IList<string> replyItems = SplitAndTrim(replyString, ',');
            // Built once and thrown from each of the format checks below.
            FormatException exception = new FormatException(string.Format("Wrong reply for scenario file name request: {0}", replyString));

            if (replyItems.Count < 1)
                throw exception;

            string fileNameStr = replyItems[0];
            if (fileNameStr.Equals("<None>", StringComparison.InvariantCultureIgnoreCase))
                return new ScenarioFileName(null, ScenarioFileName.ScenType.Unknown);

            ScenarioFileName.ScenType type = ScenarioFileName.ScenType.Unknown;
            if (features.scenarioQueryWithTypeSupported)
            {
                if (replyItems.Count < 2)
                    throw exception;

                string typeStr = replyItems[1];
                if (typeStr.Equals("Builtin", StringComparison.InvariantCultureIgnoreCase))
                    type = ScenarioFileName.ScenType.Builtin;
                else if (typeStr.Equals("User", StringComparison.InvariantCultureIgnoreCase))
                    type = ScenarioFileName.ScenType.User;
            }

            return new ScenarioFileName(fileNameStr, type);
        }

        public double GetPower()
        {
            double power = defaultPower;

            string replyString = gsg.Query("SOURCE:POWER?");
            DblConverter.TryParse(replyString, ref power);

            return power;
        }

        /// <summary>
        /// A reply of "N/A" (any case) gives Invalid, and a second item of "off" gives Off.
        /// Otherwise the second item must be a number, so "&lt;id&gt;,-130.5" gives
        /// PowerValue(-130.5). Unsupported firmware returns Invalid without querying.
        /// </summary>
        public PowerValue GetPower(SatelliteId satId)
        {
            if (!features.powerForIndividualGnssAndSatSupported)
                return PowerValue.Invalid;

            const string nA = "N/A";

            string replyString = gsg.Query(string.Format("SOURCE:SCEN:POWER? {0}", satId));
            if (replyString.Trim().ToLowerInvariant() == nA.ToLowerInvariant())
                return PowerValue.Invalid;

            IList<string> replyItems = SplitAndTrim(replyString, ',');
            if (replyItems.Count < 2)
                throw new FormatException(string.Format("Wrong reply for satellite power request: {0}", replyString));

            string afterSat = replyItems[1];
            if (afterSat.ToLowerInvariant() == "off")
                return PowerValue.Off;

            double power = defaultPower;
            if (!DblConverter.TryParse(afterSat, ref power))
                throw new FormatException(string.Format("Failed to parse power value for satellite power request: {0}", replyString));

            return new PowerValue(power);
        }

        public IEnumerable<SatelliteId> GetSatellitesInView()
        {
            // The query runs right away, but the SatelliteId objects are created only when the
            // result is enumerated. Empty items are dropped, so an empty reply yields an empty
            // sequence.
            string replyString = gsg.Query("SOURCE:SCEN:SVINVIEW?");
            return SplitAndTrim(replyString, ',').Where(s => !string.IsNullOrEmpty(s)).Select(
                s => new SatelliteId(s, SatelliteId.Format.Nmea));
        }

        public void SetRefPower(double refPower)
        {
            // Older firmware has no reference-power command, so the value is sent as the plain
            // output power instead.
            if (features.refPowerCmdSupported)
            {
                string cmd = string.Format("SOURCE:REFPOWER {0}", DblConverter.ToString(refPower, 1, false));
                gsg.WriteCommand(cmd);
            }
            else
                SetPower(refPower);
        }

        public void SetPower(double power)
        {
            string cmd = string.Format("SOURCE:POWER {0}", DblConverter.ToString(power, 1, false));
            gsg.WriteCommand(cmd);
        }

        public void SetPower(GnssType gnss, PowerValue power)
        {
            // Unlike the duration and wait-time setters, which return silently, this logs to the
            // console before skipping the command.
            if (!features.powerForIndividualGnssAndSatSupported)
            {
                Console.WriteLine("GsgRealUnit: power set for individual GNSS not supported for current GSG firmware version");
                return;
            }

            string gnssStr = GnssDescription.GetName(gnss);
            // The GNSS name comes from GnssDescription and the value from PowerValue.ToString, so
            // the text for Off and Invalid depends on that type.
            string cmd = string.Format("SOURCE:SCEN:POWER {0},{1}", gnssStr, power.ToString());
            gsg.WriteCommand(cmd);
        }

        public void SetPower(bool on)
        {
            if (!features.powerOnOffSupported)
            {
                Console.WriteLine("GsgRealUnit: power on/off not supported for current GSG firmware version");
                return;
            }

            string cmd = string.Format("SOURCE:SCEN:POWER {0}", on ? "ON" : "OFF");
            gsg.WriteCommand(cmd);
        }

        public void SetHeading(double headingDegrees)
        {
            // The heading is normalized with Angle.Normalize0to360 before formatting, so callers
            // may pass angles outside that range.
            string cmd = string.Format("SOURCE:SCEN:HEADING IMM,{0}", DblConverter.ToString(Angle.Normalize0to360(headingDegrees)));
            gsg.WriteCommand(cmd);
        }

        public void SetHeadingRate(double headingRateDegPerSec)
        {
            string cmd = string.Format("SOURCE:SCEN:RATEHE IMM,{0}", DblConverter.ToString(headingRateDegPerSec));
            gsg.WriteCommand(cmd);
        }

        public void SetEnuSpeed(OrthoPoint enuSpeed)
        {
            string cmd = string.Format("SOURCE:SCEN:ENUVELOCITY IMM,{0},{1},{2}",
                DblConverter.ToString(enuSpeed.X), DblConverter.ToString(enuSpeed.Y), DblConverter.ToString(enuSpeed.Z));
            gsg.WriteCommand(cmd);
        }

        public void SetPosition(GisGeoPointConst pos)
        {
            string cmd = string.Format("SOURCE:SCEN:POS IMM,{0},{1},{2}",
                DblConverter.ToString(pos.Latitude), DblConverter.ToString(pos.Longitude), DblConverter.ToString(pos.Altitude));
            gsg.WriteCommand(cmd);
        }

        public ScenarioDuration? GetScenarioDuration()
        {
            // Returns null for firmware without duration support, rather than a default duration.
            if (!features.scenDurationSupported)
                return null;

            string reply = gsg.Query("SOURCE:SCENARIO:DURATION?");
            FormatException exception = new FormatException(string.Format("Wrong reply for scenario duration request: {0}", reply));

            // This uses a plain Split, not SplitAndTrim, so the type word must match FOREVER, ONCE
            // or LOOPING exactly, with no surrounding spaces.
            string[] replyItems = reply.Split(',');

            if (replyItems.Length >= 1)
            {
                string typeStr = replyItems[0];
                if (typeStr == "FOREVER")
                    return new ScenarioDuration(ScenarioDuration.DurationType.Forever, TimeSpan.Zero);
                else
                {
                    if (replyItems.Length >= 2)
                    {
                        // Stays 0, giving a zero-length duration, if TryParse does not set it. A
                        // malformed number is therefore not reported as an error.
                        double duration = 0;
                        DblConverter.TryParse(replyItems[1], ref duration);
                        var time = TimeUtils.TimeSpanFromSeconds(duration);

                        if (typeStr == "ONCE")
                            return new ScenarioDuration(ScenarioDuration.DurationType.Once, time);
                        else if (typeStr == "LOOPING")
                            return new ScenarioDuration(ScenarioDuration.DurationType.Looping, time);
                        else
                            throw exception;
                    }
                    else
                        throw exception;
                }
            }
            else
                throw exception;
        }

        public void SetScenarioDuration(ScenarioDuration scenDuration)
        {
            // Firmware without duration support ignores the request silently, which matches
            // GetScenarioDuration returning null.
            if (!features.scenDurationSupported)
                return;

            string dur;
            if (scenDuration.Type == ScenarioDuration.DurationType.Forever)
                dur = string.Format("FOREVER");
            else
                dur = string.Format("{0},{1}", scenDuration.Type == ScenarioDuration.DurationType.Once ? "ONCE" : "LOOPING",
                        DblConverter.ToString(scenDuration.Time.TotalSeconds));
            string cmd = string.Format("SOURCE:SCEN:DURATION {0}", dur);
            gsg.WriteCommand(cmd);
        }

        /// <summary>
        /// Expects three space-separated parts: month-day-year, hour:minute:second (seconds may be
        /// fractional) and a scale of GPS or UTC. The scale comes back through timeScale.
        /// </summary>
        private DateTime ParseDateTime(string dateTimeExpression, out GsgTimeScale timeScale)
        {
            FormatException exception = new FormatException(string.Format("Cannot parse datetime expression: {0}",
                dateTimeExpression));

            IList<string> overallItems = SplitAndTrim(dateTimeExpression, ' ');
            if (overallItems.Count != 3)
                throw exception;

            IList<string> dateItems = SplitAndTrim(overallItems[0], '-');
            IList<string> timeItems = SplitAndTrim(overallItems[1], ':');

            int month = 0, day = 0, year = 0, hour = 0, minute = 0;
            double second = 0;
            bool ok = true;
            ok = ok && IntConverter.TryParse(dateItems[0], ref month);
            ok = ok && IntConverter.TryParse(dateItems[1], ref day);
            ok = ok && IntConverter.TryParse(dateItems[2], ref year);
            ok = ok && IntConverter.TryParse(timeItems[0], ref hour);
            ok = ok && IntConverter.TryParse(timeItems[1], ref minute);
            ok = ok && DblConverter.TryParse(timeItems[2], ref second);

            if (!ok)
                throw exception;

            // The DateTime constructor takes whole seconds only, so the parsed seconds, fraction
            // included, are added afterwards. For example, 30.25 gives :30 plus 250 ms.
            DateTime dateTime = new DateTime(year, month, day, hour, minute, 0);
            dateTime += TimeUtils.TimeSpanFromSeconds(second);

            string timeScaleStr = overallItems[2];
            if (timeScaleStr == "GPS")
                timeScale = GsgTimeScale.Gps;
            else if (timeScaleStr == "UTC")
                timeScale = GsgTimeScale.Utc;
            else
                throw new FormatException(string.Format("Unsupported time scale in datetime expression: {0}", dateTimeExpression));

            return dateTime;
        }

        /// <summary>
        /// Writes the same month-day-year layout ParseDateTime reads, but without a time scale,
        /// without zero padding and with the fractional seconds dropped.
        /// </summary>
        private string DateTimeToString(DateTime dateTime)
        {
            string ret = string.Format("{0}-{1}-{2} {3}:{4}:{5}", dateTime.Month, dateTime.Day, dateTime.Year,
                dateTime.Hour, dateTime.Minute, dateTime.Second);
            return ret;
        }

        public void GetScenarioDateTime(out DateTime? dateTimeOut, out TimeSpan elapsedTime, GsgTimeScale timeScale)
        {
            string ts = "GPS";
            if (timeScale == GsgTimeScale.Utc)
                ts = "UTC";

            // Firmware with extended support returns the elapsed runtime in the same reply.
            // Otherwise a second query, GetScenarioTime, provides it.
            string query = features.extendedDateTimeSupported
                ? string.Format("SOURCE:SCEN:DATETIME? {0}, RUNTIME", ts)
                : string.Format("SOURCE:SCEN:DATETIME? {0}", ts);
            string replyString = gsg.Query(query);

            IList<string> replyItems = SplitAndTrim(replyString, ',');
            FormatException exception = new FormatException(string.Format(
                "Wrong reply for scenario datetime request: {0}", replyString));

            if (replyItems.Count < 1)
                throw exception;

            // A scenario clocked from NTP has no fixed start, so the start time is null and the
            // elapsed time is zero.
            if (replyItems[0] == "NTP")
            {
                dateTimeOut = null;
                elapsedTime = TimeSpan.Zero;
                return;
            }

            GsgTimeScale tsOut = GsgTimeScale.Gps;
            dateTimeOut = ParseDateTime(replyItems[0], out tsOut);

            // The reply must be in the scale that was asked for. A mismatch is treated as a
            // malformed reply, not converted.
            if (tsOut != timeScale)
                throw new FormatException(string.Format("Scenario datetime requested time scale ({0}) doesn't match " +
                    "the returned one ({1}): {2}", timeScale, tsOut, replyString));

            if (features.extendedDateTimeSupported)
            {
                if (replyItems.Count < 2)
                    throw exception;

                var secsElapsed = DblConverter.ParseThrowable(replyItems[1]);
                elapsedTime = TimeUtils.TimeSpanFromSeconds(secsElapsed);
            }
            else
                elapsedTime = GetScenarioTime();
        }

        public void SetScenarioDateTime(bool ntp, DateTime? dateTime)
        {
            // Exactly one source is allowed: ntp true with no dateTime, or ntp false with a value.
            // Both set or neither set throws.
            if (ntp == dateTime.HasValue)
                throw new ArgumentException("Can't set scenario datetime - wrong arguments");

            string dtStr = dateTime.HasValue ? DateTimeToString(dateTime.Value) : string.Empty;
            string cmd = ntp ? "SOURCE:SCEN:DATETIME NTP" : string.Format("SOURCE:SCEN:DATETIME {0}", dtStr);
            gsg.WriteCommand(cmd);
        }

        public DateTime? GetScenarioWaitTillDateTime()
        {
            // Null means either that the firmware lacks support or a parse failure. Any reply that
            // parses is accepted only in GPS time.
            if (!features.scenarioForcedNtpSyncSupported)
                return null;

            string replyString = gsg.Query("SOURCE:SCEN:WAITDATETIME?");

            IList<string> replyItems = SplitAndTrim(replyString, ',');
            if (replyItems.Count < 1)
                throw new FormatException(string.Format("Wrong reply for scenario wait datetime request: {0}", replyString));

            GsgTimeScale tsOut;
            DateTime dateTime = ParseDateTime(replyItems[0], out tsOut);
            if (tsOut != GsgTimeScale.Gps)
                throw new FormatException(string.Format("Scenario wait datetime is not expected to be in time scale other than GPS: " +
                    "{0}", replyString));

            return dateTime;
        }

        public void SetScenarioWaitTillDateTime(DateTime dateTime)
        {
            // Ignored without support. The time is sent without a scale suffix, and the getter
            // expects the reply in GPS time.
            if (!features.scenarioForcedNtpSyncSupported)
                return;

            string dtStr = DateTimeToString(dateTime);
            string cmd = string.Format("SOURCE:SCEN:WAITDATETIME {0}", dtStr);
            gsg.WriteCommand(cmd);
        }

        public DateTime? GetNtpDateTime(out int leapSeconds)
        {
            // The request and the reply use the same direct pipe, which is disposed afterwards.
            // Callers that hold their own pipe can call the two public halves separately, in that
            // order.
            using (IDeviceDirectReadWrite directPipe = gsg.Device.GetDirectReadWrite())
            {
                WriteNtpDateTimeRequest(directPipe);
                return ReadNtpDateTimeReply(directPipe, out leapSeconds);
            }
        }

        public void WriteNtpDateTimeRequest(IDeviceDirectReadWrite directRw)
        {
            // Without support nothing is written, and ReadNtpDateTimeReply then returns null
            // without reading, so the pipe stays in step.
            if (!features.scenarioForcedNtpSyncSupported)
                return;
            directRw.WriteString("SOUR:NTPDATETIME?");
        }

        public DateTime? ReadNtpDateTimeReply(IDeviceDirectReadWrite directRw, out int leapSeconds)
        {
            if (!features.scenarioForcedNtpSyncSupported)
            {
                leapSeconds = 0;
                return null;
            }
            // The reply read from the pipe is the one parsed.
            return ParseNtpDateTimeReply(directRw.ReadString(), out leapSeconds);
        }

        private DateTime? ParseNtpDateTimeReply(string replyString, out int leapSeconds)
        {
            if (!features.scenarioForcedNtpSyncSupported)
            {
                leapSeconds = 0;
                return null;
            }

            FormatException exception = new FormatException(string.Format("Wrong reply for NTP datetime request: {0}", replyString));

            IList<string> replyItems = SplitAndTrim(replyString, ',');
            if (replyItems.Count < 1)
                throw exception;

            // A first item of "N/A" means no NTP time is available and gives null with zero leap
            // seconds. Otherwise a UTC datetime followed by an integer leap-second count is
            // required.
            string dtStr = replyItems[0];

            if (dtStr == "N/A")
            {
                leapSeconds = 0;
                return null;
            }

            if (replyItems.Count < 2)
                throw exception;

            string lsStr = replyItems[1];

            GsgTimeScale tsOut;
            DateTime dateTime = ParseDateTime(dtStr, out tsOut);
            if (tsOut != GsgTimeScale.Utc)
                throw new FormatException(string.Format("Datetime is expected to be in UTC timescale in reply to NTP datetime request: {0}", 
                    replyString));

            // int.Parse throws if the leap-second item is not an integer, in the same way the
            // other malformed replies fail.
            leapSeconds = int.Parse(lsStr);

            return dateTime;
        }

        public TimeSpan GetScenarioTime()
        {
            // The reply is elapsed scenario run time in seconds. ParseThrowable throws instead of
            // returning a default when the reply is not numeric.
            string replyString = gsg.Query("SOURCE:SCEN:RUN?");

            string replyStr = replyString;
            double dblParsed = DblConverter.ParseThrowable(replyStr);
            TimeSpan ts = TimeUtils.TimeSpanFromSeconds(dblParsed);
            return ts;
        }

        public RsgDataBundle GetRsgData()
        {
            var bundle = new RsgDataBundle();
            // The bundle's public fields are passed directly as out arguments, so GetRsgParams
            // fills them in place.
            GetRsgParams(out bundle.TimeStamp, out bundle.Position, out bundle.SpeedOverGround, out bundle.VerticalSpeed, out bundle.HeadingDeg);
            return bundle;
        }
        private void GetRsgParams(out TimeSpan scenTime, out GisGeoPointConst pos, out double speedOverGround, out double verticalSpeed, out double headingDeg)
        {
            string replyString = gsg.Query("SOURCE:SCEN:RSG? body");
            string[] response = replyString.Split(new[] { "," }, StringSplitOptions.None);

            // At least 28 fields are required, and extra fields are ignored. Only fields 0, 1, 3,
            // 5 and 25–27 are converted; the others are only named by position.
            if (response.Length < 28)
                throw new System.FormatException(string.Format("Wrong reply for RSG data request command: {0}", replyString));

            string
            sTimeStamp = response[0],
            speedOverGroundParam = response[1],
            iNote = response[2],
            verticalSpeedParam = response[3],
            uvwCompMode = response[4],
            headingDegParam = response[5],
            canotX = response[6],
            canotY = response[7],
            canotZ = response[8],
            eastAdjustX = response[9],
            eastAdjustY = response[10],
            eastAdjustZ = response[11],
            northAdjustX = response[12],
            northAdjustY = response[13],
            northAdjustZ = response[14],
            upAdjustX = response[15],
            upAdjustY = response[16],
            upAdjustZ = response[17],
            displacementX = response[18],
            displacementY = response[19],
            displacementZ = response[20],
            accelX = response[21],
            accelY = response[22],
            accelZ = response[23],
            timeWarp = response[24],
            latitudeDeg = response[25],
            longitudeDeg = response[26],
            ellAlt = response[27];

            scenTime = TimeUtils.TimeSpanFromSeconds(DblConverter.ParseThrowable(sTimeStamp));
            // Latitude, longitude and ellipsoidal altitude come from the last three required
            // fields, 25, 26 and 27.
            pos = new GisGeoPointConst(DblConverter.ParseThrowable(latitudeDeg), DblConverter.ParseThrowable(longitudeDeg),
                DblConverter.ParseThrowable(ellAlt));
            speedOverGround = DblConverter.ParseThrowable(speedOverGroundParam);
            verticalSpeed = DblConverter.ParseThrowable(verticalSpeedParam);
            headingDeg = DblConverter.ParseThrowable(headingDegParam);
        }

        public string GetNmeaLog()
        {
            string log = gsg.QueryLog();
            // Null means no new log: either the log is empty or it matches the last one returned.
            // For example, two identical logs in a row give the text and then null.
            if (!string.IsNullOrEmpty(log))
            {
                if (log != prevNmeaLog)
                {
                    prevNmeaLog = log;
                    return log;
                }
            }
            return null;
        }

        public void SetSpeedOverGround(double sog)
        {
            string cmd = string.Format("SOURCE:SCEN:SPEED IMM,{0}", DblConverter.ToString(sog));
            gsg.WriteCommand(cmd);
        }

        public void SetVerticalSpeed(double verticalSpeed)
        {
            string cmd = string.Format("SOURCE:SCEN:VSPEED IMM,{0}", DblConverter.ToString(verticalSpeed));
            gsg.WriteCommand(cmd);
        }

        public void SetNoiseGenerationEnabled(bool enabled)
        {
            var cmdVal = enabled ? "ON" : "OFF";

            var cmd = $"SOURCE:NOISE:CONTROL {cmdVal}";
            gsg.WriteCommand(cmd);

            // validate the command was successful
            var controlState = gsg.Query("SOURCE:NOISE:CONTROL?");
            // The read-back must match ON or OFF exactly, case-sensitive and untrimmed. Any other
            // reply throws, even though the command was already sent.
            var commandSuccess = String.Compare(controlState, cmdVal) == 0;
            if (!commandSuccess)
                throw GsgUnitControlError.CreateControlError($"Can't set noise generation to {cmdVal}", null, null);
        }

        public void SetCnrDensity(double value)
        {
            var cmd = $"SOURce:NOISE:CNO {DblConverter.ToString(value)}";
            gsg.WriteCommand(cmd);

            try
            {
                // SCPI errors after this command are only written to the console. The method does
                // not throw for them.
                ErrorsChecker.CheckSystErr(gsg.Device);
            } 
            catch (DevSystErrException ex)
            {
                Console.WriteLine("ERROR: SCPI error detected after CN configuration: {0}", ex.ErrorsText);
            }
        }

        /// <summary>
        /// Observations generation
        /// </summary>
        public void TurnObservations(int start, int duration, int interval)
        {
            gsg.TurnObservations(start, duration, interval);
        }

        /// <summary>
        /// Generates RINEX Navigation Data
        /// </summary>
        /// <param name="turn">true to turn on</param>
        public void TurnRinexNavigationData(bool turn)
        {
            gsg.TurnRinexNavigationData(turn);
        }

        public void GetClockModel(out ClockModelParams clockModelInfo, out TimeSpan queryTime, out double fullBiasDistance)
        {
            string replyStr = gsg.Query("SOURCE:SCEN:CLKMDL?");

            string[] items = replyStr.Split(',');
            // Exactly six fields are required: query time, full bias distance, then reference
            // time, distance, speed and acceleration for the model.
            bool ok = items.Count() == 6;
            if (!ok)
                throw new FormatException(string.Format("Wrong reply for RSG data request command: {0}", replyStr));

            queryTime = TimeUtils.TimeSpanFromSeconds(DblConverter.ParseThrowable(items[0]));
            fullBiasDistance = DblConverter.ParseThrowable(items[1]);
            clockModelInfo = new ClockModelParams
            {
                refTime = TimeUtils.TimeSpanFromSeconds(DblConverter.ParseThrowable(items[2])),
                distance = DblConverter.ParseThrowable(items[3]),
                speed = DblConverter.ParseThrowable(items[4]),
                acceleration = DblConverter.ParseThrowable(items[5])
            };
        }

        public void SetClockModel(ClockModelParams clockModelParams)
        {
            // The four model values are sent in the same order as fields 2 to 5 of the CLKMDL
            // query reply. Reference time is sent in seconds.
            var cmd = $"SOUR:SCEN:CLKMDL {DblConverter.ToString(clockModelParams.refTime.TotalSeconds)},{DblConverter.ToString(clockModelParams.distance)}," +
                $"{DblConverter.ToString(clockModelParams.speed)},{DblConverter.ToString(clockModelParams.acceleration)}";
            gsg.WriteCommand(cmd);

            try
            {
                // As with SetCnrDensity, SCPI errors are logged to the console and not thrown.
                ErrorsChecker.CheckSystErr(gsg.Device);
            }
            catch (DevSystErrException ex)
            {
                Console.WriteLine("ERROR: SCPI error detected after CLKMDL cmd: {0}", ex.ErrorsText);
            }
        }

        private IList<string> SplitAndTrim(string stringToSplit, char separator)
        {
            // Always returns at least one item and keeps empty entries, so "a, ,b" gives "a", ""
            // and "b". A Count < 1 check therefore never matches.
            string[] items = stringToSplit.Split(separator);
            return items.Select(item => item.Trim()).ToList();
        }
    }
}
