using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Editors.Trajectory;
using WelleVia.Editors.Trajectory.Core;
using System.Text;
using TortaNia.BaseTypes;
using WelleVia.Utils.Settings;
using GsgUi.Translation;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Converters;

namespace GsgUi.Editors.Trajectory.GoogleMaps
{
    /// <summary>
    /// Maintaines model and view logic
    /// </summary>
    public class MapTrajectoryView : IWaypointView
    {
        private readonly GmScriptsSlots MapSlots;
        public readonly GmScriptsSignals MapSignals;
        public readonly WebBrowser browser;

        private HtmlDocument doc;
        public readonly WaypointViewConnector connector;

        #region PageReady EventHandling 

        /// <summary>
        /// Indicates that the loading of script and css has been finished
        /// </summary>
        public event EventHandler WebPageReady;

        #endregion


        #region GoogleMap RequestIsDone Event Handling

        /// <summary>
        /// Represents signle GoogleMapAPI request result event
        /// </summary>
        public delegate void RequestIsDoneEventHandler();

        /// <summary>
        /// Event handler which invokes when new GoogleMapAPI request is done
        /// </summary>
        public event RequestIsDoneEventHandler RequestIsDone;

        #endregion

        
        #region Properties

        /// <summary>
        /// Passes through to the script signals object, which holds the flag.
        /// </summary>
        public bool EnableScripting
        {
            get { return MapSignals.EnableScripting; }
            set { MapSignals.EnableScripting = value; }
        }

        #endregion

        #region .ctors

        /// <summary>
        /// Maps a model id to its connected model. GetTrajectoryIndex searches this map by
        /// reference.
        /// </summary>
        private readonly Dictionary<int, WaypointModel> models = new Dictionary<int, WaypointModel>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="outputBrowser"></param>
        /// <param name="scriptSlots"></param>
        public MapTrajectoryView(WebBrowser outputBrowser, GmScriptsSlots scriptSlots)
        {
            this.browser = outputBrowser;
            // SynchronizationContext.Current is captured on the thread that builds this view. The
            // model callbacks rely on that context, so the view should be built on the UI thread.
            connector = new WaypointViewConnector(new WaypointGuiView(SynchronizationContext.Current,  this));

            // Scripts on the page call back into this object, and the handlers below are
            // subscribed to its events.
            MapSlots = scriptSlots;
            MapSignals = new GmScriptsSignals(InvokeScript, "waypoints");

            MapSlots.WebPageReady += OnWebPageReady;
            MapSlots.WaypointMoved += OnScriptPointMoved;
            MapSlots.WaypointInserted += OnScriptPointInserted;
            MapSlots.WaypointSelectionChanged += OnScriptPointSelectionChanged;
            MapSlots.RouteBuildStarted += OnScriptRouteBuildStarted;
            MapSlots.RouteBuildProgress += OnScriptRouteBuildProgress;
            MapSlots.RouteBuildFinished += OnScriptRouteBuildFinished;
            MapSlots.RouteReady += OnScriptRouteReady;
            MapSlots.ElevationReady += OnScriptElevationReady;
            MapSlots.ElevationFailed += OnScriptElevationFailed;
            MapSlots.WaypointDefaultsRequestHandler += OnWaypointDefaultsRequested;

            // provides the access to all members of this instance
            // to the executing scripts from WebBrowser
            browser.ObjectForScripting = MapSlots;
        }

        #endregion

        /// <summary>
        /// Set Model for View, maybe can be multiple  models connected and visible
        /// </summary>
        /// <param name="trajectoryModel"></param>
        /// <param name="modelId">Model identifier unique, required for connecters realization</param>
        public void SetModel(WaypointModel trajectoryModel, int modelId = WaypointModels.MainModelId)
        {
            // drop dependence between model and view
            WaypointModel oldModel = GetModelById(modelId);
            if (oldModel != null && !models.ContainsValue(trajectoryModel)) {
                connector.DisconnectModel(oldModel);
            }

            WaypointModel model = trajectoryModel;

            // just do nothing if given model is already connected (exits in collection)
            if (models.ContainsValue(model)) {
                return;
            }

            // remove model from collection if null reference is given
            if (model == null)
                models.Remove(modelId);
                // replace model in collection if model is not null and model with given id already exists 
            else
                models[modelId] = model;

            // establish dependence between new model and view
            if (model != null) {
                connector.ConnectModel(model);
            }
        }

