/*
 * Holds every scenario parameter as a typed property and also in one ordered list, which drives
 * both reading and writing of the scenario text. Loading works in this order: reset to defaults,
 * swap in empty GPS and GLONASS constellations and repoint the parameters that share them, strip
 * '#' comments, let each parameter parse the lines, top the constellations up from fresh defaults,
 * then reconcile the signal flags with the enabled systems. Saving raises OnPrepareSaving, writes
 * the joined text of each parameter that has a value, and then raises OnSavingDone. The two
 * constellation objects are shared by the default-satellite and series parameters, so replacing
 * them means redirecting those references too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WelleVia.Editors.Scenario.Parameters;
using WelleVia.Editors.Scenario.Parameters.ComplexSignals;
using WelleVia.Utils.FileHelpers;
using WelleVia.Utils.Parameters;

namespace WelleVia.Editors.Scenario
{
    /// <summary>
    /// The list _params decides the order in which parameters are parsed and written. The typed
    /// properties are shortcuts to those same objects, so both must be set together.
    /// </summary>
    public class ScenParamsManager
    {
        /// <summary>
        /// Событие, вызываемое перед началом процесса сохранения сценария в файл.
        /// </summary>
        public event SerializationEventHandler OnPrepareSaving;
        /// <summary>
        /// Save raises this only after FilesSimple.WriteText returns, whatever it returns. If
        /// Serialize throws first, OnPrepareSaving has already fired and this one does not.
        /// </summary>
        public event SerializationEventHandler OnSavingDone;
        /// <summary>
        /// Handlers take no arguments and return nothing. Listeners must read any state they need
        /// from the manager itself.
        /// </summary>
        public delegate void SerializationEventHandler();

        #region Параметры

        public ScenParamAntenna AntennaModel { get; private set; }

        public ScenParamLeverArm LeverArm { get; private set; }

        public ScenParamEnvironment EnvironmentModel { get; private set; }

        public ScenParamVehicle VehicleModel { get; private set; }

        public ScenParamDuration Duration { get; private set; }
        public ScenParamEventData EventData { get; private set; }

        public ScenParamIonoModel IonoModel { get; private set; }

        public ScenParamNavdata Navdata { get; private set; }

        public ScenParamStartPos StartPos { get; private set; }

        public ScenParamStartTime StartTime { get; private set; }

        public ScenParamBaseStationPos BaseStationPos { get; private set; }

        public ScenParamBaseStationParams BaseStationParams { get; private set; }

        public ScenParamTrajUser TrajUser { get; private set; }

        public ScenParamTrajParams TrajParams { get; private set; }

        public ScenParamTropoModel TropoModel { get; private set; }

        public ScenParamSignalsGps SignalsGps { get; private set; }
        /// <summary>
        /// Per-signal switches. Has*Signals treats a Value of exactly 1 as on, and ClearAll* writes
        /// 0.
        /// </summary>
        public ScenParamSignalRange GpsL1CA { get; private set; }
        public ScenParamSignalRange GpsL1P { get; private set; }
        public ScenParamSignalRange GpsL1C { get; private set; }
        public ScenParamSignalRange GpsL2C { get; private set; }
        public ScenParamSignalRange GpsL2P { get; private set; }
        public ScenParamSignalRange GpsL5 { get; private set; }
        /// <summary>
        /// ClearAllGpsSignals zeroes this, but HasGpsSignals does not read it. So with only this
        /// one set, GPS still counts as having no signals.
        /// </summary>
        public ScenParamSignalRange GpsPseudoY { get; private set; }

        /// <summary>
        /// For the system parameters (GPS, GLONASS, Galileo, BeiDou, QZSS, IRNSS), validation
        /// treats Value 0 as off and any other value as on. It writes -1 when it turns a system on.
        /// </summary>
        public ScenParamSignalsGlonass SignalsGlonass { get; private set; }
        public ScenParamSignalRange GlonassL1 { get; private set; }
        public ScenParamSignalRange GlonassL2 { get; private set; }

        public ScenParamSignalsGalileo SignalsGalileo { get; private set; }
        public ScenParamSignalRange GalileoE1 { get; private set; }
        public ScenParamSignalRange GalileoE5a { get; private set; }
        public ScenParamSignalRange GalileoE5b { get; private set; }
        public ScenParamSignalRange GalileoE6 { get; private set; }

        public ScenParamSignalsBeidou SignalsBeidou { get; private set; }
        public ScenParamSignalRange BeidouB1 { get; private set; }
        public ScenParamSignalRange BeidouB2 { get; private set; }
        public ScenParamSignalRange BeidouB1C { get; private set; }
        public ScenParamSignalRange BeidouB2a { get; private set; }
        public ScenParamSignalRange BeidouB3 { get; private set; }

        public ScenParamSignalsQzss SignalsQzss { get; private set; }
        public ScenParamSignalRange QzssL1CA { get; private set; }
        public ScenParamSignalRange QzssL1SAIF { get; private set; }
        public ScenParamSignalRange QzssL2C { get; private set; }
        public ScenParamSignalRange QzssL5 { get; private set; }

        public ScenParamSignalsIrnss SignalsIrnss { get; private set; }
        public ScenParamSignalRange IrnssL5 { get; private set; }

        /// <summary>
        /// SBAS is the one system checked through SatellitesCount rather than Value. HasSatellites
        /// does not look at it.
        /// </summary>
        public ScenParamSignalsSbas SignalsSbas { get; private set; }
        public ScenParamSignalRange SbasL1 { get; private set; }
        public ScenParamSignalRange SbasL5 { get; private set; }

        public ScenParamPropagationEnvironment PropagationEnvironment { get; private set; }

        public ScenParamRandomMpCp SignalsRandomMpCp { get; private set; }

        public ScenParamTemperature Temperature { get; private set; }
        public ScenParamPressure Pressure { get; private set; }
        public ScenParamHumidity Humidity { get; private set; }
        public ScenParamLeapSeconds LeapSeconds { get; private set; }
        public ScenParamGpsToUtcOffset GpsToUtcOffset { get; private set; }

        public ScenParamElevMask ElevationMask { get; private set; }

        public ScenParamMultipath Multipath { get; private set; }
        public ScenParamInterference Interference { get; private set; }

        /// <summary>
        /// Both default-satellite parameters keep a reference to a constellation object.
        /// LoadScenarioFileContents reassigns that reference whenever it replaces the
        /// constellation.
        /// </summary>
        public ScenParamDefaultSatelliteType ScenParamDefaultGpsSv { get; private set; }
        public ScenParamDefaultSatelliteType ScenParamDefaultGlonassSv { get; private set; }
        /// <summary>
        /// Each series parameter is held both here and in _params. InitializeDefaultConfiguration
        /// clears and refills these lists, so callers should not keep the old list contents.
        /// </summary>
        public List<ScenParamSatelliteSeries> ScenParamGpsSv = new List<ScenParamSatelliteSeries>();
        public List<ScenParamSatelliteSeries> ScenParamGlonassSv = new List<ScenParamSatelliteSeries>();

        /// <summary>
        /// The setter only swaps the field. Parameters that already hold the previous constellation
        /// keep pointing at it, unlike the repointing done inside LoadScenarioFileContents.
        /// </summary>
        public SatelliteConstellation ConstellationGps
        {
            get { return constellationGps; }
            set { constellationGps = value; }
        }

        public SatelliteConstellation ConstellationGlonass
        {
            get { return constellationGlonass; }
            set { constellationGlonass = value; }
        }

        public ScenParamGnssSignalPowerOffsetsMode GnssSignalPowerOffsetMode { get; private set; }

        /// <summary>
        /// These initializers run before the constructor. InitializeDefaultConfiguration then
        /// replaces both objects straight away, so the instances seen after construction are the
        /// later ones.
        /// </summary>
        private SatelliteConstellation constellationGps = SatelliteConstellation.CreateDefaultGpsConstellation();
        private SatelliteConstellation constellationGlonass = SatelliteConstellation.CreateDefaultGlonassConstellation();

        #endregion

        #region Не-параметры

        /// <summary>
        /// The order here fixes the order of lines in the saved text. Every entry also receives the
        /// full line array when a file is loaded.
        /// </summary>
        private readonly List<ParamAbstract> _params = new List<ParamAbstract>();

        #endregion


        /// <summary>
        /// After the defaults are built, GPS is switched on with 8 and L1CA is enabled, so a new
        /// scenario has one working system. The lambdas read the Interference property each time
        /// they run. That means they reach the instance created by the latest
        /// InitializeDefaultConfiguration, not the first one.
        /// </summary>
        public ScenParamsManager()
        {
            InitializeDefaultConfiguration();
            SignalsGps.Value = 8;
            GpsL1CA.Value = 1;
            OnPrepareSaving += () => Interference.FirePrepareSaving();
            OnSavingDone += () => Interference.FireSavingDone();
        }

        /// <summary>
        /// Appends the new series to the given list and returns the same object, so the caller can
        /// add it to _params as well. Both collections then share one instance.
        /// </summary>
        ScenParamSatelliteSeries CreateScenParamSatelliteSeries(ref List<ScenParamSatelliteSeries> paramsList, string label, string keyword, SatelliteConstellation constellation)
        {
            var item = new ScenParamSatelliteSeries(label, keyword, constellation);
            paramsList.Add(item);
            return item;
        }

        /// <summary>
        /// Rebuilds every parameter from scratch. The clearing steps come first so that repeated
        /// calls, such as each load, do not stack duplicate entries into _params or the series
        /// lists.
        /// </summary>
        public void InitializeDefaultConfiguration()
        {
            _params.Clear();
            ScenParamGpsSv.Clear();
            ScenParamGlonassSv.Clear();
            constellationGps    = SatelliteConstellation.CreateDefaultGpsConstellation();
            constellationGlonass = SatelliteConstellation.CreateDefaultGlonassConstellation();

            // Time, duration and positions come first, so they are also the first lines written by
            // Serialize.
            _params.Add(StartTime = new ScenParamStartTime());
            _params.Add(Duration = new ScenParamDuration());
            _params.Add(StartPos = new ScenParamStartPos());
            _params.Add(BaseStationPos = new ScenParamBaseStationPos());
            _params.Add(BaseStationParams = new ScenParamBaseStationParams());

            _params.Add(SignalsGps = new ScenParamSignalsGps());
            _params.Add(SignalsGlonass = new ScenParamSignalsGlonass());
            _params.Add(SignalsGalileo = new ScenParamSignalsGalileo());
            _params.Add(SignalsBeidou = new ScenParamSignalsBeidou());
            _params.Add(SignalsQzss = new ScenParamSignalsQzss());
            _params.Add(SignalsIrnss = new ScenParamSignalsIrnss());
            _params.Add(ElevationMask = new ScenParamElevMask());
            _params.Add(SignalsSbas = new ScenParamSignalsSbas());
            _params.Add(PropagationEnvironment = new ScenParamPropagationEnvironment());
            _params.Add(GpsL1CA = new ScenParamSignalRange("GPSL1CA", false));
            _params.Add(GpsL1P = new ScenParamSignalRange("GPSL1P", false));
            _params.Add(GpsL1C = new ScenParamSignalRange("GPSL1C", false));
            _params.Add(GpsL2P = new ScenParamSignalRange("GPSL2P", false));
            _params.Add(GpsL2C = new ScenParamSignalRange("GPSL2C", false));
            _params.Add(GpsL5 = new ScenParamSignalRange("GPSL5", false));
            _params.Add(GpsPseudoY = new ScenParamSignalRange("GPSPY", false));
            _params.Add(GlonassL1 = new ScenParamSignalRange("GLOL1", false));
            _params.Add(GlonassL2 = new ScenParamSignalRange("GLOL2", false));
            _params.Add(GalileoE1 = new ScenParamSignalRange("GALE1", false));
            _params.Add(GalileoE5a = new ScenParamSignalRange("GALE5a", false));
            _params.Add(GalileoE5b = new ScenParamSignalRange("GALE5b", false));
            _params.Add(GalileoE6 = new ScenParamSignalRange("GALE6", false));
            _params.Add(BeidouB1 = new ScenParamSignalRange("BDSB1", false));
            _params.Add(BeidouB2 = new ScenParamSignalRange("BDSB2", false));
            _params.Add(BeidouB1C = new ScenParamSignalRange("BDSB1C", false));
            _params.Add(BeidouB2a = new ScenParamSignalRange("BDSB2a", false));
            _params.Add(BeidouB3 = new ScenParamSignalRange("BDSB3", false));
            _params.Add(QzssL1CA = new ScenParamSignalRange("QZSSL1CA", false));
            _params.Add(QzssL1SAIF = new ScenParamSignalRange("QZSSL1SAIF", false));
            _params.Add(QzssL2C = new ScenParamSignalRange("QZSSL2C", false));
            _params.Add(QzssL5 = new ScenParamSignalRange("QZSSL5", false));
            _params.Add(IrnssL5 = new ScenParamSignalRange("IRNSSL5", false));
            _params.Add(SbasL1 = new ScenParamSignalRange("SBASL1", false));
            _params.Add(SbasL5 = new ScenParamSignalRange("SBASL5", false));
            _params.Add(SignalsRandomMpCp= new ScenParamRandomMpCp());

            // Each GPS series, and the GPS default type, is built on the same constellationGps
            // object. GLONASS follows the same pattern with constellationGlonass.
            _params.Add(ScenParamDefaultGpsSv = new ScenParamDefaultSatelliteType("DefaultGpsSv", constellationGps));
            _params.Add(CreateScenParamSatelliteSeries(ref ScenParamGpsSv, "SvGpsBlockII", "SvBlockII", constellationGps));
            _params.Add(CreateScenParamSatelliteSeries(ref ScenParamGpsSv, "SvGpsBlockIIA", "SvBlockIIA", constellationGps));
            _params.Add(CreateScenParamSatelliteSeries(ref ScenParamGpsSv, "SvGpsBlockIIR", "SvBlockIIR", constellationGps));
            _params.Add(CreateScenParamSatelliteSeries(ref ScenParamGpsSv, "SvGpsBlockIIRM", "SvBlockIIR-M", constellationGps));
            _params.Add(CreateScenParamSatelliteSeries(ref ScenParamGpsSv, "SvGpsBlockIIF", "SvBlockIIF", constellationGps));
            _params.Add(CreateScenParamSatelliteSeries(ref ScenParamGpsSv, "SvGpsBlockIIIA", "SvBlockIIIA", constellationGps));
            _params.Add(ScenParamDefaultGlonassSv = new ScenParamDefaultSatelliteType("DefaultGlonassSv", constellationGlonass));
            _params.Add(CreateScenParamSatelliteSeries(ref ScenParamGlonassSv, "SvGlonassM", "SvGlonassM", constellationGlonass));
            _params.Add(CreateScenParamSatelliteSeries(ref ScenParamGlonassSv, "SvGlonassK1", "SvGlonassK1", constellationGlonass));

            // This runs only after all series are registered. Each constellation is then passed a
            // fresh default one through AddUnlistedSatellites, the same step
            // LoadScenarioFileContents takes after parsing.
            constellationGps.AddUnlistedSatellites(SatelliteConstellation.CreateDefaultGpsConstellation());
            constellationGlonass.AddUnlistedSatellites(SatelliteConstellation.CreateDefaultGlonassConstellation());

            _params.Add(TrajUser = new ScenParamTrajUser());
            _params.Add(TrajParams = new ScenParamTrajParams());
            _params.Add(LeverArm = new ScenParamLeverArm());
            _params.Add(Navdata = new ScenParamNavdata());
            _params.Add(AntennaModel = new ScenParamAntenna());
            _params.Add(EventData = new ScenParamEventData());

            _params.Add(EnvironmentModel = new ScenParamEnvironment());
            _params.Add(VehicleModel = new ScenParamVehicle());
            _params.Add(LeapSeconds = new ScenParamLeapSeconds());
            _params.Add(GpsToUtcOffset = new ScenParamGpsToUtcOffset());
            _params.Add(IonoModel = new ScenParamIonoModel());
            _params.Add(TropoModel = new ScenParamTropoModel());
            _params.Add(Temperature = new ScenParamTemperature());
            _params.Add(Pressure = new ScenParamPressure());
            _params.Add(Humidity = new ScenParamHumidity());
            _params.Add(GnssSignalPowerOffsetMode = new ScenParamGnssSignalPowerOffsetsMode());

            _params.Add(Multipath = new ScenParamMultipath());
            _params.Add(Interference = new ScenParamInterference());
        }

        /// <summary>
        /// Считает контент, разбирает его
        /// </summary>
        public void Load(string path)
        {
            // The whole file is read at once. File.ReadAllText errors, such as a missing path,
            // pass through to the caller unhandled.
            var contents = File.ReadAllText(path);
            LoadScenarioFileContents(contents);
        }

        /// <summary>
        /// Параметр scenario является содержимым файла сценария.
        /// </summary>
        public void LoadScenarioFileContents(string scenario)
        {
            // Resetting first means any parameter missing from the file keeps its default. It also
            // means rejected content still leaves the manager reset, because the format check
            // below runs after the reset.
            InitializeDefaultConfiguration();

            // Only a substring test, so any text mentioning both "StartTime" and "Duration"
            // passes, even inside a comment. A null scenario throws from IsScenarioContent.
            if (!IsScenarioContent(scenario))
                throw new FormatException("Not a scenario file");

            // Starting from empty constellations means the satellites come from the file; the
            // AddUnlistedSatellites calls after parsing then top them up from fresh defaults. The
            // series still hold the objects built by the reset, so the loop below matches them by
            // Label and points each one at the new object.
            constellationGps = SatelliteConstellation.CreateEmptyGpsConstellation();
            constellationGlonass = SatelliteConstellation.CreateEmptyGlonassConstellation();
            ScenParamDefaultGpsSv.Constellation = constellationGps;
            ScenParamDefaultGlonassSv.Constellation = constellationGlonass;
            foreach (ParamAbstract p in _params)
            {
                if (p is ScenParamSatelliteSeries)
                {
                    var ss = (ScenParamSatelliteSeries)p;
                    if (ss.Constellation.Label == constellationGps.Label)
                        ss.Constellation = constellationGps;
                    else if (ss.Constellation.Label == constellationGlonass.Label)
                        ss.Constellation = constellationGlonass;
                }
            }

            // "\r\n" is listed before "\n", so a CRLF pair splits once and does not leave a
            // trailing '\r' on the line. A lone '\r' is not treated as a line break.
            var lines = scenario.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

            // Уберём комментарии, начинающиеся с символа "#"
            for (int i = 0; i < lines.Length; i++)
            {
                // Everything from the first '#' onward is dropped, so a '#' cannot appear inside a
                // value. For example, "Duration 60 # sec" becomes "Duration 60 ".
                var cp = lines[i].IndexOf('#');
                if (cp >= 0)
                    lines[i] = lines[i].Substring(0, cp);
            }

            // Each parameter gets every line and picks out its own. Lines no parameter recognises
            // are simply ignored here.
            foreach (var p in _params)
                p.UnSerialize(lines);

            // Passes a fresh default constellation to AddUnlistedSatellites, in the same way
            // InitializeDefaultConfiguration does, after the file's satellites have been parsed.
            constellationGps.AddUnlistedSatellites(SatelliteConstellation.CreateDefaultGpsConstellation());
            constellationGlonass.AddUnlistedSatellites(SatelliteConstellation.CreateDefaultGlonassConstellation());

            // Validation runs last, so the flags read from the file are adjusted only after every
            // parameter has been parsed.
            MakeSignalsValidationAndCorrection();
        }

        /// <summary>
        /// Returns whatever FilesSimple.WriteText reports. Exceptions from Serialize stop the
        /// method before any write, and before OnSavingDone.
        /// </summary>
        public bool Save(string path)
        {
            if (OnPrepareSaving != null)
                OnPrepareSaving();
            var result = FilesSimple.WriteText(path, Serialize());
            if (OnSavingDone != null)
                OnSavingDone();
            return result;
        }

        /// <summary>
        /// A parameter whose ValueToString is null or empty is left out of the text. A parameter
        /// that has a value but produces empty Serialize output is an error and throws
        /// FormatException with its Name. Lines are joined with Environment.NewLine, and there is
        /// no trailing newline; three written parameters give two separators.
        /// </summary>
        public string Serialize()
        {
            string buff = string.Empty;

            for (int i = 0; i < _params.Count; i++)
            {
                ParamAbstract p = _params[i];
                
                var valueAsString = p.ValueToString();
                if (string.IsNullOrEmpty(valueAsString))
                    continue;

                var dt = p.Serialize();
                if (string.IsNullOrEmpty(dt))
                    throw new FormatException(string.Format("Unable to serialize scenario parameter: {0}", p.Name));
                if (!string.IsNullOrEmpty(buff))
                    buff += Environment.NewLine;
                buff += dt;
            }

            return buff;
        }

        /// <summary>
        /// Case-sensitive substring search over the whole text, with no check of line structure. It
        /// is static, so it can test content before any manager exists.
        /// </summary>
        public static bool IsScenarioContent(string content)
        {
            return content.IndexOf("StartTime") >= 0 && content.IndexOf("Duration") >= 0;
        }


        /// <summary>
        /// True if any of the six systems other than SBAS has a non-zero Value. A scenario with
        /// only SBAS satellites therefore counts as having none.
        /// </summary>
        public bool HasSatellites()
        {
            return 
                SignalsGps.Value != 0 ||
                SignalsGlonass.Value != 0 ||
                SignalsGalileo.Value != 0 ||
                SignalsBeidou.Value != 0 ||
                SignalsQzss.Value != 0 ||
                SignalsIrnss.Value != 0;
        }

        /// <summary>
        /// Only a Value of exactly 1 counts, so 0, -1 or other numbers all read as off. GpsPseudoY
        /// is not part of the test.
        /// </summary>
        public bool HasGpsSignals()
        {
            return 
                GpsL1CA.Value == 1 ||
                GpsL1P.Value == 1 ||
                GpsL1C.Value == 1 ||
                GpsL2P.Value == 1 ||
                GpsL2C.Value == 1 ||
                GpsL5.Value == 1;
        }

        public bool HasGlonassSignals()
        {
            return
                GlonassL1.Value == 1 ||
                GlonassL2.Value == 1;
        }

        public bool HasGalileoSignals()
        {
            return
                GalileoE1.Value == 1 ||
                GalileoE5a.Value == 1 ||
                GalileoE5b.Value == 1 ||
                GalileoE6.Value == 1;
        }

        public bool HasBeidouSignals()
        {
            return
                BeidouB1.Value == 1 ||
                BeidouB2.Value == 1 ||
                BeidouB1C.Value == 1 ||
                BeidouB2a.Value == 1 ||
                BeidouB3.Value == 1; 
        }

        public bool HasQzssSignals()
        {
            return
                QzssL1CA.Value == 1 ||
                QzssL1SAIF.Value == 1 ||
                QzssL2C.Value == 1 ||
                QzssL5.Value == 1;
        }

        public bool HasIrnssSignals()
        {
            return
                IrnssL5.Value == 1;
        }

        public bool HasSbasSignals()
        {
            return
                SbasL1.Value == 1 ||
                SbasL5.Value == 1;
        }

        public void ClearAllGpsSignals()
        {
            GpsL1CA.Value = 0;
            GpsL1P.Value = 0;
            GpsL1C.Value = 0;
            GpsL2P.Value = 0;
            GpsL2C.Value = 0;
            GpsL5.Value = 0;
            GpsPseudoY.Value = 0;
        }

        public void ClearAllGlonassSignals()
        {
            GlonassL1.Value = 0;
            GlonassL2.Value = 0;
        }

        public void ClearAllGalileoSignals()
        {
            GalileoE1.Value = 0;
            GalileoE5a.Value = 0;
            GalileoE5b.Value = 0;
            GalileoE6.Value = 0;
        }

        public void ClearAllBeidouSignals()
        {
            BeidouB1.Value = 0;
            BeidouB2.Value = 0;
            BeidouB1C.Value = 0;
            BeidouB2a.Value = 0;
            BeidouB3.Value = 0;
        }

        public void ClearAllQzssSignals()
        {
            QzssL1CA.Value = 0;
            QzssL1SAIF.Value = 0;
            QzssL2C.Value = 0;
            QzssL5.Value = 0;
        }

        public void ClearAllIrnssSignals()
        {
            IrnssL5.Value = 0;
        }

        /// <summary>
        /// Besides the two SBAS signals, this also zeroes QzssL1SAIF, so clearing SBAS can change
        /// the QZSS result.
        /// </summary>
        public void ClearAllSbasSignals()
        {
            SbasL1.Value = 0;
            SbasL5.Value = 0;
            QzssL1SAIF.Value = 0;
        }

        /// <summary>
        /// The first pass makes each system and its signal flags agree. A disabled system has its
        /// signals cleared, and an enabled one with no signal gets a default. Example: a file with
        /// every system at 0 first sets GPS to -1. The GPS step then sees a non-zero value with no
        /// GPS signal and enables L1CA.
        /// </summary>
        public void MakeSignalsValidationAndCorrection()
        {
            // The check must come before the per-system steps. Otherwise GPS would be handled
            // while still 0 and left with no signals.
            if (! HasSatellites())
                SignalsGps.Value = -1;

            if (SignalsGps.Value == 0)
                ClearAllGpsSignals();
            else
                if (! HasGpsSignals())
                    GpsL1CA.Value = 1;

            if (SignalsGlonass.Value == 0)
                ClearAllGlonassSignals();
            else
                if (! HasGlonassSignals())
                    GlonassL1.Value = 1;

            if (SignalsGalileo.Value == 0)
                ClearAllGalileoSignals();
            else
                if (! HasGalileoSignals())
                    GalileoE1.Value = 1;

            if (SignalsBeidou.Value == 0)
                ClearAllBeidouSignals();
            else
                if (! HasBeidouSignals())
                    BeidouB1.Value = 1;


            if (SignalsQzss.Value == 0)
                ClearAllQzssSignals();
            else
                if (! HasQzssSignals())
                    QzssL1CA.Value = 1;

            if (SignalsIrnss.Value == 0)
                ClearAllIrnssSignals();
            else
                if (! HasIrnssSignals())
                    IrnssL5.Value = 1;

            // Unlike the other systems, SBAS is tested by SatellitesCount. Because this step runs
            // after the QZSS step, a QzssL1SAIF left on there is still zeroed here when the SBAS
            // count is 0.
            if (SignalsSbas.SatellitesCount == 0)
                ClearAllSbasSignals();
            else
                if (! HasSbasSignals())
                    SbasL1.Value = 1;


            // Теперь включим отключённые GNSS-системы, для которых заданы сигналы.
            if (HasGpsSignals() && SignalsGps.Value == 0)
                SignalsGps.Value = -1;
            if (HasGlonassSignals() && SignalsGlonass.Value == 0)
                SignalsGlonass.Value = -1;
            if (HasGalileoSignals() && SignalsGalileo.Value == 0)
                SignalsGalileo.Value = -1;
            if (HasBeidouSignals() && SignalsBeidou.Value == 0)
                SignalsBeidou.Value = -1;
            if (HasQzssSignals() && SignalsQzss.Value == 0)
                SignalsQzss.Value = -1;
            if (HasIrnssSignals() && SignalsIrnss.Value == 0)
                SignalsIrnss.Value = -1;
            if (HasSbasSignals() && SignalsSbas.SatellitesCount == 0)
                SignalsSbas.SatellitesCount = 1;
        }
    }
}
