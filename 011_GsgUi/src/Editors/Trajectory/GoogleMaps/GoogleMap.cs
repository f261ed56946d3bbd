using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TalriTiaAppControls.General;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.Units;
using WelleVia.Editors.Trajectory;
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Utils.Settings;
using GsgUi.Common;
using GsgUi.Translation;

namespace GsgUi.Editors.Trajectory.GoogleMaps
{
    /// <summary>
    /// Map view of a trajectory (and optionally a shadow trajectory and jammers) in a web page
    /// served by the program's local web server. Whether the map is on is decided by the internet
    /// connection check chosen in the settings; while it is off the view shows a note instead, and
    /// the models are edited through the points list and the charts.
    /// </summary>
    public class GoogleMap : UserControl
    {
        /// <summary>
        /// Page of the GsgUiServices.WebPagesFolder that shows the map.
        /// </summary>
        public const string PageName = "GoogleMap.html";

        private const int ShadowModelId = WaypointModels.MainModelId + 1;

        private readonly WebBrowser browser;
        private readonly Label labelMapOff;
        private readonly Panel jammersPanel;
        private readonly NumericUpDown numericJammersPower;
        private readonly CheckBox checkBoxL1, checkBoxL2, checkBoxL5;
        private readonly MapTrajectoryView trajectoryView;
        private readonly MapJammersView jammersView;
        private readonly InternetConnectionChecker connectionChecker;

        private WaypointModel model;
        private WaypointModel shadowModel;
        private JammerModel jammerModel;
        private bool mapOn;
        private bool pageReady;
        private bool? pendingOnline;
        private bool dragOnlyMap, search, route, coords;

        /// <summary>
        /// Raised when a long map request (elevation) is done, also when it could not be made.
        /// </summary>
        public event MapTrajectoryView.RequestIsDoneEventHandler RequestIsDone;

        public GoogleMap()
        {
            browser = new WebBrowser { Dock = DockStyle.Fill, Visible = false, ScriptErrorsSuppressed = true };
            labelMapOff = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, BackColor = SystemColors.Window };

            numericJammersPower = new NumericUpDown { Minimum = -200, Maximum = 100, Value = -130, Width = 60 };
            checkBoxL1 = new CheckBox { Text = "L1", Checked = true, AutoSize = true };
            checkBoxL2 = new CheckBox { Text = "L2", Checked = true, AutoSize = true };
            checkBoxL5 = new CheckBox { Text = "L5", Checked = true, AutoSize = true };
            var jammersFlow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, WrapContents = false };
            jammersFlow.Controls.AddRange(new Control[]
            {
                new Label { Text = GsgUiTranslation.JammersLayers() + ":", AutoSize = true, Anchor = AnchorStyles.Left, Font = new Font(Font, FontStyle.Bold) },
                new Label { Text = GsgUiTranslation.JammersVisiblePower().CombineWithUnits(UnitsOfMeasure.DecibelMilliWatt), AutoSize = true, Anchor = AnchorStyles.Left },
                numericJammersPower, checkBoxL1, checkBoxL2, checkBoxL5
            });
            jammersPanel = new Panel { Dock = DockStyle.Top, AutoSize = true, Visible = false };
            jammersPanel.Controls.Add(jammersFlow);
            new ToolTip().SetToolTip(jammersFlow, GsgUiTranslation.JammerLayerDescription());

            Controls.Add(browser);
            Controls.Add(labelMapOff);
            Controls.Add(jammersPanel);

            if (IdeParams.IsDesignMode())
                return;

            labelMapOff.Text = GsgUiTranslation.GoogleMapsViewIsTurnedOff();

            var slots = new GmScriptsSlots();
            trajectoryView = new MapTrajectoryView(browser, slots);
            jammersView = new MapJammersView(browser, slots);
            trajectoryView.WebPageReady += OnWebPageReady;
            trajectoryView.RequestIsDone += OnRequestIsDone;

            EventHandler jammersPowerChanged = (o, e) => jammersView.MapSignals.SetJammersMinVisiblePower(
                (int)numericJammersPower.Value, checkBoxL1.Checked, checkBoxL2.Checked, checkBoxL5.Checked);
            numericJammersPower.ValueChanged += jammersPowerChanged;
            checkBoxL1.CheckedChanged += jammersPowerChanged;
            checkBoxL2.CheckedChanged += jammersPowerChanged;
            checkBoxL5.CheckedChanged += jammersPowerChanged;