        public void SettingsSave()
        {
            AppSettings.Trajectory.MapZoom.Value = MapSignals.GetMapZoom();
            AppSettings.Trajectory.MapCenter.Value = MapSignals.GetMapCenter();
        }


        private WaypointModel GetModelById(int modelId)
        {
            if (models.ContainsKey(modelId)) {
                return models[modelId];
            }
            return null;
        }


        /// <summary>
        /// Invokes script on current loaded into WebBrowser HTML-page
        /// </summary>
        /// <param name="scriptName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private object InvokeScript(string scriptName, params object[] args)
        {
            if (browser.InvokeRequired) {
                return browser.Invoke(new Func<string, object[], object>(InvokeScript),
                    new object[] { scriptName, args });
            }
            // Once a document has been obtained it is cached and reused for every later call.
            // Calls from other threads are marshalled to the UI thread. Script exceptions are
            // shown to the user and give null.
            try {
                if (doc == null) {
                    doc = browser.Document;
                }
                return (doc != null) ? doc.InvokeScript(scriptName, args) : null;
            }
            catch (Exception ex) {
                MsgBox.Error(browser, ex);
                return null;
            }
        }

        #region GmScriptsSlots Event Handling

        private void OnWebPageReady()
        {
            WebPageReady?.Invoke(this, EventArgs.Empty);
        }

        private void OnScriptPointMoved(int index, double lat, double lon)
        {
            // The map reports only latitude and longitude for a drag, so the model's existing
            // altitude is kept. The index must exist in the model.
            WaypointModel model = this.GetModelById(WaypointModels.MainModelId);
            if (model != null) {
                Waypoint point = model.Points[index];
                model.Modify(index, new GisGeoPointConst(lat, lon, point.GeoCoord.Altitude));
            }
        }

        private void OnScriptPointInserted(int index, double lat, double lon, double alt, double speed)
        {
            WaypointModel model = GetModelById(WaypointModels.MainModelId);
            if (model != null) {
                model.Insert(index, false, new GisGeoPointConst(lat, lon, alt), speed);
            }
        }

        private void OnScriptPointSelectionChanged(int index, bool selected)
        {
            // The page reports a deselection as -1, meaning no point is selected.
            WaypointModel model = GetModelById(WaypointModels.MainModelId);
            if (model != null) {
                model.Select(selected ? index : -1);
            }
        }

        private void OnScriptRouteBuildStarted()
        {
        }

        private void OnScriptRouteBuildProgress(int curr, int max)
        {
        }

        /// <summary>
        /// The status strings come from the page's route service. Any status other than "OK" or
        /// "UNKNOWN_ERROR" is shown to the user with the status appended.
        /// </summary>
        private void OnScriptRouteBuildFinished(string status)
        {
            // ignoring internal script errors
            if (status.Equals("UNKNOWN_ERROR")) {
                return;
            }
            // error of building route
            if (!status.Equals("OK")) {
                MsgBox.Error(browser, GsgUiTranslation.ErrTrajectoryRoutBuild() + " " + status);
            }
        }

