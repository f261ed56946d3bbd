// Stands in for a GSG signal-generator unit (a device this machine lacks): the SCPI state machine.
// Identity, error queue, scenario load and control, power, noise, time and clock settings, the RSG
// motion of the simulated vehicle and the logs the program polls, all answered from state.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace GsgUnitStub
{
    internal sealed class ScpiError : Exception
    {
        public readonly int Code;

        public ScpiError(int code, string text) : base(text)
        {
            Code = code;
        }
    }

    internal enum RunState { Stop, Arming, Armed, Waiting, Start, Hold }

    internal sealed class Unit
    {
        public const int LeapSeconds = 18;
        private const double ArmingSeconds = 1.0, RecordStep = 0.1;
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static readonly string[] RsgIds = { "id", "record_type", "time", "utc_time", "gps_sow", "speed_over_ground",
            "acceleration_over_ground", "vertical_speed", "vertical_acceleration", "heading", "heading_rate", "pitch", "pitch_rate",
            "roll", "roll_rate", "yaw", "yaw_rate", "vel_x", "vel_y", "vel_z", "acc_x", "acc_y", "acc_z", "vel_e", "vel_n", "vel_u",
            "acc_e", "acc_n", "acc_u", "latitude", "longitude", "altitude", "pos_x", "pos_y", "pos_z" };
        private static readonly string[] SatIds = { "time", "utc_time", "gps_sow", "sat_id", "pr_l1", "phr_l1", "prr_l1",
            "doppler_shift_l1", "doppler_shift_rate_l1", "pos_x", "pos_y", "pos_z" };
        private static readonly Dictionary<string, char> Systems = new Dictionary<string, char>(StringComparer.OrdinalIgnoreCase)
            { { "GPS", 'G' }, { "GLONASS", 'R' }, { "GALILEO", 'E' }, { "BEIDOU", 'C' }, { "SBAS", 'S' }, { "QZSS", 'J' }, { "IRNSS", 'I' } };

        private readonly object sync = new object();
        private readonly List<Command> commands = new List<Command>();
        private readonly UnitFiles files;
        private readonly Stopwatch clock = Stopwatch.StartNew();

        private string scenario;
        private bool builtin, ntpTime;
        private Motion initial = new Motion(), motion = new Motion();
        private DateTime scenarioStart = new DateTime(2017, 10, 4, 10, 0, 0);
        private DateTime? waitUntil;
        private DateTime waitTarget;
        private double[] baseStation;
        private RunState state;
        private bool startRequested, ntpStart;
        private double armedAt, startedAt, elapsed, recordTime;
        private string durationType = "FOREVER";
        private double durationSeconds;
        private readonly List<KeyValuePair<double, Action>> scheduled = new List<KeyValuePair<double, Action>>();

        // External attenuation, observation and RINEX navigation settings are kept as set; no
        // query reads them back and no RINEX files are written.
        private double power = -130, cno = 45, extAtt;
        private bool signalOn = true, noiseOn, navData;
        private readonly Dictionary<char, string> systemPower = new Dictionary<char, string>();
        private double[] clockModel = new double[4];
        private int[] observations = new int[3];

        private readonly Queue<string> rsgLog = new Queue<string>(), satLog = new Queue<string>();
        private long recordId;
        private string rtcm = string.Empty;
        // The output epoch, each whole second of scenario time: its time and the vehicle and
        // satellites then. The NMEA log and the receiver both report the last one.
        private double epochTime;
        private Motion epochMotion = new Motion();
        private List<Sat> epochSatellites = new List<Sat>();

        public Unit(UnitFiles files)
        {
            this.files = files;
            Get("*IDN?", (s, a) => "OBNEVEL,GSG-STUB,ST000001,V8.3.1,RP ECL UNR");
            Set("*CLS", (s, a) => s.ClearErrors());
            Set("*WAI", (s, a) => { });
            Get("SYSTem:ERRor?", (s, a) => s.NextError());

            Set("SOURce:SCENario:CONT", (s, a) => Control(a.ToUpperInvariant()));
            Get("SOURce:SCENario:CONT?", (s, a) => state == RunState.Waiting ? "ARMED" : state.ToString().ToUpperInvariant());
            Get("SOURce:SCENario:STATE?", (s, a) => new[] { "STOPPED", "STARTING", "ARMED", "WAITING", "RUNNING", "HOLD" }[(int)state]);
            Set("SOURce:SCENario:LOAD", (s, a) => Load(Unquote(a)));
            Get("SOURce:SCENario:LOAD?", (s, a) => scenario == null ? "<None>"
                : a.Equals("TYPE", StringComparison.OrdinalIgnoreCase) ? scenario + (builtin ? ",Builtin" : ",User") : scenario);
            Set("SOURce:SCENario:DURATION", (s, a) => SetDuration(Args(a)));
            Get("SOURce:SCENario:DURATION?", (s, a) => durationType == "FOREVER" ? durationType : durationType + "," + F(durationSeconds));
            Set("SOURce:SCENario:DATETIME", (s, a) =>
            {
                if (state != RunState.Stop)
                    throw new ScpiError(-221, "Settings conflict;scenario is not stopped");
                ntpTime = a.Equals("NTP", StringComparison.OrdinalIgnoreCase);
                if (!ntpTime)
                    scenarioStart = ParseDate(a);
            });
            Get("SOURce:SCENario:DATETIME?", (s, a) => DateTimeReply(Args(a)));
            Set("SOURce:SCENario:WAITDATETIME", (s, a) => waitUntil = ParseDate(a));
            Get("SOURce:SCENario:WAITDATETIME?", (s, a) => FormatDate(waitUntil ?? HostGps()) + " GPS");
            Get("SOURce:NTPDATETIME?", (s, a) => FormatDate(DateTime.UtcNow) + " UTC," + LeapSeconds);
            Get("SOURce:SCENario:RUN?", (s, a) => F(elapsed));
            Get("SOURce:SCENario:ELAP?", (s, a) =>
            {
                TimeSpan t = TimeSpan.FromSeconds(elapsed);
                return string.Format(Inv, "{0}d:{1:00}:{2:00}:{3:00}.{4:000}", t.Days, t.Hours, t.Minutes, t.Seconds, t.Milliseconds);
            });
            Set("SOURce:SCENario:CLKMDL", (s, a) => clockModel = Numbers(a, 4));
            Get("SOURce:SCENario:CLKMDL?", (s, a) =>
            {
                double dt = elapsed - clockModel[0];
                double bias = clockModel[1] + clockModel[2] * dt + clockModel[3] * dt * dt / 2;
                return string.Join(",", new[] { elapsed, bias }.Concat(clockModel).Select(F));
            });
            Set("SOURce:SCENario:OBS", (s, a) => observations = Numbers(a, 3).Select(v => (int)v).ToArray());
            Set("SOURce:SCENario:NAV", (s, a) => navData = OnOff(a));

            Get("SOURce:POWER?", (s, a) => power.ToString("0.0", Inv));
            Set("SOURce:POWER", (s, a) => power = Level(a));
            Set("SOURce:REFPOWER", (s, a) => power = Level(a));
            Set("SOURce:SCENario:POWER", (s, a) => SetSystemPower(Args(a)));
            Get("SOURce:SCENario:POWER?", (s, a) => SatellitePower(a.Trim()));
            Get("SOURce:SCENario:SVINVIEW?", (s, a) => string.Join(",", Running ? SatellitesInView().Select(v => v.NmeaId) : new int[0]));
            Set("SOURce:NOISE:CONTROL", (s, a) => noiseOn = OnOff(a));
            Get("SOURce:NOISE:CONTROL?", (s, a) => noiseOn ? "ON" : "OFF");
            Set("SOURce:NOISE:CNO", (s, a) => cno = Range(Number(a), 0, 100));
            Set("SOURce:EXTATT", (s, a) => extAtt = Range(Number(a), 0, 60));

            foreach (var rsg in new[] { "POSition:3", "ECEFPOSition:3", "SPEed:1", "HEADing:1", "VELocity:2", "RATEHEading:1",
                "TURNRADIUS:1", "VSPEed:1", "ENUVELocity:3", "ECEFVELocity:3", "ACCeleration:1", "VACCel:1", "ENUACCel:3",
                "ECEFACCel:3", "PRYattitude:3", "DPRYattitude:3", "PRYRate:3", "DPRYRate:3" })
            {
                string[] parts = rsg.Split(':');
                Set("SOURce:SCENario:" + parts[0], (s, a) => Rsg(parts[0].ToUpperInvariant(), int.Parse(parts[1]), a));
            }
            Get("SOURce:SCENario:RSG?", (s, a) => string.Join(",", RsgValues().Take(28).Select(F)));
            Get("SOURce:SCENario:LOG?", (s, a) => Running ? NmeaLog() : new string[0]);
            Get("SOURce:SCENario:ADVLOG:HEADER?", (s, a) => string.Join(",", AdvancedLog(a.Trim()) == rsgLog ? RsgIds : SatIds));
            Get("SOURce:SCENario:ADVLOG?", (s, a) => TakeRecords(Args(a)));
            Get("SOURce:SCENario:RTCM?", (s, a) => Running ? rtcm : string.Empty);

            Set("MMEMory:CDIR", files.ChangeDir);
            Get("MMEMory:CDIR?", (s, a) => s.Dir);
            Get("MMEMory:CAT?", files.Catalog);
            Get("MMEMory:DATA?", files.Read);
            Set("MMEMory:COPY", (s, a) => files.Copy(s, a, false));
            Set("MMEMory:MOVE", (s, a) => files.Copy(s, a, true));
            Set("MMEMory:DEL", files.Delete);
            Set("SOURce:FIL:TYP", files.FileType);
            Set("SOURce:FIL:NAM", (s, a) => files.Upload(s).Name = Unquote(a));
            Set("SOURce:FIL:LEN", (s, a) => files.Upload(s).Length = (int)Range(Number(a), 0, int.MaxValue));
            Set("SOURce:FIL:CHECK", (s, a) => files.Upload(s).Check = (int)Range(Number(a), 0, 255));
            Set("SOURce:FIL:DATA", files.Data);
        }

        #region Commands

        private sealed class Command
        {
            public string[] Short, Long;
            public bool Query;
            public Func<Session, string, object> Run;
        }

        /// <summary>
        /// Each node of the pattern is matched in its short form (the upper-case part) or in full,
        /// ignoring case: "SOURce" takes SOUR and SOURCE.
        /// </summary>
        private void Get(string pattern, Func<Session, string, object> run)
        {
            string[] nodes = pattern.TrimEnd('?').Split(':');
            commands.Add(new Command
            {
                Long = nodes.Select(n => n.ToUpperInvariant()).ToArray(),
                Short = nodes.Select(n => new string(n.TakeWhile(c => !char.IsLower(c)).ToArray())).ToArray(),
                Query = pattern.EndsWith("?"),
                Run = run
            });
        }

        private void Set(string pattern, Action<Session, string> run)
        {
            Get(pattern, (s, a) => { run(s, a); return null; });
        }

        /// <summary>
        /// Runs one command and gives its reply (null for a command that has none). A failure
        /// queues an error; a query then still gets an empty reply.
        /// </summary>
        public object Execute(Session session, string text)
        {
            int space = text.IndexOfAny(new[] { ' ', '\t' });
            string header = space < 0 ? text : text.Substring(0, space);
            string args = space < 0 ? string.Empty : text.Substring(space + 1).Trim();
            bool query = header.EndsWith("?");
            string[] nodes = header.TrimStart(':').TrimEnd('?').ToUpperInvariant().Split(':');
            Command command = commands.FirstOrDefault(c => c.Query == query && c.Long.Length == nodes.Length
                && nodes.Select((n, i) => n == c.Long[i] || n == c.Short[i]).All(match => match));
            try
            {
                if (command == null)
                    throw new ScpiError(-113, "Undefined header");
                lock (sync)
                {
                    Advance();
                    return command.Run(session, args);
                }
            }
            catch (ScpiError e)
            {
                session.Error(e.Code, e.Message);
            }
            catch (IOException e)
            {
                session.Error(-250, "Mass storage error;" + e.Message.Replace('"', '\''));
            }
            catch (UnauthorizedAccessException e)
            {
                session.Error(-250, "Mass storage error;" + e.Message.Replace('"', '\''));
            }
            catch (Exception e)
            {
                session.Error(-200, "Execution error;" + e.Message.Replace('"', '\''));
            }
            return query ? string.Empty : null;
        }

        public static string Unquote(string text)
        {
            return text.Trim().Trim('"', '\'');
        }

        public static string[] Args(string text)
        {
            return text.Split(',').Select(Unquote).ToArray();
        }

        private static double Number(string text)
        {
            double value;
            if (!double.TryParse(text.Trim(), NumberStyles.Float, Inv, out value))
                throw new ScpiError(text.Trim().Length == 0 ? -109 : -224, text.Trim().Length == 0 ? "Missing parameter" : "Illegal parameter value");
            return value;
        }

        private static double[] Numbers(string text, int count)
        {
            string[] items = Args(text);
            if (items.Length != count)
                throw new ScpiError(items.Length < count ? -109 : -108, items.Length < count ? "Missing parameter" : "Parameter not allowed");
            return items.Select(Number).ToArray();
        }

        private static double Range(double value, double min, double max)
        {
            if (value < min || value > max)
                throw new ScpiError(-222, "Data out of range");
            return value;
        }

        private static double Level(string text)
        {
            return Range(Number(text), -170, 0);
        }

        private static bool OnOff(string text)
        {
            switch (Unquote(text).ToUpperInvariant())
            {
                case "ON": case "1": return true;
                case "OFF": case "0": return false;
                default: throw new ScpiError(-224, "Illegal parameter value");
            }
        }

        public static string F(double value)
        {
            return value.ToString("0.#########", Inv);
        }

        #endregion

        #region Scenario

        private bool Running
        {
            get { return state == RunState.Start || state == RunState.Hold; }
        }

        private DateTime ScenarioGps
        {
            get { return scenarioStart.AddSeconds(elapsed); }
        }

        private static DateTime HostGps()
        {
            return DateTime.UtcNow.AddSeconds(LeapSeconds);
        }

        /// <summary>
        /// A scenario file in scenarios/ is a user scenario; the start position, start time and
        /// RTCM base station come from its Startpos, StartTime and BaseStationPos lines. Names
        /// starting with eCall or UNR144 that are not there are the built-in scenarios of the
        /// ECL and UNR options: a static vehicle at one fixed place.
        /// </summary>
        private void Load(string name)
        {
            if (state != RunState.Stop)
                throw new ScpiError(-221, "Settings conflict;scenario is not stopped");
            string path = files.ScenarioPath(name);
            bool user = File.Exists(path);
            if (!user && !name.StartsWith("eCall", StringComparison.OrdinalIgnoreCase) && !name.StartsWith("UNR144", StringComparison.OrdinalIgnoreCase))
                throw new ScpiError(-256, "File name not found");
            initial = user ? new Motion { Alt = 20 } : new Motion { Lat = 42.2677, Lon = -5.3301, Alt = 830 };
            scenarioStart = new DateTime(2017, 10, 4, 10, 0, 0);
            baseStation = null;
            ntpTime = false;
            foreach (string line in user ? File.ReadAllLines(path) : new string[0])
            {
                string[] v = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (v.Length >= 7 && (v[0].Equals("Startpos", StringComparison.OrdinalIgnoreCase) || v[0].Equals("BaseStationPos", StringComparison.OrdinalIgnoreCase)))
                {
                    double lat = Number(v[1]) * (v[2] == "degS" ? -1 : 1), lon = Number(v[3]), alt = Number(v[5]);
                    lon = lon > 180 ? lon - 360 : lon;
                    if (char.ToUpperInvariant(v[0][0]) == 'S')
                        initial = new Motion { Lat = lat, Lon = lon, Alt = alt };
                    else
                        baseStation = Geo.ToEcef(lat, lon, alt);
                }
                else if (v.Length >= 3 && v[0].Equals("StartTime", StringComparison.OrdinalIgnoreCase))
                {
                    scenarioStart = DateTime.ParseExact(v[1] + " " + v[2], "M/d/yyyy H:m:s", Inv);
                    ntpTime = v.Length > 3 && v[3] == "1";
                }
            }
            scenario = name;
            builtin = !user;
            Stop();
        }

        private void Control(string command)
        {
            bool ntp = command.StartsWith("NTP");
            command = ntp ? command.Substring(3) : command;
            if ((command == "START" || command == "ARM") && scenario == null)
                throw new ScpiError(-221, "Settings conflict;no scenario loaded");
            switch (command)
            {
                case "START":
                    ntpStart = ntp;
                    DateTime host = HostGps();
                    waitTarget = waitUntil > host ? waitUntil.Value : host.AddTicks(TimeSpan.TicksPerSecond - host.Ticks % TimeSpan.TicksPerSecond);
                    if (state == RunState.Stop)
                        Arm();
                    if (state == RunState.Arming)
                        startRequested = true;
                    else if (state == RunState.Armed)
                        state = ntp ? RunState.Waiting : Begin(clock.Elapsed.TotalSeconds);
                    else if (state == RunState.Hold)
                        state = RunState.Start;
                    break;
                case "ARM":
                    if (state == RunState.Stop)
                        Arm();
                    break;
                case "HOLD":
                    if (!Running)
                        throw new ScpiError(-221, "Settings conflict;scenario is not running");
                    state = state == RunState.Start ? RunState.Hold : RunState.Start;
                    break;
                case "STOP":
                    Stop();
                    break;
                default:
                    throw new ScpiError(-224, "Illegal parameter value");
            }
        }

        private void Arm()
        {
            state = RunState.Arming;
            startRequested = false;
            armedAt = clock.Elapsed.TotalSeconds + ArmingSeconds;
        }

        /// <summary>
        /// A stopped scenario stands at its start: time 0, the vehicle at its start state.
        /// </summary>
        private void Stop()
        {
            state = RunState.Stop;
            elapsed = 0;
            motion = initial.Clone();
        }

        private RunState Begin(double now)
        {
            startedAt = now;
            elapsed = recordTime = 0;
            motion = initial.Clone();
            scheduled.Clear();
            rsgLog.Clear();
            satLog.Clear();
            rtcm = string.Empty;
            if (ntpTime)
                scenarioStart = HostGps();
            return state = RunState.Start;
        }

        private void SetDuration(string[] args)
        {
            string type = args[0].ToUpperInvariant();
            if (type != "FOREVER" && type != "ONCE" && type != "LOOPING")
                throw new ScpiError(-224, "Illegal parameter value");
            if (type != "FOREVER" && args.Length < 2)
                throw new ScpiError(-109, "Missing parameter");
            durationSeconds = type == "FOREVER" ? 0 : Range(Number(args[1]), 0.1, 1e9);
            durationType = type;
        }

        private static DateTime ParseDate(string text)
        {
            string[] parts = text.Trim().Split(' ');
            string[] date = parts[0].Split('-'), time = parts.Length > 1 ? parts[1].Split(':') : new string[0];
            if (date.Length != 3 || time.Length != 3)
                throw new ScpiError(-224, "Illegal parameter value");
            return new DateTime((int)Number(date[2]), (int)Number(date[0]), (int)Number(date[1]), (int)Number(time[0]), (int)Number(time[1]), 0)
                .AddSeconds(Number(time[2]));
        }

        private static string FormatDate(DateTime time)
        {
            return string.Format(Inv, "{0}-{1}-{2} {3:HH:mm:ss.fff}", time.Month, time.Day, time.Year, time);
        }

        /// <summary>
        /// "GPS" or "UTC", optionally followed by "RUNTIME" for the seconds run; "NTP" while the
        /// start time is to come from the host clock and nothing runs.
        /// </summary>
        private string DateTimeReply(string[] args)
        {
            bool utc = args[0].Equals("UTC", StringComparison.OrdinalIgnoreCase);
            if (!utc && !args[0].Equals("GPS", StringComparison.OrdinalIgnoreCase))
                throw new ScpiError(-224, "Illegal parameter value");
            if (ntpTime && !Running)
                return "NTP";
            string reply = FormatDate(ScenarioGps.AddSeconds(utc ? -LeapSeconds : 0)) + (utc ? " UTC" : " GPS");
            return args.Length > 1 && args[1].Equals("RUNTIME", StringComparison.OrdinalIgnoreCase) ? reply + "," + F(elapsed) : reply;
        }

        public void Tick()
        {
            lock (sync)
                Advance();
        }

        /// <summary>
        /// Moves the states on by the clock: arming ends after a second, a start waiting for its
        /// NTP time begins at it, and a running scenario advances, ends or loops with its duration.
        /// </summary>
        private void Advance()
        {
            double now = clock.Elapsed.TotalSeconds;
            if (state == RunState.Arming && now >= armedAt)
                state = !startRequested ? RunState.Armed : ntpStart ? RunState.Waiting : Begin(now);
            if (state == RunState.Waiting && HostGps() >= waitTarget)
                Begin(now);
            if (!Running)
                return;
            if (durationType != "FOREVER" && now - startedAt >= durationSeconds)
            {
                RunTo(durationSeconds);
                if (durationType == "ONCE")
                {
                    Stop();
                    return;
                }
                Begin(startedAt + durationSeconds);
            }
            RunTo(now - startedAt);
        }

        /// <summary>
        /// Advances the scenario time, moving the vehicle (not on hold), carrying out the RSG
        /// commands given for a time, and logging a RSG record each 0.1 s and satellite records and
        /// RTCM frames each second.
        /// </summary>
        private void RunTo(double target)
        {
            while (true)
            {
                double next = Math.Min(recordTime, target);
                var due = scheduled.FirstOrDefault(c => c.Key <= next);
                if (due.Value != null)
                    next = Math.Max(due.Key, elapsed);
                if (state == RunState.Start && next > elapsed)
                    motion.Step(next - elapsed);
                elapsed = Math.Max(elapsed, next);
                if (due.Value != null)
                {
                    scheduled.Remove(due);
                    due.Value();
                }
                else if (recordTime <= target)
                {
                    Record();
                    recordTime = Math.Round(recordTime + RecordStep, 3);
                }
                else
                    return;
            }
        }

        #endregion

        #region Power

        private void SetSystemPower(string[] args)
        {
            if (args.Length == 1)
            {
                signalOn = OnOff(args[0]);
                return;
            }
            char system;
            if (!Systems.TryGetValue(args[0], out system))
                throw new ScpiError(-224, "Illegal parameter value");
            string value = args[1].ToUpperInvariant();
            if (value != "ON" && value != "OFF")
                value = F(Level(value));
            systemPower[system] = value;
        }

        /// <summary>
        /// The output level of a system's satellites, null while it is off.
        /// </summary>
        public double? LevelOf(char system)
        {
            string value;
            systemPower.TryGetValue(system, out value);
            if (!signalOn || value == "OFF")
                return null;
            return value == null || value == "ON" ? power : Number(value);
        }

        /// <summary>
        /// C/N0 a receiver sees at a level: the thermal noise floor less a 3 dB noise figure, or
        /// with the noise generator on, the set C/N0 density at the reference power.
        /// </summary>
        public double CarrierToNoise(double level)
        {
            return noiseOn ? cno + level - power : level + 171;
        }

        private string SatellitePower(string id)
        {
            Sat sat = Running ? SatellitesInView().FirstOrDefault(v => v.Id.Equals(id, StringComparison.OrdinalIgnoreCase)) : null;
            if (sat == null)
                return "N/A";
            double? level = LevelOf(sat.System);
            return sat.Id + "," + (level.HasValue ? level.Value.ToString("0.0", Inv) : "off");
        }

        #endregion

        #region Motion and logs

        /// <summary>
        /// "IMM" or a scenario time in seconds, then the values. A command for a later time is
        /// carried out when the scenario reaches it.
        /// </summary>
        private void Rsg(string name, int count, string text)
        {
            if (!Running)
                throw new ScpiError(-221, "Settings conflict;scenario is not running");
            string[] args = Args(text);
            double[] values = Numbers(string.Join(",", args.Skip(1)), count);
            Action apply = () => motion.Apply(name, values);
            if (args[0].Equals("IMM", StringComparison.OrdinalIgnoreCase) || Number(args[0]) <= elapsed)
                apply();
            else
                scheduled.Add(new KeyValuePair<double, Action>(Number(args[0]), apply));
            scheduled.Sort((x, y) => x.Key.CompareTo(y.Key));
        }

        /// <summary>
        /// Scenario time, then the 27 values of the old RSG log order, then the ECEF position.
        /// </summary>
        private double[] RsgValues()
        {
            double[] velEnu = motion.EnuVelocity(), accEnu = motion.EnuAcceleration();
            return new[] { elapsed, motion.Speed, motion.Accel, motion.VSpeed, motion.VAccel, motion.Heading, motion.HeadingRate,
                    motion.Pitch, motion.PitchRate, motion.Roll, motion.RollRate, motion.Yaw, motion.YawRate }
                .Concat(Geo.EnuToEcef(velEnu, motion.Lat, motion.Lon)).Concat(Geo.EnuToEcef(accEnu, motion.Lat, motion.Lon))
                .Concat(velEnu).Concat(accEnu).Concat(new[] { motion.Lat, motion.Lon, motion.Alt })
                .Concat(Geo.ToEcef(motion.Lat, motion.Lon, motion.Alt)).ToArray();
        }

        private DateTime EpochUtc
        {
            get { return scenarioStart.AddSeconds(epochTime - LeapSeconds); }
        }

        private string[] NmeaLog()
        {
            Motion m = epochMotion;
            return new[]
            {
                Nmea.Rmc(EpochUtc, true, m.Lat, m.Lon, m.Speed, m.Heading),
                Nmea.Gga(EpochUtc, true, m.Lat, m.Lon, m.Alt, epochSatellites.Count(v => v.System == 'G'))
            };
        }

        public List<Sat> SatellitesInView()
        {
            return Orbits.InView(ScenarioGps, motion.Lat, motion.Lon, motion.Alt);
        }

        private void Record()
        {
            DateTime gps = ScenarioGps;
            string times = string.Format(Inv, "{0},{1:yyyy-MM-dd HH:mm:ss.fff},{2}", F(elapsed), gps.AddSeconds(-LeapSeconds),
                F(Math.Round(Orbits.SecondsOfWeek(gps), 3)));
            string values = string.Join(",", RsgValues().Skip(1).Select(F));
            foreach (string type in new[] { "CENTER", "ANTENNA" })
                Enqueue(rsgLog, string.Format("{0},{1},{2},{3}", ++recordId, type, times, values));
            if (Math.Abs(elapsed - Math.Round(elapsed)) > 1e-6)
                return;
            epochTime = elapsed;
            epochMotion = motion.Clone();
            epochSatellites = SatellitesInView();
            double[] rx = Geo.ToEcef(motion.Lat, motion.Lon, motion.Alt), vel = Geo.EnuToEcef(motion.EnuVelocity(), motion.Lat, motion.Lon);
            foreach (Sat sat in epochSatellites)
            {
                Func<double, double> range = dt => Geo.Distance(Orbits.Position(sat.System, sat.Prn, gps.AddSeconds(dt)),
                    rx.Select((p, i) => p + vel[i] * dt).ToArray());
                double r = range(0), rate = (range(1) - range(-1)) / 2, rateRate = range(1) - 2 * r + range(-1);
                Enqueue(satLog, string.Join(",", new[] { times, sat.Id }.Concat(new[] { r, r, rate, -rate / Orbits.L1Wavelength,
                    -rateRate / Orbits.L1Wavelength }.Concat(sat.Position).Select(F))));
            }
            rtcm = string.Concat(Rtcm.Station(baseStation ?? Geo.ToEcef(initial.Lat, initial.Lon, initial.Alt))
                .Concat(Rtcm.SystemParameters(gps.AddSeconds(-LeapSeconds), LeapSeconds)).Select(b => b.ToString("X2")));
        }

        private static void Enqueue(Queue<string> log, string record)
        {
            if (log.Count >= 5000)
                log.Dequeue();
            log.Enqueue(record);
        }

        private Queue<string> AdvancedLog(string type)
        {
            switch (type.ToUpperInvariant())
            {
                case "RSG": return rsgLog;
                case "SAT": return satLog;
                default: throw new ScpiError(-224, "Illegal parameter value");
            }
        }

        /// <summary>
        /// Up to 31 records not yet taken; RSG records of a type the filter leaves out are dropped.
        /// </summary>
        private string[] TakeRecords(string[] args)
        {
            Queue<string> log = AdvancedLog(args[0]);
            var filter = args.Skip(1).Where(a => a.Length > 0).Select(a => "," + a.ToUpperInvariant() + ",").ToList();
            var lines = new List<string>();
            while (lines.Count < 31 && log.Count > 0)
            {
                string record = log.Dequeue();
                if (filter.Count == 0 || filter.Any(record.Contains))
                    lines.Add(record);
            }
            return lines.ToArray();
        }

        /// <summary>
        /// What a receiver at the vehicle gets at the last output epoch: whether a signal is
        /// generated, the epoch's UTC time, the vehicle's state and the C/N0 of each satellite in
        /// view (null while off), and the seconds to the next epoch.
        /// </summary>
        public ReceiverView Observe()
        {
            lock (sync)
            {
                Advance();
                return new ReceiverView
                {
                    Running = Running,
                    Utc = EpochUtc,
                    Motion = epochMotion.Clone(),
                    UntilNextEpoch = epochTime + 1 - elapsed,
                    Satellites = Running ? epochSatellites.Select(s => { s.CarrierToNoise = LevelOf(s.System).HasValue
                        ? CarrierToNoise(LevelOf(s.System).Value) : (double?)null; return s; }).ToList() : new List<Sat>()
                };
            }
        }

        #endregion
    }

    internal sealed class ReceiverView
    {
        public bool Running;
        public DateTime Utc;
        public double UntilNextEpoch;
        public Motion Motion;
        public List<Sat> Satellites;
    }

    /// <summary>
    /// The simulated vehicle: position (deg, deg, m), speed over ground (m/s), heading (deg),
    /// vertical speed, accelerations, heading rate or turning radius, attitude (deg) and rates.
    /// </summary>
    internal sealed class Motion
    {
        public double Lat, Lon, Alt, Speed, Heading, VSpeed, Accel, VAccel, HeadingRate, Radius;
        public double Pitch, Roll, Yaw, PitchRate, RollRate, YawRate;

        public Motion Clone()
        {
            return (Motion)MemberwiseClone();
        }

        public void Step(double dt)
        {
            if (Radius != 0)
                HeadingRate = Speed / Radius / Geo.Deg;
            double heading = (Heading + HeadingRate * dt / 2) * Geo.Deg;
            double speed = Math.Max(0, Speed + Accel * dt / 2);
            double m, n;
            Geo.Radii(Lat, out m, out n);
            Lat += speed * Math.Cos(heading) * dt / (m + Alt) / Geo.Deg;
            Lon += speed * Math.Sin(heading) * dt / ((n + Alt) * Math.Cos(Lat * Geo.Deg)) / Geo.Deg;
            Lon = Lon > 180 ? Lon - 360 : Lon < -180 ? Lon + 360 : Lon;
            Alt += (VSpeed + VAccel * dt / 2) * dt;
            Speed = Math.Max(0, Speed + Accel * dt);
            VSpeed += VAccel * dt;
            Heading = Normalize(Heading + HeadingRate * dt);
            Pitch += PitchRate * dt;
            Roll += RollRate * dt;
            Yaw += YawRate * dt;
        }

        private static double Normalize(double degrees)
        {
            degrees %= 360;
            return degrees < 0 ? degrees + 360 : degrees;
        }

        public double[] EnuVelocity()
        {
            double h = Heading * Geo.Deg;
            return new[] { Speed * Math.Sin(h), Speed * Math.Cos(h), VSpeed };
        }

        public double[] EnuAcceleration()
        {
            double h = Heading * Geo.Deg, w = HeadingRate * Geo.Deg;
            return new[] { Accel * Math.Sin(h) + Speed * w * Math.Cos(h), Accel * Math.Cos(h) - Speed * w * Math.Sin(h), VAccel };
        }

        public void Apply(string name, double[] v)
        {
            double h = Heading * Geo.Deg;
            switch (name)
            {
                case "POSITION": Lat = v[0]; Lon = v[1]; Alt = v[2]; break;
                case "ECEFPOSITION": Geo.ToLla(v, out Lat, out Lon, out Alt); break;
                case "SPEED": Speed = Math.Max(0, v[0]); break;
                case "HEADING": Heading = Normalize(v[0]); break;
                case "VELOCITY": Speed = Math.Max(0, v[0]); Heading = Normalize(v[1]); break;
                case "RATEHEADING": HeadingRate = v[0]; Radius = 0; break;
                case "TURNRADIUS": Radius = v[0]; if (v[0] == 0) HeadingRate = 0; break;
                case "VSPEED": VSpeed = v[0]; break;
                case "ACCELERATION": Accel = v[0]; break;
                case "VACCEL": VAccel = v[0]; break;
                case "ECEFVELOCITY": Apply("ENUVELOCITY", Geo.EcefToEnu(v, Lat, Lon)); break;
                case "ENUVELOCITY":
                    Speed = Math.Sqrt(v[0] * v[0] + v[1] * v[1]);
                    Heading = Speed > 0 ? Normalize(Math.Atan2(v[0], v[1]) / Geo.Deg) : Heading;
                    VSpeed = v[2];
                    break;
                case "ECEFACCEL": Apply("ENUACCEL", Geo.EcefToEnu(v, Lat, Lon)); break;
                case "ENUACCEL":
                    Accel = v[0] * Math.Sin(h) + v[1] * Math.Cos(h);
                    HeadingRate = Speed > 0.01 ? (v[0] * Math.Cos(h) - v[1] * Math.Sin(h)) / Speed / Geo.Deg : 0;
                    Radius = 0;
                    VAccel = v[2];
                    break;
                case "PRYATTITUDE": Pitch = v[0] / Geo.Deg; Roll = v[1] / Geo.Deg; Yaw = v[2] / Geo.Deg; break;
                case "DPRYATTITUDE": Pitch = v[0]; Roll = v[1]; Yaw = v[2]; break;
                case "PRYRATE": PitchRate = v[0] / Geo.Deg; RollRate = v[1] / Geo.Deg; YawRate = v[2] / Geo.Deg; break;
                case "DPRYRATE": PitchRate = v[0]; RollRate = v[1]; YawRate = v[2]; break;
            }
        }
    }
}
