/*
 * Builds a satellite-visibility preview for a scenario and exports navigation files adjusted for
 * it. Generate clears the view, collects navigation files, builds a waypoint trajectory, then runs
 * GetSatellitesInfo on a background worker. For each whole second of the trajectory,
 * GetSatellitesInfo asks NavData for the constellation state. ShowSatellitesData then feeds the
 * sky view, the elevation table and the DOP chart. Per-satellite M0 offsets, enable check boxes
 * and the reference/new time pickers all go into the NavData ephemeris parameters, so the preview
 * and the exported files share the same edits. SetScenarioParamsManager must be called before the
 * control loads and before Generate.
 */
namespace GsgUi.Editors.ScenarioEditor.Tabs.SatellitePreview
{
    using TalriTiaAppControls.Controls;
    using TalriTiaAppControls.Forms;
    using TalriTiaAppControls.General;
    using TalriTiaAppControls.Utils;
    using TalriTiaAppUtilities.Application;
    using TalriTiaAppUtilities.Common;
    using TalriTiaAppUtilities.Translation;
    using TortaNia.BaseTypes;
    using TalriTiaNmea.BaseTypes;
    using TalriTiaNmea.Messages;
    using GpstkWrapper;
    using WelleVia.Editors.Scenario;
    using WelleVia.Editors.Trajectory.GoogleMaps;
    using WelleVia.Editors.Trajectory.Rsg;
    using WelleVia.Remote.Device.Files;
    using WelleVia.Utils.Parameters;
    using GsgUi.Common;
    using GsgUi.Editors.Trajectory.Charts;
    using GsgUi.Editors.Trajectory.GoogleMaps;
    using GsgUi.Translation;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    internal class ScenUcSatellitePreview : ScenUcBase
    {
        public delegate void RefreshActionDelegate();

        /// <summary>
        /// Custom accessors store handlers in the de field. OnBtnRefresh raises the event; this
        /// control does not recompute anything on its own when the refresh button is pressed.
        /// </summary>
        public event RefreshActionDelegate RefreshRequested
        {
            add { de += value; }
            remove { de -= value; }
        }

        /// <summary>
        /// Source of start time, duration, trajectory, navigation data choice, enabled signals and
        /// elevation mask. It is null until SetScenarioParamsManager runs.
        /// </summary>
        private ScenParamsManager paramsManager;
        /// <summary>
        /// Holds the last preview result. Generate replaces the whole instance from the worker,
        /// while Clear empties the collections of the current instance in place.
        /// </summary>
        private SatellitesData satData = new SatellitesData();
        private RefreshActionDelegate de;

        /// <summary>
        /// Wraps chart1; ShowSatellitesData hands it the DOP rows of each new result.
        /// </summary>
        private DopChartLogic dopChartLogic;

        // The check box dictionary holds every satellite of every system from the start.
        // The M0 offsets dictionary expands during execution: after editing a satellite's M0 value,
        // the corresponding element appears in it. Satellites never get removed from the dictionaries.
        // This is done to preserve diff values to all satellites once they are tuned.
        private readonly Dictionary<SatId, CheckBox> satEnabledCheckBoxes = new Dictionary<SatId, CheckBox>();
        /// <summary>
        /// Binds comboBoxGnss to the system list; its current value and numericCtrlSatId together
        /// select whose M0 offset is being edited.
        /// </summary>
        private readonly ComboBinder<GnssType> gnssComboBinder;
        private Dictionary<SatId, double> m0Offsets = new Dictionary<SatId, double>();
        /// <summary>
        /// This readonly field is never assigned here, so it keeps its default of false. The
        /// constructor copies it to the visibility of the DOP chart and of the satellite selection
        /// panel.
        /// </summary>
        private readonly bool dopOptimizationFeaturesEnabled;

        public ScenUcSatellitePreview()
        {
            // InitializeComponent must run first, because every later line in this constructor
            // touches designer-created controls.
            InitializeComponent();
            LocalizeUI();

            dopChartLogic = new DopChartLogic(chart1);
            chart1.Visible = dopOptimizationFeaturesEnabled;
            tableLayoutPanelSatsAndDop.Visible = dopOptimizationFeaturesEnabled;

            foreach (var gnss in GnssDescription.GetGnssTypes())
            {
                var page = new TabPage(gnss.ToString());
                var panel = new FlowLayoutPanel() { FlowDirection = FlowDirection.LeftToRight, AutoSize = true, Dock = DockStyle.Fill, AutoScroll = true, Parent = page };
                
                // Each system gets check boxes for satellite numbers 1 through 37, all checked.
                // GetNavDataSet turns every unchecked box into an exclusion, so the dictionary
                // covers the same 37 ids per system that the Enable/Disable buttons loop over.
                for (int s = 1; s <= 37; s++)
                    satEnabledCheckBoxes[new SatId(s, gnss)] = new CheckBox()
                    {
                        Text = new SatelliteId(gnss, s, SatelliteId.InstanceType.Principal).ToString(),
                        Checked = true,
                        Parent = panel,
                        Margin = new Padding(0),
                        Padding = new Padding(0),
                        AutoSize = false,
                    };

                var btnEnableAll = new Button() { Text = "Enable all", Parent = panel };
                var btnDisableAll = new Button() { Text = "Disable all", Parent = panel };
                // The lambdas capture the loop's gnss variable, so each tab's buttons only toggle
                // that system's 37 boxes.
                btnEnableAll.Click += (o, e) => { for (int s = 1; s <= 37; s++) satEnabledCheckBoxes[new SatId(s, gnss)].Checked = true; };
                btnDisableAll.Click += (o, e) => { for (int s = 1; s <= 37; s++) satEnabledCheckBoxes[new SatId(s, gnss)].Checked = false; };
                satellitesTabControl.TabPages.Add(page);
            }
            gnssComboBinder = new ComboBinder<GnssType>(comboBoxGnss, GnssDescription.GetGnssToNameDict(), BindingContext);



            // The edited satellite is identified by the number control plus the combo selection,
            // and both are read at event time.
            Func<SatId> getCurrentSatId = () => new SatId((int)numericCtrlSatId.Value, gnssComboBinder.GetCurrent());
            // These limits override the ±100 set in InitializeComponent, so offsets of up to a day
            // in either direction can be typed.
            numericCtrlM0Offset.Maximum = 86400;
            numericCtrlM0Offset.Minimum = -86400;
            // Every value change is stored under the currently selected satellite. Because offsets
            // are never removed, setting a satellite back to 0 keeps a 0 entry for it.
            numericCtrlM0Offset.ValueChanged += (o, e) => m0Offsets[getCurrentSatId.Invoke()] = numericCtrlM0Offset.DoubleValue;
            // When the satellite or system changes, the editor shows the stored offset, or 0.0
            // when none exists. If this write raises ValueChanged, the handler above stores that
            // same value back under the newly selected id.
            var updateEditOnSatChange = new EventHandler((o, e) => {
                var currentSatId = getCurrentSatId.Invoke();
                numericCtrlM0Offset.DoubleValue = m0Offsets.ContainsKey(currentSatId) ? m0Offsets[currentSatId] : 0.0;
            });
            numericCtrlSatId.ValueChanged += updateEditOnSatChange;
            comboBoxGnss.SelectedValueChanged += updateEditOnSatChange;

            {
                // Both pickers show date and time in the current culture's short patterns, because
                // the difference between them is a time span that includes hours and minutes.
                var customPattern = DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
                dateTimePickerRefTime.Format = DateTimePickerFormat.Custom;
                dateTimePickerRefTime.CustomFormat = customPattern;
                dateTimePickerNewTime.Format = DateTimePickerFormat.Custom;
                dateTimePickerNewTime.CustomFormat = customPattern;

                // The pickers start equal to the scenario start, so the initial shift is zero.
                // paramsManager must already be set when Load fires.
                this.Load += (o, e) =>
                {
                    dateTimePickerRefTime.Value = paramsManager.StartTime.Value;
                    dateTimePickerNewTime.Value = paramsManager.StartTime.Value;
                };
            }
        }

        public void SetScenarioParamsManager(ScenParamsManager paramsManager)
        {
            this.paramsManager = paramsManager;
        }

        private void LocalizeUI()
        {
            // In design mode the translated texts are skipped and the designer texts stay.
            if (IdeParams.IsDesignMode()) return;

            btnRefresh.Text = GsgUiTranslation.ComputeSatellitePreview();
            labelProgress.Text = CommonTranslation.Time();
        }

        private DateTime GetOriginalScenarioStartTime()
        {
            return paramsManager.StartTime.Value;
        }

        private DateTime GetNewStartTime()
        {
            var oldNavigationDataTime = GetOriginalScenarioStartTime();
            // Only the difference between the two pickers matters. For example, with a start of
            // 10:00, a reference of 08:00 and a new time of 09:30, the result is 11:30.
            var newNavigationDataTime = oldNavigationDataTime + (dateTimePickerNewTime.Value - dateTimePickerRefTime.Value);
            return newNavigationDataTime;
        }

        private TimeSpan GetNavDataTimeShift()
        {
            // Starts from the same picker difference that GetNewStartTime applies, so the preview
            // times and the ephemeris shift move together.
            var timeShift = dateTimePickerNewTime.Value - dateTimePickerRefTime.Value;

            // Default navigation data comes from a repository day chosen by
            // getDateForDefaultNavigationData, not from the scenario date. The gap between the
            // scenario start and that chosen date is added so the repository data is shifted onto
            // the scenario timeline.
            if (paramsManager.Navdata.IsDefault())
            {
                var autoSelectedDate = getDateForDefaultNavigationData(GetOriginalScenarioStartTime(), NavDatesSpan.DefaultLookBackInterval);
                timeShift += GetOriginalScenarioStartTime() - autoSelectedDate;
            }
            
            return timeShift;
        }

        private NavData GetNavDataSet()
        {
            return GetNavDataSet(m0Offsets);
        }

        /// <summary>
        /// Assembles a NavData with the given M0 offsets, the current time shift and the
        /// exclusions, then adds the files. It returns null only when GetNavigationFiles returns
        /// null, after that method has already shown a message.
        /// </summary>
        private NavData GetNavDataSet(IDictionary<SatId, double> customM0Offsets)
        {
            var navFiles = GetNavigationFiles();
            if (navFiles == null) return null;

            var navDataSet = new NavData();
            var ephemParams = new NavData.EphemerisParams();
            ephemParams.M0Offsets = customM0Offsets;
            ephemParams.TimeShift = GetNavDataTimeShift();
            ephemParams.ExcludedSats = new Dictionary<SatId, bool>();
            // Every check box produces an entry, true meaning excluded, so satellites that were
            // never touched are explicitly marked as included.
            foreach (var pair in satEnabledCheckBoxes) ephemParams.ExcludedSats[pair.Key] = !pair.Value.Checked;
            navDataSet.SetEphemerisModificationParams(ephemParams);

            foreach (var fullPath in navFiles)
                navDataSet.AddFile(fullPath);

            return navDataSet;
        }

        public void Generate()
        {
            // Clearing first means that an early return below leaves an empty view rather than a
            // stale preview.
            Clear();

            var navDataSet = GetNavDataSet();
            var model = GetWaypointModel();
            // Each failure path has already shown its own message, so this return is silent.
            if (navDataSet == null || model == null) return;
            // Computed on the UI thread before the worker starts, because it reads the picker
            // controls.
            var startDateTime = GetNewStartTime();

            var bw = new BackgroundWorker { WorkerReportsProgress = false, WorkerSupportsCancellation = false };
            // The worker only computes; all control updates happen after CompleteExecution, in
            // ShowSatellitesData.
            bw.DoWork += (o, e) => satData = GetSatellitesInfo(startDateTime, model, navDataSet, paramsManager.ElevationMask.Value);
            SimpleProgressDialog.CompleteExecution(bw);

            // Reads the satData instance that the worker assigned.
            ShowSatellitesData();
        }

        private void ShowSatellitesData()
        {
            // Trackbar positions index the key order of satData.Satellites. The table rows use the
            // same order, so row index equals trackbar value. With no keys, the maximum becomes 0.
            tbarTime.Maximum = (satData.Satellites.Count > 0) ? satData.Satellites.Count - 1 : 0;
            tbarTime.Value = 0;
            if (satData.Satellites.Count > 0)
            {
                // Plots the first key directly, since setting Value to 0 when it was already 0
                // does not guarantee a ValueChanged event.
                replotSatellites(new List<int>(satData.Satellites.Keys)[0]);
                fillTable();
            }

            // Assigned even when the list is empty, so the chart follows the newest result.
            this.dopChartLogic.DataSource = satData.DopData;
        }

        private void ExportFiles()
        {
            string directory = null;
            // A cancelled dialog leaves directory null, and the method then does nothing.
            using (var fdlg = new FolderBrowserDialog()) if (fdlg.ShowDialog() == DialogResult.OK) directory = fdlg.SelectedPath;

            if (!string.IsNullOrWhiteSpace(directory))
            {
                // Uses the current offsets, exclusions and time shift, so the exported files match
                // what the preview computes.
                var navDataSet = GetNavDataSet();
                if (navDataSet == null) return;

                var bw = new BackgroundWorker { WorkerReportsProgress = false, WorkerSupportsCancellation = false };
                bw.DoWork += (o, e) => navDataSet.ExportFiles(directory);
                SimpleProgressDialog.CompleteExecution(bw);
            }
        }

        /// <summary>
        /// Runs off the UI thread and takes all inputs as arguments. Rows in Satellites are keyed
        /// by whole seconds since the first waypoint, while DopData keeps one row per processed
        /// waypoint with its absolute time.
        /// </summary>
        private static SatellitesData GetSatellitesInfo(DateTime startDateTime, WaypointModel waypointModel, NavData navDataSet, double minimumElevation)
        {
            var satellitesData = new SatellitesData();
            int minSatsCount = int.MaxValue;
            int maxSatsCount = 0;

            navDataSet.Process(); // Prepares the data on the background thread before the constellation lookups


            // Waypoints are thinned to at most one per whole second. For example, points at 0.0 s,
            // 0.4 s and 1.2 s truncate to 0, 0 and 1, so the 0.4 s point is skipped. Any point not
            // later than the previous kept second is also dropped.
            long secondsLast = long.MinValue;
            foreach (var wpt in waypointModel.Points)
            {
                long seconds = (long)wpt.Time.TotalSeconds;
                if (seconds <= secondsLast) continue;
                secondsLast = seconds;

                // Trajectory times are offsets, so the absolute lookup time is the shifted start
                // plus the offset.
                var dateTime = startDateTime + wpt.Time;

                var data = new GpstkWrapper.NavData.LookupParams();
                data.ElevationMask = minimumElevation;
                data.Posisiton = wpt.GeoCoord;
                data.Time = dateTime;
                var info = navDataSet.GetConstellationState(data);
                // A waypoint with no constellation state adds neither table data nor a DOP row.
                if (info == null) continue;

                // Only satellites at or above the mask are counted. SatsInfo may also hold lower
                // ones, as the SNR choice below shows. If no waypoint yields a state, MinSatsCount
                // stays int.MaxValue and MaxSatsCount stays 0.
                minSatsCount = Math.Min(minSatsCount, info.SatsInfo.Count(item => item.Value.elevation >= data.ElevationMask));
                maxSatsCount = Math.Max(maxSatsCount, info.SatsInfo.Count(item => item.Value.elevation >= data.ElevationMask));

                foreach (var pair in info.SatsInfo)
                {
                    var id = pair.Key;
                    var satData = pair.Value;

                    // Satellites above the mask get an SNR of 100 and those below get 0, so the
                    // sky view can tell them apart while still drawing both.
                    var satInfo = TalriTiaNmea.Messages.SatelliteInfo.CreateSatelliteInfo(new SatelliteId(id.Sys, id.Id, SatelliteId.InstanceType.Principal), satData.elevation, satData.azimuth,
                        satData.elevation >= data.ElevationMask ? 100 : 0, 0);

                    // Key example: first waypoint at 30 s and this one at 95.7 s give key 65,
                    // truncated toward zero.
                    int time = (int)((waypointModel.Count > 0) ? (wpt.Time - waypointModel.First.Time).TotalSeconds : 0.0);
                    // A time key is created only when SatsInfo has at least one satellite, so such
                    // a time can have a DOP row but no table row.
                    if (!satellitesData.Satellites.ContainsKey(time))
                        satellitesData.Satellites[time] = new List<TalriTiaNmea.Messages.SatelliteInfo>();
                    if (satInfo != null)
                        satellitesData.Satellites[time].Add(satInfo);
                }

                satellitesData.DopData.Add(new DopDataRow
                {
                    Time = dateTime,
                    Dop = info.DopInfo
                });
            }

            satellitesData.MaxSatsCount = maxSatsCount;
            satellitesData.MinSatsCount = minSatsCount;

            return satellitesData;
        }

        /// <summary>
        /// Result of one preview run. Satellites maps seconds since the first kept waypoint to the
        /// satellite states at that second.
        /// </summary>
        private class SatellitesData
        {
            public int MinSatsCount;
            public int MaxSatsCount;
            public readonly Dictionary<int, List<TalriTiaNmea.Messages.SatelliteInfo>> Satellites = new Dictionary<int, List<TalriTiaNmea.Messages.SatelliteInfo>>();
            public readonly List<DopDataRow> DopData = new List<DopDataRow>();
        }

        /// <summary>
        /// Reads the date from the fixed positions at the end of a name or path. For example,
        /// "abcd0450.23n" gives year 2023 from the two characters starting 3 from the end, and day
        /// 45 from the three characters starting 8 from the end. Names that are too short or not
        /// numeric there throw.
        /// </summary>
        private class RinexFilesUtils
        {
            public static int GetYear(string fileName)
            {
                return 2000 + Convert.ToInt32(fileName.Substring(fileName.Length - 3, 2));
            }

            public static int GetDayOfYear(string fileName)
            {
                return Convert.ToInt32(fileName.Substring(fileName.Length - 8, 3));
            }
        }

        /// <summary>
        /// Empties the current result in place and rebuilds the table, which leaves it with no
        /// columns or rows.
        /// </summary>
        private void Clear()
        {
            satData.Satellites.Clear();
            satData.DopData.Clear();
            fillTable();
        }

        private void OnBtnRefresh(object sender, EventArgs e)
        {
            if (de != null) de();
        }

        /// <summary>
        /// The guard covers a trackbar value with no matching key, such as after Clear, and shows a
        /// dash instead.
        /// </summary>
        private void OnTimeChanged(object sender, EventArgs e)
        {
            var seconds = new List<int>(satData.Satellites.Keys);
            if (tbarTime.Value >= seconds.Count)
            {
                lblTime.Text = @"-";
                return;
            }
            replotSatellites(seconds[tbarTime.Value]);
        }

        private void replotSatellites(int seconds)
        {
            // Row headers use the same shifted start plus key offset, so the label matches the
            // selected table row.
            lblTime.Text = GetNewStartTime().AddSeconds(seconds).ToString();
            skyView.updateSatellites(satData.Satellites[seconds]);
        }

        private void fillTable()
        {
            // Automatic sizing is turned off while columns, rows and cells are rebuilt, and
            // restored afterwards so sizing is done in one pass at the end.
            tvSatellites.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            tvSatellites.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            // The order matters: fillCells addresses cells by column name and by row position, so
            // the columns and rows must already exist.
            fillTableColumns();
            fillTableRows();
            fillCells();

            tvSatellites.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            tvSatellites.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            tvSatellites.AutoResizeColumns();
        }


        /// <summary>
        /// Collects each distinct satellite name across all times, sorts the names and makes one
        /// non-sortable column per name. Disabling sorting keeps row order tied to the key order
        /// that the trackbar relies on.
        /// </summary>
        private void fillTableColumns()
        {
            List<string> names = new List<string>();
            foreach (var satellites in satData.Satellites)
            {
                foreach (var sat in satellites.Value)
                {
                    string name = ((object)sat.Id).ToString();
                    if (!names.Contains(name))
                    {
                        names.Add(name);
                    }

                }
            }
            names.Sort(new SatellitesComparer());

            tvSatellites.Columns.Clear();
            foreach (var name in names)
            {
                var colId = tvSatellites.Columns.Add(name, name);
                tvSatellites.Columns[colId].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Orders names by their first character, then numerically by the rest. For example, "G5"
        /// comes before "G12", whereas plain string order would put "G12" first. It assumes every
        /// name is one character followed by an integer; otherwise Convert.ToInt32 throws.
        /// </summary>
        public class SatellitesComparer : IComparer<string>
        {

            public int Compare(string a, string b) 
            {
                char char1 = a[0];
                char char2 = b[0];
                if (char1 == char2)
                {
                    int int1 = Convert.ToInt32(a.Substring(1));
                    int int2 = Convert.ToInt32(b.Substring(1));
                    return int1.CompareTo(int2);
                }
                else return char1.CompareTo(char2);
            }
          
        }

        /// <summary>
        /// Adds one row per time key, in dictionary order, with the shifted absolute time as the
        /// header.
        /// </summary>
        private void fillTableRows()
        {
            var rows = new List<DataGridViewRow>();
            foreach (var satellites in satData.Satellites)
            {
                var row = new DataGridViewRow();
                row.HeaderCell.Value = GetNewStartTime().AddSeconds(satellites.Key).ToString();
                rows.Add(row);
            }

            tvSatellites.Rows.Clear();
            if (rows.Count > 0) tvSatellites.Rows.AddRange(rows.ToArray());
        }

        /// <summary>
        /// Walks the keys in the same order as fillTableRows, so the counter r is the row for each
        /// key. Column names come from the same ToString call as fillTableColumns, so every lookup
        /// finds its column.
        /// </summary>
        [SuppressMessage("ReSharper", "UseFormatSpecifierInInterpolation")]
        private void fillCells()
        {
            int r = 0;
            foreach (var satellites in satData.Satellites)
            {
                foreach (var sat in satellites.Value)
                {

                    string name = ((object)sat.Id).ToString();

                    // A satellite with no elevation leaves its cell empty. Otherwise the value is
                    // shown with one decimal, for example 45.678 becomes "45.7".
                    if (sat.Elevation != null)
                    {
                        tvSatellites.Rows[r].Cells[name].Value = $"{sat.Elevation.Value:F1}";
                    }
                }
                r++;
            }
        }

        /// <summary>
        /// Selecting a cell moves the trackbar to that row. Since rows and trackbar positions share
        /// one order, this replots the same time through OnTimeChanged.
        /// </summary>
        private void onTableSelectionChanged(object sender, EventArgs e)
        {
            if (tvSatellites.CurrentCell == null) return;
            int row = tvSatellites.CurrentCell.RowIndex;
            if (row >= 0)
                tbarTime.Value = row;
        }

        private static string GetDirDefaultNavigationData()
        {
            return AppPath.GetDirAppRoot() + @"DefaultNavigationData" + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// For each calendar day of the span, inclusive at both ends, takes the first listed file
        /// whose name encodes that year and day, and whose ending matches when one is given. The
        /// break limits the result to at most one file per day.
        /// </summary>
        private List<string> FilterDefaultNavFiles(NavDatesSpan datesSpan, IList<string> filesList, string fileEndingLetter = null)
        {
            var res = new List<string>();

            for (var day = datesSpan.Begin.Date; day <= datesSpan.End.Date; day = day.AddDays(1))
            {
                foreach (var fileName in filesList)
                {
                    if (RinexFilesUtils.GetDayOfYear(fileName) == day.DayOfYear && RinexFilesUtils.GetYear(fileName) == day.Year)
                    {
                        // If letter is not blank, compare it
                        if (fileEndingLetter == null || fileName.EndsWith(fileEndingLetter, StringComparison.InvariantCultureIgnoreCase))
                        {
                            res.Add(fileName);
                            break;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Returns the file paths to load, or null after telling the user why. Default data is
        /// picked from the application's repository, download data comes from a dialog, and
        /// otherwise the scenario's own list is used.
        /// </summary>
        private string[] GetNavigationFiles()
        {
            var file = paramsManager.Navdata.GetFiles();

            if (paramsManager.Navdata.IsDefault())
            {
                // The span starts from the auto-selected repository date, not the scenario date,
                // matching the shift added in GetNavDataTimeShift.
                var dataRepostoryStartTime = getDefaultNavDataRepositoryStartDate();
                var autoSelectedDate = getDateForDefaultNavigationData(GetOriginalScenarioStartTime(), NavDatesSpan.DefaultLookBackInterval);
                var datesSpan = new NavDatesSpan(autoSelectedDate, paramsManager.Duration.Duration, NavDatesSpan.DefaultLookBackInterval, dataRepostoryStartTime);

                var res = new List<string>(); 
                var dir = GetDirDefaultNavigationData();
                if (!Directory.Exists(dir))
                    throw new Exception(GsgUiTranslation.DefaultNavigationDataNotFound());

                // Each enabled signal system adds repository files picked by its own one-letter
                // file-name mask. Repository files skip the extension filter used for scenario
                // files below.
                if (paramsManager.SignalsGps.Value != 0) res.AddRange(FilterDefaultNavFiles(datesSpan, Directory.GetFiles(dir, "*n")));
                if (paramsManager.SignalsGlonass.Value != 0) res.AddRange(FilterDefaultNavFiles(datesSpan, Directory.GetFiles(dir, "*g")));
                if (paramsManager.SignalsGalileo.Value != 0) res.AddRange(FilterDefaultNavFiles(datesSpan, Directory.GetFiles(dir, "*l")));
                if (paramsManager.SignalsBeidou.Value != 0) res.AddRange(FilterDefaultNavFiles(datesSpan, Directory.GetFiles(dir, "*f")));
                if (paramsManager.SignalsQzss.Value != 0) res.AddRange(FilterDefaultNavFiles(datesSpan, Directory.GetFiles(dir, "*q")));
                if (paramsManager.SignalsIrnss.Value != 0) res.AddRange(FilterDefaultNavFiles(datesSpan, Directory.GetFiles(dir, "*e")));
                
                return res.ToArray();
            }

            if (paramsManager.Navdata.IsDownload())
            {
                // On success the file list is replaced with the names returned by the download
                // dialog.
                if (!DownloadNavigationData(ref file))
                {
                    MsgBox.Show(GsgUiTranslation.CantDownloadNavigationData());
                    return null;
                }
            }
            else if (file.Length < 1)
            {
                MsgBox.Show(GsgUiTranslation.NoNavigationFiles());
                return null;
            }

            // Names are resolved against the scenario files root, then kept only if they match a
            // supported ephemeris mask or "*.agl".
            var fullPathToFiles = getFullPathToFiles(file, ScenFilePath);
            var patterns = new List<string>(SupportedFileTypes.EphemerisDataMasks);
            patterns.Add("*.agl");
            return FileMask.GetMatchingFiles(fullPathToFiles, patterns).ToArray();
        }

        /// <summary>
        /// Takes the first file name in sorted order as the repository start and converts its year
        /// and day-of-year into a date. Day 1 maps to 1 January itself, which is why one is
        /// subtracted. Parse errors are rethrown with a translated message and the original as the
        /// inner exception.
        /// </summary>
        private static DateTime getDefaultNavDataRepositoryStartDate()
        {
            var names = Directory.GetFiles(GetDirDefaultNavigationData()).OrderBy(f => f);
            if (names.Count() == 0) throw new Exception(GsgUiTranslation.NoDefaultNavigationDataFound());

            string firstName = names.First();

            DateTime startDate;
            try
            {
                startDate = new DateTime(RinexFilesUtils.GetYear(firstName), 1, 1);
                startDate = startDate.AddDays(RinexFilesUtils.GetDayOfYear(firstName) - 1);
            }
            catch (Exception ex)
            {
                throw new Exception(GsgUiTranslation.CantParseDefaultNavigationFileName(), ex);
            }
            return startDate;
        }

        private static DateTime getDateForDefaultNavigationData(DateTime scenarioStartDate, TimeSpan lookBackInterval)
        {
            var dataRepositoryStartDate = getDefaultNavDataRepositoryStartDate();

            // Find a day of week equal to the day of week of the scenario start date in the beginning of default repository
            var firstDate = dataRepositoryStartDate;
            while (firstDate.DayOfWeek != scenarioStartDate.DayOfWeek) firstDate = firstDate.AddDays(1);

            // Since we theoretically look back for a certain amount of time in default repository,
            // the first date must have time of day equal to the scenario start time,
            // and the corresponding datetime in default navigation data repository must be at least that much seconds after the beginning of the repository
            firstDate = firstDate.Add(scenarioStartDate.TimeOfDay); 
            // Example: the repository starts on a Monday at midnight and the scenario starts on a
            // Wednesday at 14:30. The candidate becomes that first Wednesday at 14:30. With a
            // three-day look-back it would reach Sunday, before the repository start, so one week
            // is added.
            if (firstDate.Subtract(lookBackInterval) < dataRepositoryStartDate)
                firstDate = firstDate.AddDays(7.0);

            return firstDate;
        }

        private List<string> getFullPathToFiles(string[] files, string folder)
        {
            var res = new List<string>();
            foreach (var file in files)
            {
                res.Add(GetPathToFile(file, folder));
            }
            return res;
        }

        /// <summary>
        /// The dialog result is a comma-separated list; empty entries are dropped, and an empty
        /// list counts as failure.
        /// </summary>
        private bool DownloadNavigationData(ref string[] files)
        {
            var form = new Navigation.FormScenNavdataDownloader(paramsManager, ScenFilePath);
            if (!form.ShowDialogAuto())
                return false;
            files = form.GetFiles().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return files.Length > 0;
        }

        private WaypointModel GetWaypointModel()
        {
            // Seconds of the scenario duration are dropped, so the static trajectory covers whole
            // minutes only.
            var d = paramsManager.Duration;
            var duration = new TimeSpan((int)d.Days, (int)d.Hours, (int)d.Minutes, 0);
            
            WaypointModel model = null;
            if (paramsManager.TrajUser.ParamType == ScenTraj.Filename)
            {
                model = GetTrajectory(paramsManager.TrajUser.FileName);
            }
            else
            {
                // Builds one waypoint per minute at the start position. For example, a duration of
                // 1 h 30 min gives 90 points at offsets 0 to 89 minutes.
                model = GetTrajectory(paramsManager.StartPos.Longitude, paramsManager.StartPos.Latitude,
                    paramsManager.StartPos.Altitude, (int)duration.TotalMinutes);

                // Waypoints are generated for the constant start position only,
                // so for any other trajectory type the user is warned.
                if (paramsManager.TrajUser.ParamType != ScenTraj.Static)
                {
                    MsgBox.Warning(this, GsgUiTranslation.SatellitesPreviewForStartPosition());
                }
            }

            // Covers unreadable or unsupported trajectory files as well as a static duration
            // shorter than one minute, which still yields an empty model here rather than null.
            if (model == null)
            {
                MsgBox.Error(this, GsgUiTranslation.ErrBadTrajectoryFile());
                return null;
            }

            return model;
        }

        private string GetPathToFileInScenarioFolder(string fname)
        {
            return GetPathToFile(fname, ScenFilePath);
        }

        private string GetPathToFile(string fname, string path)
        {
            return Path.Combine(ScenFilesEnumerator.GetFilesRootDir(path), fname);
        }

        /// <summary>
        /// Only ".nmea" and ".traj" extensions are accepted, compared in lower case. Any other
        /// extension, or none at all, gives null, and the caller reports that as a bad trajectory
        /// file.
        /// </summary>
        private WaypointModel GetTrajectory(string file)
        {
            var fullPath = GetPathToFileInScenarioFolder(file);
            var ext = Path.GetExtension(file).ToLower();

            if (string.IsNullOrEmpty(ext)) return null;
            if (ext.Equals(".nmea")) return GetTrajectoryFromNMEA(fullPath);
            if (ext.Equals(".traj")) return GetTrajectoryFromTRAJ(fullPath);

            return null;
        }

        private WaypointModel GetTrajectory(double longitude, double latitude, double elevation, int totalMinutes)
        {
            var seconds = new TimeSpan(0, 0, 0);
            var time = new TimeSpan(0, 1, 0);

            var trj = new WaypointModel();

            for (int i = 0; i < totalMinutes; ++i)
            {
                trj.Append(new GisWaypoint(latitude, longitude, elevation, 0.0, seconds));
                seconds = seconds.Add(time);
            }

            return trj;
        }

        private WaypointModel GetTrajectoryFromNMEA(string file)
        {
            var trj = new WaypointModel();
            try
            {
                // A loader that returns nothing or no points is treated like a failed file, so the
                // caller shows its bad-trajectory message.
                var loader = new NmeaLoadingProgressTask();
                var pts = loader.Load(file);
                if (pts == null || pts.Count == 0) return null;
                trj.SetTrajectory(pts);
            }
            catch (Exception ex)
            {
                MsgBox.Error(this, ex);
                return null;
            }
            return trj;
        }

        /// <summary>
        /// Reads the trajectory model and traces it into waypoints under a progress dialog.
        /// Consistency checks on the target model are turned off before tracing fills it.
        /// </summary>
        private WaypointModel GetTrajectoryFromTRAJ(string file)
        {
            var rsg = ReadRsgModel(file);
            if (rsg == null) return null;

            var points = new WaypointModel();

            points.ConsistencyChecksDisabled = true;
            var tracer = new RsgTrajectoryTracer(rsg, points);
            SimpleProgressDialog.CompleteExecution(tracer.CreateTraceBackgroundWorker(TimeSpan.Zero));

            return points;
        }

        private RsgModel ReadRsgModel(string file)
        {
            // Read errors are shown to the user here and turn into a null result.
            var rsg = new RsgModel();
            try
            {
                RsgFileReader.Read(file, rsg);
            }
            catch (Exception ex)
            {
                MsgBox.Error(this, ex);
                return null;
            }
            return rsg;
        }

        #region Dispose & designer code
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container along with the control.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private Label lblTime;
        private TrackBar tbarTime;
        private Button btnRefresh;
        private TableLayoutPanel tableLayoutPanel1;
        private SkyView skyView;
        private SplitContainer splitContainer1;
        private DataGridView tvSatellites;
        private Label labelProgress;
        private Chart chart1;
        private TableLayoutPanel tableLayoutPanel2;
        private TabControl satellitesTabControl;
        private TableLayoutPanel tableLayoutPanel3;
        private ComboBox comboBoxGnss;
        private NumericCtrl numericCtrlSatId;
        private Label label1;
        private DateTimePicker dateTimePickerRefTime;
        private DateTimePicker dateTimePickerNewTime;
        private TableLayoutPanel tableLayoutPanel4;
        private Button buttonOptimizeForDop;
        private NumericCtrl numericCtrlM0Offset;
        private Button buttonExportFiles;
        private TableLayoutPanel tableLayoutPanelSatsAndDop;
        private Button buttonSaveOffsets;
        private Button buttonLoadOffsets;

        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            this.lblTime = new Label();
            this.tbarTime = new TrackBar();
            this.btnRefresh = new Button();
            this.skyView = new SkyView();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.splitContainer1 = new SplitContainer();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tvSatellites = new DataGridView();
            this.tableLayoutPanelSatsAndDop = new TableLayoutPanel();
            this.satellitesTabControl = new TabControl();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.comboBoxGnss = new ComboBox();
            this.numericCtrlSatId = new NumericCtrl();
            this.numericCtrlM0Offset = new NumericCtrl();
            this.dateTimePickerRefTime = new DateTimePicker();
            this.dateTimePickerNewTime = new DateTimePicker();
            this.buttonOptimizeForDop = new Button();
            this.buttonExportFiles = new Button();
            this.label1 = new Label();
            this.buttonSaveOffsets = new Button();
            this.buttonLoadOffsets = new Button();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.chart1 = new Chart();
            this.labelProgress = new Label();
            ((ISupportInitialize)(this.tbarTime)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.tvSatellites)).BeginInit();
            this.tableLayoutPanelSatsAndDop.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize)(this.numericCtrlSatId)).BeginInit();
            ((ISupportInitialize)(this.numericCtrlM0Offset)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Dock = DockStyle.Fill;
            this.lblTime.Location = new Point(1059, 486);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new Size(10, 30);
            this.lblTime.TabIndex = 4;
            this.lblTime.Text = "-";
            this.lblTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbarTime
            // 
            this.tbarTime.AccessibleRole = AccessibleRole.None;
            this.tbarTime.Dock = DockStyle.Fill;
            this.tbarTime.Location = new Point(115, 489);
            this.tbarTime.Maximum = 0;
            this.tbarTime.Name = "tbarTime";
            this.tbarTime.Size = new Size(938, 24);
            this.tbarTime.TabIndex = 3;
            this.tbarTime.ValueChanged += new EventHandler(this.OnTimeChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.AutoSize = true;
            this.btnRefresh.Location = new Point(3, 489);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(65, 23);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "refresh";
            this.btnRefresh.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.OnBtnRefresh);
            // 
            // skyView
            // 
            this.skyView.Dock = DockStyle.Fill;
            this.skyView.Location = new Point(3, 3);
            this.skyView.Name = "skyView";
            this.skyView.Size = new Size(466, 237);
            this.skyView.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.tbarTime, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTime, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnRefresh, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelProgress, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new Size(1072, 516);
            this.tableLayoutPanel1.TabIndex = 4;
            this.tableLayoutPanel1.SetColumnSpan(this.splitContainer1, 4);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel2);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel4);
            this.splitContainer1.Size = new Size(1066, 480);
            this.splitContainer1.SplitterDistance = 590;
            this.splitContainer1.TabIndex = 5;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tvSatellites, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanelSatsAndDop, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(590, 480);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // tvSatellites
            // 
            this.tvSatellites.AllowUserToAddRows = false;
            this.tvSatellites.AllowUserToDeleteRows = false;
            this.tvSatellites.AllowUserToResizeColumns = false;
            this.tvSatellites.AllowUserToResizeRows = false;
            this.tvSatellites.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tvSatellites.Dock = DockStyle.Fill;
            this.tvSatellites.Location = new Point(3, 258);
            this.tvSatellites.Name = "tvSatellites";
            this.tvSatellites.ReadOnly = true;
            this.tvSatellites.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.tvSatellites.RowTemplate.ReadOnly = true;
            this.tvSatellites.RowTemplate.Resizable = DataGridViewTriState.True;
            this.tvSatellites.Size = new Size(584, 219);
            this.tvSatellites.TabIndex = 0;
            this.tvSatellites.SelectionChanged += new EventHandler(this.onTableSelectionChanged);
            // 
            // tableLayoutPanelSatsAndDop
            // 
            this.tableLayoutPanelSatsAndDop.AutoSize = true;
            this.tableLayoutPanelSatsAndDop.ColumnCount = 1;
            this.tableLayoutPanelSatsAndDop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelSatsAndDop.Controls.Add(this.satellitesTabControl, 0, 0);
            this.tableLayoutPanelSatsAndDop.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanelSatsAndDop.Dock = DockStyle.Fill;
            this.tableLayoutPanelSatsAndDop.Location = new Point(3, 3);
            this.tableLayoutPanelSatsAndDop.Name = "tableLayoutPanelSatsAndDop";
            this.tableLayoutPanelSatsAndDop.RowCount = 2;
            this.tableLayoutPanelSatsAndDop.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelSatsAndDop.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelSatsAndDop.Size = new Size(584, 249);
            this.tableLayoutPanelSatsAndDop.TabIndex = 3;
            // 
            // satellitesTabControl
            // 
            this.satellitesTabControl.Location = new Point(3, 3);
            this.satellitesTabControl.MinimumSize = new Size(0, 150);
            this.satellitesTabControl.Name = "satellitesTabControl";
            this.satellitesTabControl.SelectedIndex = 0;
            this.satellitesTabControl.Size = new Size(476, 150);
            this.satellitesTabControl.TabIndex = 1;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.comboBoxGnss, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.numericCtrlSatId, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.numericCtrlM0Offset, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.dateTimePickerRefTime, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.dateTimePickerNewTime, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.buttonOptimizeForDop, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonExportFiles, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonSaveOffsets, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.buttonLoadOffsets, 1, 2);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(3, 159);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new Size(578, 87);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // comboBoxGnss
            // 
            this.comboBoxGnss.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxGnss.FormattingEnabled = true;
            this.comboBoxGnss.Location = new Point(83, 4);
            this.comboBoxGnss.Name = "comboBoxGnss";
            this.comboBoxGnss.Size = new Size(150, 21);
            this.comboBoxGnss.TabIndex = 0;
            // 
            // numericCtrlSatId
            // 
            this.numericCtrlSatId.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.numericCtrlSatId.AutoSize = true;
            this.numericCtrlSatId.DoubleMaximum = 100D;
            this.numericCtrlSatId.DoubleMinimum = 0D;
            this.numericCtrlSatId.DoubleValue = 0D;
            this.numericCtrlSatId.IntMaximum = 100;
            this.numericCtrlSatId.IntMinimum = 0;
            this.numericCtrlSatId.IntValue = 0;
            this.numericCtrlSatId.Location = new Point(239, 4);
            this.numericCtrlSatId.Name = "numericCtrlSatId";
            this.numericCtrlSatId.SelectAllOnEnter = false;
            this.numericCtrlSatId.Size = new Size(150, 20);
            this.numericCtrlSatId.TabIndex = 1;
            // 
            // numericCtrlM0Offset
            // 
            this.numericCtrlM0Offset.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.numericCtrlM0Offset.AutoSize = true;
            this.numericCtrlM0Offset.DecimalPlaces = 5;
            this.numericCtrlM0Offset.DoubleMaximum = 100D;
            this.numericCtrlM0Offset.DoubleMinimum = -100D;
            this.numericCtrlM0Offset.DoubleValue = 0D;
            this.numericCtrlM0Offset.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericCtrlM0Offset.IntMaximum = 100;
            this.numericCtrlM0Offset.IntMinimum = -100;
            this.numericCtrlM0Offset.IntValue = 0;
            this.numericCtrlM0Offset.Location = new Point(395, 4);
            this.numericCtrlM0Offset.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
            this.numericCtrlM0Offset.Name = "numericCtrlM0Offset";
            this.numericCtrlM0Offset.SelectAllOnEnter = false;
            this.numericCtrlM0Offset.Size = new Size(74, 20);
            this.numericCtrlM0Offset.TabIndex = 2;
            // 
            // dateTimePickerRefTime
            // 
            this.dateTimePickerRefTime.Location = new Point(83, 32);
            this.dateTimePickerRefTime.Name = "dateTimePickerRefTime";
            this.dateTimePickerRefTime.Size = new Size(150, 20);
            this.dateTimePickerRefTime.TabIndex = 5;
            // 
            // dateTimePickerNewTime
            // 
            this.dateTimePickerNewTime.Location = new Point(239, 32);
            this.dateTimePickerNewTime.Name = "dateTimePickerNewTime";
            this.dateTimePickerNewTime.Size = new Size(150, 20);
            this.dateTimePickerNewTime.TabIndex = 6;
            // 
            // buttonOptimizeForDop
            // 
            this.buttonOptimizeForDop.AutoSize = true;
            this.buttonOptimizeForDop.Location = new Point(475, 3);
            this.buttonOptimizeForDop.Name = "buttonOptimizeForDop";
            this.buttonOptimizeForDop.Size = new Size(83, 23);
            this.buttonOptimizeForDop.TabIndex = 7;
            this.buttonOptimizeForDop.Text = "Optimize DOP";
            this.buttonOptimizeForDop.UseVisualStyleBackColor = true;
            // 
            // buttonExportFiles
            // 
            this.buttonExportFiles.AutoSize = true;
            this.buttonExportFiles.Location = new Point(475, 32);
            this.buttonExportFiles.Name = "buttonExportFiles";
            this.buttonExportFiles.Size = new Size(83, 23);
            this.buttonExportFiles.TabIndex = 4;
            this.buttonExportFiles.Text = "Export files";
            this.buttonExportFiles.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(74, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "M0 / time shift";
            // 
            // buttonSaveOffsets
            // 
            this.buttonSaveOffsets.Location = new Point(239, 61);
            this.buttonSaveOffsets.Name = "buttonSaveOffsets";
            this.buttonSaveOffsets.Size = new Size(94, 23);
            this.buttonSaveOffsets.TabIndex = 8;
            this.buttonSaveOffsets.Text = "Save offsets";
            this.buttonSaveOffsets.UseVisualStyleBackColor = true;
            // 
            // buttonLoadOffsets
            // 
            this.buttonLoadOffsets.Location = new Point(83, 61);
            this.buttonLoadOffsets.Name = "buttonLoadOffsets";
            this.buttonLoadOffsets.Size = new Size(98, 23);
            this.buttonLoadOffsets.TabIndex = 9;
            this.buttonLoadOffsets.Text = "Load offsets";
            this.buttonLoadOffsets.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.chart1, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.skyView, 0, 0);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.Size = new Size(472, 480);
            this.tableLayoutPanel4.TabIndex = 4;
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new Point(3, 246);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new Size(466, 231);
            this.chart1.TabIndex = 2;
            this.chart1.Text = "chart1";
            // 
            // labelProgress
            // 
            this.labelProgress.AutoSize = true;
            this.labelProgress.Dock = DockStyle.Fill;
            this.labelProgress.Location = new Point(74, 486);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new Size(35, 30);
            this.labelProgress.TabIndex = 6;
            this.labelProgress.Text = "label1";
            this.labelProgress.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ScenUcSatellitePreview
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ScenUcSatellitePreview";
            this.Size = new Size(1072, 516);
            ((ISupportInitialize)(this.tbarTime)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)(this.tvSatellites)).EndInit();
            this.tableLayoutPanelSatsAndDop.ResumeLayout(false);
            this.tableLayoutPanelSatsAndDop.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize)(this.numericCtrlSatId)).EndInit();
            ((ISupportInitialize)(this.numericCtrlM0Offset)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            ((ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