            SetMapOn(false);
            connectionChecker = new InternetConnectionChecker(
                (InternetConnectionCheckMethod)AppSettings.General.GoogleMapsAvailabilityCheckMethod.Value);
            connectionChecker.AddListener(OnInternetConnectionStatusChanged);
        }

        #region Models

        /// <summary>
        /// The editable trajectory; null removes it.
        /// </summary>
        public void SetModel(WaypointModel waypointModel)
        {
            if (model != null)
                model.ElevationRequested -= OnElevationRequested;
            model = waypointModel;
            if (model != null)
                model.ElevationRequested += OnElevationRequested;
            trajectoryView.SetModel(model);
        }

        /// <summary>
        /// A second trajectory drawn for comparison; it is not edited on the map.
        /// </summary>
        public void SetShadowModel(WaypointModel waypointModel)
        {
            shadowModel = waypointModel;
            trajectoryView.SetModel(shadowModel, ShadowModelId);
        }

        public void SetModel(JammerModel model)
        {
            jammerModel = model;
            jammersView.SetModel(model);
        }

        #endregion

        #region Map items

        /// <summary>
        /// Receives the inverse of the drag-only button: true lets the map edit points, false
        /// only drags the map.
        /// </summary>
        public bool IsItemToggleDragOnlyMap
        {
            get { return dragOnlyMap; }
            set { dragOnlyMap = value; if (trajectoryView != null) trajectoryView.MapSignals.SetDragOnly(!value); }
        }

        public bool IsItemToggleSearch
        {
            get { return search; }
            set { search = value; if (trajectoryView != null) trajectoryView.MapSignals.ShowSearchControls(value); }
        }

        public bool IsItemToggleRoute
        {
            get { return route; }
            set { route = value; if (trajectoryView != null) trajectoryView.MapSignals.ShowRouteControls(value); }
        }

        public bool IsItemToggleCoords
        {
            get { return coords; }
            set { coords = value; if (trajectoryView != null) trajectoryView.MapSignals.ShowCoordinates(value); }
        }

        public void showJammersPanel()
        {
            jammersPanel.Visible = true;
        }

        #endregion

        /// <summary>
        /// Stores the map zoom and centre; only a loaded map has them.
        /// </summary>
        public void SettingsSave()
        {
            if (mapOn && pageReady)
                trajectoryView.SettingsSave();
        }

        #region Map state

        private void OnInternetConnectionStatusChanged(bool isOnline)
        {
            if (IsDisposed)
                return;
            // A status that comes before the window exists is applied when it is made.
            if (!IsHandleCreated)
            {
                pendingOnline = isOnline;
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(OnInternetConnectionStatusChanged), isOnline);
                return;
            }
            // Without the local web server there is no page to show.
            SetMapOn(isOnline && GsgUiServices.HttpServerUrl != null);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (pendingOnline.HasValue)
            {
                bool online = pendingOnline.Value;
                pendingOnline = null;
                OnInternetConnectionStatusChanged(online);
            }
        }

        private void SetMapOn(bool on)
        {
            mapOn = on;
            browser.Visible = on;
            labelMapOff.Visible = !on;
            trajectoryView.EnableScripting = jammersView.MapSignals.EnableScripting = on;
            if (on && browser.Url == null)
                browser.Navigate(GsgUiServices.HttpServerUrl + PageName);
        }

        /// <summary>
        /// The page starts empty: it gets the panel switches and the models' contents once loaded.
        /// </summary>
        private void OnWebPageReady(object sender, EventArgs e)
        {
            pageReady = true;
            IsItemToggleDragOnlyMap = dragOnlyMap;
            IsItemToggleSearch = search;
            IsItemToggleRoute = route;
            IsItemToggleCoords = coords;
            trajectoryView.SetModel(null);
            trajectoryView.SetModel(model);
            trajectoryView.SetModel(null, ShadowModelId);
            trajectoryView.SetModel(shadowModel, ShadowModelId);
            jammersView.SetModel(null);
            jammersView.SetModel(jammerModel);
            trajectoryView.MapSignals.FitTrajectory();
        }

        /// <summary>
        /// Elevations come from the map page; without it the request is answered at once.
        /// </summary>
        private void OnElevationRequested(WaypointModel sender, EventArgs e)
        {
            if (mapOn && pageReady)
                return;
            OnRequestIsDone();
            MsgBox.Error(this, GsgUiTranslation.ErrInternetConnectionUnavailable());
        }

        private void OnRequestIsDone()
        {
            RequestIsDone?.Invoke();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The checker waits for its thread to stop, and that thread may be waiting to report
            // on this window's thread: so it is released from another thread.
            if (disposing && connectionChecker != null)
            {
                var checker = connectionChecker;
                ThreadPool.QueueUserWorkItem(o => checker.RemoveListener(OnInternetConnectionStatusChanged));
            }
            base.Dispose(disposing);
        }
    }
}
