/*
 * Turns a recorded NMEA log of GGA, RMC and GSV sentences into three files beside the input: a
 * trajectory file of the RMC and GGA lines, an event file of per-satellite power changes over
 * time, and a scenario parameter file that refers to both. DoTask runs a fixed pipeline: reset
 * state, check device option RP, validate input and output names, optionally load a template,
 * apply defaults, parse the log, and write the output. Parsing groups sentences into NmeaMoment
 * objects and records the first position, altitude and time and the last dated RMC time. Output
 * uses those values to compute event offsets and scenario duration. The channels map holds the
 * last SNR written per satellite, so an event is written only when the SNR change exceeds the
 * threshold.
 */
namespace WelleVia.Remote.ScenarioGenerator
{
    using TalriTiaAppUtilities.Common;
    using TalriTiaNmea.BaseTypes;
    using TalriTiaNmea.Constants;
    using TalriTiaNmea.Messages;
    using TalriTiaNmea.Services.Messages;
    using WelleVia.Editors.Scenario;
    using WelleVia.Remote.Device.Core;
    using WelleVia.Translation;
    using WelleVia.Utils.Settings;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    public class ScenarioGeneratorTask : ThreadTask
    {
        /// <summary>
        /// Last SNR written to the event file per satellite. It is reset by InitTaskState and read
        /// by ProcessSatelliteInfo to detect changes.
        /// </summary>
        private Dictionary<SatelliteId, ChannelInfo> channels;
        private ScenParamsManager paramsManager;
        private NmeaGeoPoint startPos;
        /// <summary>
        /// Sentence counters filled by ParseInputFile; if all three stay zero, the input is
        /// rejected.
        /// </summary>
        private int ggaCount;
        private int rmcCount;
        private int gsvCount;
        /// <summary>
        /// Counts every line written through WriteEventLine, including the opening scenario power
        /// line.
        /// </summary>
        private int eventCount;
        private bool limitSv;
        /// <summary>
        /// Seconds of lead-in. When positive, GenerateOutput moves the start time earlier by this
        /// amount and repeats the first moment there.
        /// </summary>
        private int stationaryPeriod;
        /// <summary>
        /// An event is written only when the absolute SNR change is strictly greater than this. At
        /// 0, any change counts.
        /// </summary>
        private int snrChangeThreshold;
        private string deviceVisaAddress = string.Empty;
        private string inputFile = string.Empty;
        private string outputFileName = string.Empty;
        private string scenarioTemplate = string.Empty;
        private string outputPath = string.Empty;
        private string scenarioFileName = string.Empty;
        private string eventFileName = string.Empty;
        private string trajectoryFileName = string.Empty;
        private string scenarioFile = string.Empty;
        private string eventFile = string.Empty;
        private string trajectoryFile = string.Empty;
        /// <summary>
        /// Set from the first RMC sentence that carries both time and date. It is the zero point
        /// for event offsets.
        /// </summary>
        private DateTime? startTime = null;
        /// <summary>
        /// Latest RMC time with both time and date. It ends up as the end of the scenario duration.
        /// </summary>
        private DateTime? currTime = null;
        private double? startAltitude = null;
        /// <summary>
        /// Written as the opening scenario power, and used for satellites with no usable SNR at
        /// offset 0.
        /// </summary>
        private int minPower = -160;
        /// <summary>
        /// Added to a satellite's SNR to get its absolute power. For example, SNR 40 with offset
        /// -160 gives -120.
        /// </summary>
        private int powerOffset = -160;
        private List<NmeaMoment> nmeaMoments = new List<NmeaMoment>();

        public ScenarioGeneratorTask()
        {
        }

        /// <summary>
        /// Throws InputFileNameIsEmpty for a null or empty name and InputFileNotFoundException if
        /// no file exists at that path. File content is not checked here.
        /// </summary>
        private void CheckInputFileExistsAndNonEmpty()
        {
            if (string.IsNullOrEmpty(inputFile))
            {
                throw new InputFileNameIsEmpty();
            }
            if (!File.Exists(inputFile))
            {
                throw new InputFileNotFoundException(inputFile);
            }
        }

        /// <summary>
        /// Connects to the device at deviceVisaAddress and checks option RP. DoTask runs this
        /// before any file checks, so a device failure stops the task even when the files are
        /// valid.
        /// </summary>
        private void CheckOptRp(int timeout)
        {
            GsgUnit gsgUnit = new GsgUnit(deviceVisaAddress);
            gsgUnit.Connect(timeout);
            gsgUnit.CheckOpt("RP", WelleViaTranslation.ScenGenOptRp());
        }

        /// <summary>
        /// The template is optional: an empty name skips loading. Any failure from Load is replaced
        /// by ScenarioTemplateReadError. The template loads before InitDefaultScenarioParameters,
        /// so the defaults overwrite whatever template fields they set.
        /// </summary>
        private void CheckScenarioTemplateExistsAndLoad()
        {
            if (!string.IsNullOrEmpty(scenarioTemplate))
            {
                if (!File.Exists(scenarioTemplate))
                {
                    throw new ScenarioTemplateNotFoundException(scenarioTemplate);
                }
                try
                {
                    paramsManager.Load(scenarioTemplate);
                }
                catch
                {
                    throw new ScenarioTemplateReadError(scenarioTemplate);
                }
            }
        }

        /// <summary>
        /// Only GGA, RMC and GSV ids are given to the parser; ParseInputFile ignores anything that
        /// comes back null.
        /// </summary>
        private NmeaMsgParser CreateNmeaMsgParser()
        {
            NmeaMsgParser parser = new NmeaMsgParser(new NmeaMsgId[] { NmeaMsgId.Gga, NmeaMsgId.Rmc, NmeaMsgId.Gsv });
            return parser;
        }

        /// <summary>
        /// Paths are empty until InitAndCheckOutputFileNames runs; the files exist only if
        /// GenerateOutput wrote them.
        /// </summary>
        public string GetEventFile()
        {
            return eventFile;
        }

        public string GetScenarioFile()
        {
            return scenarioFile;
        }

        public string GetTrajectoryFile()
        {
            return trajectoryFile;
        }

        /// <summary>
        /// Writes nothing, not even the scenario file, unless at least one moment was parsed and
        /// both start and current times were found. A GSV-only log therefore passes parsing but
        /// produces no files. Moments without a full date-time are skipped entirely. The scenario
        /// file is saved only after both writers are closed.
        /// </summary>
        private void GenerateOutput()
        {
            if (((nmeaMoments.Count != 0) && startTime.HasValue) && currTime.HasValue)
            {
                if (stationaryPeriod > 0)
                {
                    // TimeSpan(days, hours, minutes, seconds). For example, start 12:00:00 with
                    // stationaryPeriod 30 becomes 11:59:30.
                    startTime = new DateTime?(startTime.Value.Subtract(new TimeSpan(0, 0, 0, stationaryPeriod)));
                    // Puts a moment built from the first one at the new start. The first real
                    // moment then sits at offset 30 s in the example above.
                    nmeaMoments.Insert(0, nmeaMoments.First().Clone(startTime.Value));
                }
                using (StreamWriter writer = new StreamWriter(eventFile))
                {
                    using (StreamWriter writer2 = new StreamWriter(trajectoryFile))
                    {
                        WriteEventLine(writer, string.Format("0 scenario abspower {0}", minPower.ToString(CultureInfo.InvariantCulture)));
                        foreach (NmeaMoment moment in nmeaMoments)
                        {
                            if (moment.FullDateTime.HasValue)
                            {
                                // Offset of this moment from the (possibly shifted) start, used as
                                // the event time for every satellite in it.
                                double seconds = (moment.FullDateTime.Value - startTime.Value).TotalSeconds;
                                if (!string.IsNullOrEmpty(moment.RmcLine))
                                {
                                    writer2.WriteLine(moment.RmcLine);
                                }
                                if (!string.IsNullOrEmpty(moment.GgaLine))
                                {
                                    writer2.WriteLine(moment.GgaLine);
                                }
                                if (moment.FullDateTime.HasValue)
                                {
                                    foreach (SatelliteInfo info in moment.Satellites)
                                    {
                                        ProcessSatelliteInfo(info, writer, seconds);
                                    }
                                }
                            }
                        }
                    }
                }
                UpdateScenarioParametersAndSave();
            }
        }

        /// <summary>
        /// Places all outputs in the input file's directory, named outputFileName plus .scen, .even
        /// or .nmea. For example, output name run1 gives run1.scen, run1.even and run1.nmea. The
        /// paths are assigned before the same-name check, so the getters return them even when it
        /// throws. The check compares against the input name without extension using case-sensitive
        /// string equality.
        /// </summary>
        private void InitAndCheckOutputFileNames()
        {
            if (string.IsNullOrEmpty(outputFileName))
            {
                throw new OutputFileNameIsEmpty();
            }
            outputPath = Path.GetDirectoryName(inputFile);
            scenarioFileName = outputFileName + ".scen";
            eventFileName = outputFileName + ".even";
            trajectoryFileName = outputFileName + ".nmea";
            scenarioFile = Path.Combine(outputPath, scenarioFileName);
            eventFile = Path.Combine(outputPath, eventFileName);
            trajectoryFile = Path.Combine(outputPath, trajectoryFileName);
            if (Path.GetFileNameWithoutExtension(inputFile) == outputFileName)
            {
                throw new OutputFileIsTheSameAsInputFile(inputFile);
            }
        }

        /// <summary>
        /// Must run after InitAndCheckOutputFileNames, because it stores the bare trajectory and
        /// event file names, which match the files written next to the .scen file. The one-day
        /// duration is a placeholder that UpdateScenarioParametersAndSave replaces. The defaults
        /// are applied on top of any loaded template.
        /// </summary>
        private void InitDefaultScenarioParameters()
        {
            paramsManager.Duration.Days = 1;
            paramsManager.Duration.Hours = 0;
            paramsManager.Duration.Minutes = 0;
            paramsManager.Duration.Repeat = ScenRepeatMode.Off;
            paramsManager.SignalsGps.Value = -1;
            paramsManager.SignalsGalileo.Value = 0;
            paramsManager.SignalsBeidou.Value = 0;
            paramsManager.SignalsSbas.SatellitesCount = 0;
            paramsManager.StartPos.Altitude = 0.0;
            paramsManager.SignalsGlonass.Value = -1;
            paramsManager.GalileoE1.Value = 0;
            paramsManager.GalileoE5a.Value = 0;
            paramsManager.GalileoE5b.Value = 0;
            paramsManager.Navdata.ParamType = ScenNavData.Download;
            paramsManager.TrajUser.ParamType = ScenTraj.Filename;
            paramsManager.TrajUser.FileLooping = false;
            paramsManager.TrajUser.FileName = trajectoryFileName;
            paramsManager.EventData.ParamType = ScenFileNameType.Filename;
            paramsManager.EventData.FileName = eventFileName;
            paramsManager.StartTime.NtpSync = false;
        }

        /// <summary>
        /// Clears all per-run results so the same instance can run again. The configured inputs,
        /// output name, template, device address and numeric settings are kept.
        /// </summary>
        private void InitTaskState()
        {
            channels = new Dictionary<SatelliteId, ChannelInfo>();
            paramsManager = new ScenParamsManager();
            startTime = null;
            currTime = null;
            startPos = null;
            startAltitude = null;
            ggaCount = 0;
            rmcCount = 0;
            gsvCount = 0;
            eventCount = 0;
            outputPath = string.Empty;
            scenarioFileName = string.Empty;
            eventFileName = string.Empty;
            trajectoryFileName = string.Empty;
            scenarioFile = string.Empty;
            eventFile = string.Empty;
            trajectoryFile = string.Empty;
            nmeaMoments.Clear();
        }

        /// <summary>
        /// Each trimmed line goes to the parser with CRC checking off, so sentences with bad
        /// checksums are still used. Each parsed message is first offered to the last moment
        /// through Update; a new moment is started when the list is empty or Update returns false.
        /// Cancellation is checked only when the read percentage changes. On cancellation the
        /// method returns early, skipping the empty-content check below.
        /// </summary>
        private void ParseInputFile()
        {
            NmeaMsgParser nmeaMsgParser = CreateNmeaMsgParser();
            nmeaMsgParser.CheckCrc = false;
            using (TrackingTextFileReader reader = new TrackingTextFileReader(inputFile))
            {
                int percentRead = 0;
                string str = string.Empty;
                while ((str = reader.ReadLine()) != null)
                {
                    str = str.Trim();
                    NmeaMsg msg = nmeaMsgParser.TryParse(str);
                    if (msg != null)
                    {
                        switch (msg.MsgId)
                        {
                            case NmeaMsgId.Gga:
                                {
                                    ggaCount++;
                                    NmeaMsgGga ggaMsg = (NmeaMsgGga)msg;
                                    if (!startAltitude.HasValue)
                                    {
                                        // Altitude is taken from the first GGA sentence only and
                                        // becomes the scenario start altitude.
                                        startAltitude = ggaMsg.GetHaeAltitude();
                                    }
                                    if ((nmeaMoments.Count() == 0) || !nmeaMoments.Last().Update(ggaMsg))
                                    {
                                        nmeaMoments.Add(new NmeaMoment(ggaMsg));
                                    }
                                    break;
                                }
                            case NmeaMsgId.Rmc:
                                {
                                    rmcCount++;
                                    NmeaMsgRmc rmcMsg = (NmeaMsgRmc)msg;
                                    if (startPos == null)
                                    {
                                        // The first RMC sentence's position becomes the scenario
                                        // start position.
                                        startPos = rmcMsg.GeoPoint;
                                    }
                                    // RMC sentences missing time or date leave currTime at its
                                    // previous value.
                                    if ((rmcMsg.UtcTime != null) && (rmcMsg.Date != null))
                                    {
                                        currTime = new DateTime?(rmcMsg.UtcTime.Combine(rmcMsg.Date));
                                    }
                                    // The start time stays null until the first dated RMC
                                    // sentence, then never changes.
                                    if (!startTime.HasValue)
                                    {
                                        startTime = currTime;
                                    }
                                    if ((nmeaMoments.Count() == 0) || !nmeaMoments.Last().Update(rmcMsg))
                                    {
                                        nmeaMoments.Add(new NmeaMoment(rmcMsg));
                                    }
                                    break;
                                }
                            case NmeaMsgId.Gsv:
                                {
                                    gsvCount++;
                                    NmeaMsgGsv gsvMsg = (NmeaMsgGsv)msg;
                                    if ((nmeaMoments.Count() == 0) || !nmeaMoments.Last().Update(gsvMsg))
                                    {
                                        nmeaMoments.Add(new NmeaMoment(gsvMsg));
                                    }
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                    if (reader.PercentRead != percentRead)
                    {
                        if (IsCanceled())
                        {
                            return;
                        }
                        UpdateProgress(reader.PercentRead);
                        percentRead = reader.PercentRead;
                    }
                }
            }
            // Only fails when none of the three sentence types appeared. A cancelled read returns
            // before reaching this check.
            if (((rmcCount == 0) && (ggaCount == 0)) && (gsvCount == 0))
            {
                throw new InputFileDoesNotContainCorrectNmeaSentences(inputFile);
            }
        }

        /// <summary>
        /// Uses three values: num, the current SNR, or -1 when missing; num2, the last SNR
        /// recorded, or 0 for a satellite not seen yet; num3, the absolute power, SNR plus
        /// powerOffset, or minPower without SNR. The channel is updated before the line is written.
        /// Lines read "&lt;seconds&gt; prn &lt;id&gt; abspower &lt;value|on|off&gt;". Example:
        /// threshold 2, previous 40, now 43 gives a difference of 3, so a line with 43 +
        /// powerOffset is written.
        /// </summary>
        private void ProcessSatelliteInfo(SatelliteInfo sv, StreamWriter events, double secondsFromStart)
        {
            int num;
            int num2;
            int num3;
            num = sv.Snr ?? -1;
            num2 = channels.ContainsKey(sv.Id) ? channels[sv.Id].snr : 0;
            num3 = sv.Snr.HasValue ? sv.Snr.Value + powerOffset : minPower;
            if (Math.Abs(num - num2) > snrChangeThreshold)
            {
                UpdateChannelsInfo(sv.Id, num);
                string str = sv.Id.ToString();
                string str2 = TalriTiaAppUtilities.Converters.DblConverter.ToString(secondsFromStart, 1, false);
                string eventLine = str2 + " prn " + str + " abspower ";
                if (num > 0)
                {
                    // Only a satellite whose stored SNR was -1 (missing earlier) gets "on" before
                    // its power. A satellite seen for the first time has num2 0 and gets just the
                    // power value.
                    if (num2 == -1)
                    {
                        WriteEventLine(events, eventLine + "on");
                    }
                    WriteEventLine(events, eventLine + num3.ToString(CultureInfo.InvariantCulture));
                }
                else if (secondsFromStart == 0.0)
                {
                    WriteEventLine(events, eventLine + minPower.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    WriteEventLine(events, eventLine + "off");
                }
            }
        }

        /// <summary>
        /// Order matters. InitTaskState creates the paramsManager used by later steps, output names
        /// must exist before the defaults reference them, and the template must load before the
        /// defaults override it. Progress runs 0 to 100 to match the reader's PercentRead. Errors
        /// other than ScenarioGeneratorException and GsgUnitException are wrapped in
        /// ScenarioGeneratorProcessingError.
        /// </summary>
        protected override void DoTask()
        {
            try
            {
                base.SetProgressRange(0, 100);
                InitTaskState();
                CheckOptRp(AppSettings.Remote.ConnectionTimeOut.Value);
                CheckInputFileExistsAndNonEmpty();
                InitAndCheckOutputFileNames();
                CheckScenarioTemplateExistsAndLoad();
                InitDefaultScenarioParameters();
                ParseInputFile();
                GenerateOutput();
            }
            catch (ScenarioGeneratorException)
            {
                throw;
            }
            catch (GsgUnitException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ScenarioGeneratorProcessingError(ex);
            }
        }

        public void SetDevice(string deviceVisaAddress)
        {
            this.deviceVisaAddress = deviceVisaAddress;
        }

        /// <summary>
        /// Trims the value, so the argument must not be null: Trim on null throws
        /// NullReferenceException.
        /// </summary>
        public void SetInputFile(string inputFile)
        {
            this.inputFile = inputFile.Trim();
        }

        public void SetOutputFileName(string outputFileName)
        {
            this.outputFileName = outputFileName.Trim();
        }

        public void SetScenarioTemplate(string scenarioTemplate)
        {
            this.scenarioTemplate = scenarioTemplate.Trim();
        }

        /// <summary>
        /// Adds the satellite on first sight and otherwise overwrites its stored SNR in place,
        /// since ChannelInfo is a reference type held by the dictionary.
        /// </summary>
        private void UpdateChannelsInfo(SatelliteId id, int snr)
        {
            if (!channels.ContainsKey(id))
            {
                channels.Add(id, new ChannelInfo(id, snr));
            }
            else
            {
                ChannelInfo info = channels[id];
                if (info.snr != snr)
                {
                    info.snr = snr;
                }
            }
        }

        /// <summary>
        /// Missing position, altitude or time fall back to zero or a default DateTime, and a
        /// missing time range falls back to five minutes. GenerateOutput only calls this when both
        /// times exist. Duration is split into whole days and hours, and the remaining minutes plus
        /// one are truncated. For example, 10:00 to 12:30 is 150 minutes, giving 0 days, 2 hours
        /// and 31 minutes. A remainder of 59.5 minutes gives 60.
        /// </summary>
        private void UpdateScenarioParametersAndSave()
        {
            paramsManager.StartPos.Latitude = (startPos != null) ? startPos.Latitude : 0.0;
            paramsManager.StartPos.Longitude = (startPos != null) ? startPos.Longitude : 0.0;
            paramsManager.StartPos.Altitude = startAltitude.HasValue ? startAltitude.Value : 0.0;
            paramsManager.StartTime.Value = startTime.HasValue ? startTime.Value : new DateTime();
            TimeSpan span = (startTime.HasValue && currTime.HasValue) ? (currTime.Value - startTime.Value) : new TimeSpan(0, 5, 0);
            double totalMinutes = span.TotalMinutes;
            paramsManager.Duration.Days = (int)(totalMinutes / 1440.0);
            totalMinutes -= (paramsManager.Duration.Days * 24) * 60;
            paramsManager.Duration.Hours = (int)(totalMinutes / 60.0);
            totalMinutes -= paramsManager.Duration.Hours * 60;
            paramsManager.Duration.Minutes = (int)(totalMinutes + 1.0);
            paramsManager.Duration.Repeat = ScenRepeatMode.Off;
            paramsManager.Save(scenarioFile);
        }

        /// <summary>
        /// Every event line goes through here so that EventCount matches the file's line count.
        /// </summary>
        private void WriteEventLine(StreamWriter events, string eventLine)
        {
            events.WriteLine(eventLine);
            eventCount++;
        }

        /// <summary>
        /// Meaningful after a run; reset to 0 by InitTaskState.
        /// </summary>
        public int EventCount
        {
            get
            {
                return eventCount;
            }
        }

        public bool LimitSv
        {
            get
            {
                return limitSv;
            }
            set
            {
                limitSv = value;
            }
        }

        public int MinPower
        {
            get
            {
                return minPower;
            }
            set
            {
                minPower = value;
            }
        }

        /// <summary>
        /// Offset added to each satellite's SNR to produce the absolute power written to the event
        /// file.
        /// </summary>
        public int PowerOffset
        {
            get
            {
                return powerOffset;
            }
            set
            {
                powerOffset = value;
            }
        }

        /// <summary>
        /// Minimum SNR change, exclusive, that triggers a new event line for a satellite.
        /// </summary>
        public int SnrChangeThreshold
        {
            get
            {
                return snrChangeThreshold;
            }
            set
            {
                snrChangeThreshold = value;
            }
        }

        /// <summary>
        /// Lead-in in whole seconds. Zero or negative disables it.
        /// </summary>
        public int StationaryPeriod
        {
            get
            {
                return stationaryPeriod;
            }
            set
            {
                stationaryPeriod = value;
            }
        }

        /// <summary>
        /// Mutable record of the last SNR written for one satellite, where -1 means the SNR was
        /// missing at that time.
        /// </summary>
        private class ChannelInfo
        {
            public SatelliteId id;
            public int snr;

            public ChannelInfo(SatelliteId id, int snr)
            {
                this.id = id;
                this.snr = snr;
            }

            public bool IsSnrKnown()
            {
                return (this.snr >= 0);
            }
        }
    }
}