        /// <summary>
        /// The page sends whitespace-separated numbers in groups of four. Only the first two
        /// numbers of each group, latitude and longitude, are used. For example, "1 2 3 4 5 6 7 8 "
        /// gives the points (1,2) and (5,6). A number is taken only when a delimiter follows it. If
        /// the string has no trailing space, the last number is not parsed and its group is
        /// dropped. An incomplete final group never becomes a point.
        /// </summary>
        private void OnScriptRouteReady(string strTrajectory)
        {
            double lat = 0;
            double lon = 0;
            int count = 0;

            // first temp value stores the number token for delimiter searching
            // after the delimiter was found it stores number as string
            string numericToken = "";

            // array of points to process, each point is built from a group of four numbers
            List<GisWaypoint> points = new List<GisWaypoint>();

            foreach (char ch in strTrajectory) {
                // delimiters
                if (ch == ' ' || ch == '\t') {
                    // appending new numeric token
                    if (numericToken.Length > 0) {

                        // number string parsing
                        double value = DblConverter.Parse(numericToken);
                        // clear for next token
                        numericToken = "";

                        // fills lat and lon
                        switch (count) {
                            case 0:
                                lat = value;
                                break;
                            case 1:
                                lon = value;
                                break;
                        }

                        // add new point
                        if (count != 4 - 1) {
                            count++;
                        }
                        else {
                            // Altitude, the fourth argument and the time come from these
                            // constants, not from the parsed values.
                            points.Add(new GisWaypoint(lat, lon, 0d, 10d, TimeSpan.Zero));
                            count = 0;
                        }
                    }
                    continue;
                }
                numericToken += ch;
            }
            // set the parsed points as trajectory
            WaypointModel model = GetModelById(WaypointModels.MainModelId);
            if (model != null) {
                model.SetTrajectory(points);
            }
        }

        private void OnScriptElevationReady(string strElevation)
        {
            // RemoveEmptyEntries lets repeated spaces or tabs pass without producing empty tokens.
            // One elevation is parsed per remaining token, in point order.
            string[] devs = strElevation.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            List<double> evevations = new List<double>();
            foreach (string dev in devs) {
                evevations.Add(DblConverter.Parse(dev));
            }
            // fills model if it exists
            {
                WaypointModel model = GetModelById(WaypointModels.MainModelId);
                if (model != null) {
                    model.Modify(evevations);
                }
                // The request is reported done even when there is no model, so anyone waiting is
                // always released.
                GoogleMapAsyncRequestIsDone();
            }
        }

        private void OnScriptElevationFailed()
        {
            // A failure also raises RequestIsDone, so waiters are released whether the request
            // succeeds or fails.
            GoogleMapAsyncRequestIsDone();
        }

        private void GoogleMapAsyncRequestIsDone()
        {
            RequestIsDone?.Invoke();
        }

        private void OnWaypointDefaultsRequested(GmScriptsSlots.WaypointDefaults defaults)
        {
            // The page asks for defaults for a new waypoint. It is given the last waypoint's
            // altitude and velocity. With no model or no points, the page's own values are left
            // unchanged.
            WaypointModel model = GetModelById(WaypointModels.MainModelId);
            if (model != null && model.Last != null) {
                defaults.Altitude = model.Last.GeoCoord.Altitude;
                defaults.Speed = model.Last.Velocity;
            }
        }

        #endregion

        #region IWaypointView Implementation

        public void OnWaypointInserted(WaypointModel model, WaypointModel.GroupEventInfo eventInfo)
        {
            if (model == null) {
                return;
            }
            int index = GetTrajectoryIndex(model);
            if (index < 0) {
                return;
            }
            // Inserted points carry their indexes so the script can place each one at its position
            // in the route.
            string jsonPoints = SerializePointsForInsertionToScript(model, eventInfo.Indexes, true);
            if (jsonPoints != null) {
                MapSignals.InsertPoints(jsonPoints, index);
            }
        }

        public void OnWaypointDeleted(WaypointModel model, WaypointModel.GroupEventInfo eventInfo)
        {
            int index = GetTrajectoryIndex(model);
            if (index < 0) {
                return;
            }
            // Only the indexes are sent for deletion, in the order given by IndexStackAdapter.
            string jsonPoints = SerializePointsForRemovalFromScript(model, eventInfo.Indexes);
            MapSignals.RemovePoints(jsonPoints, index);
        }
        public void OnRequestElevation(WaypointModel model, EventArgs args)
        {
            // Elevation is requested only for the model registered under the main id.
            if (GetTrajectoryIndex(model) == WaypointModels.MainModelId) {
                MapSignals.RequestElevation();
            }
        }

        public void OnWaypointMoved(WaypointModel model, WaypointModel.GroupEventInfo eventInfo)
        {
            int index = GetTrajectoryIndex(model);
            if (index < 0) {
                return;
            }
            string jsonPoints = SerializePointsForInsertionToScript(model, eventInfo.Indexes, true);
            MapSignals.MovePoints(jsonPoints, index);
            // when one of pointers moved it deselects on map view
            // but on our model it still remains selected, so we need to manually
            // select it so that script sets it to selected state
            if (model.SelectedIndex >= 0 && eventInfo.Indexes.Contains(model.SelectedIndex))
            {
                MapSignals.OnPointSelected(model.SelectedIndex, true);
            }
        }

        public void OnWaypointSelectionChanged(WaypointModel model, WaypointModel.SingleEventInfo eventInfo)
        {
            // we notify only the scripts of our trajectory ( model id == 0 )
            int index = GetTrajectoryIndex(model);
            if (index != WaypointModels.MainModelId)
            {
                return;
            }
            int selectedIndex = eventInfo.Index;
            // The flag comes from the model's current selection, so an event for a point that is
            // no longer selected sends false.
            bool selected = model.SelectedIndex == selectedIndex;
            MapSignals.OnPointSelected(eventInfo.Index, selected);
        }

        public void OnFilled(WaypointModel sender, EventArgs info)
        {
            WaypointModel model = sender;
            if (model == null)
            {
                return;
            }

            int index = GetTrajectoryIndex(model);
            if (index < 0)
            {
                return;
            }
            // fill model
            string jsonPoints = SerializePointsForScript(model, 0, model.Count, false);
            if (jsonPoints != null) {
                MapSignals.FillTrajectory(jsonPoints, index);
            }
        }

        public void OnCleared(WaypointModel sender, EventArgs eventInfo)
        {
            // obtain model according to arguments
            WaypointModel model = sender;
            // querry the associated with model map index to remove trajectory
            int index = GetTrajectoryIndex(model);
            if (index < 0) {
                return;
            }
            MapSignals.ClearTrajectory(index);
        }

        #endregion   
        
        #region Additional Functions

        /// <summary>
        /// Searches index of the a given trajectory in mapModels
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private int GetTrajectoryIndex(WaypointModel model)
        {
            foreach (int index in models.Keys) {
                if (models[index] == model) { 
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Prepares trajectory to js representation
        /// </summary>
        /// <param name="model"></param>
        /// <param name="startPoint"></param>
        /// <param name="size"></param>
        /// <param name="indexed"></param>
        /// <returns></returns>
        private string SerializePointsForScript(WaypointModel model, int startPoint, int size, bool indexed)
        {
            if (size <= 0) {
                return null;
            }
            SortedSet<int> points = new SortedSet<int>();
            for (int i = 0; i < size; i++) {
                points.Add(startPoint + i);
            }
            return SerializePointsForInsertionToScript(model, points, indexed);
        }

        /// <summary>
        /// Serialize trajectory to js representation for insert method
        /// </summary>
        /// <param name="model"></param>
        /// <param name="points"></param>
        /// <param name="indexed"></param>
        /// <returns></returns>
        private string SerializePointsForInsertionToScript(WaypointModel model, SortedSet<int> points, bool indexed)
        {
            StringBuilder sb = new StringBuilder();
            int max = points.Max;
            foreach (int index in points) {
                Waypoint point = model.Points[index];
                // add index because of deletion feature which uses indexes
                if (indexed) {
                    sb.Append(index.ToString());
                    sb.Append(' ');
                }
                sb.Append(DblConverter.ToString(point.GeoCoord.Latitude, 6, false));
                sb.Append(' ');
                sb.Append(DblConverter.ToString(point.GeoCoord.Longitude, 6, false));
                if (index != max) {
                    sb.Append(' ');
                }
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Serialize trajectory to js representation
        /// </summary>
        /// <param name="model"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        private string SerializePointsForRemovalFromScript(WaypointModel model, SortedSet<int> points)
        {
            StringBuilder sb = new StringBuilder();
            IndexStackAdapter stack = new IndexStackAdapter(points);
            while (stack.Count > 0) {
                sb.Append(stack.PopIndexToRemove());
                if (stack.Count != 0)
                {
                    sb.Append(' ');
                }
            }
            return sb.ToString();
        }

        #endregion

    } // end of MapTrajectoryView

}
