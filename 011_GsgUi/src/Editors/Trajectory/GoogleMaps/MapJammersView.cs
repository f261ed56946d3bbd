using System;
using System.Collections.Generic;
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
    public class MapJammersView : IJammerView
    {
        /// <summary>
        /// Scripts on the page call back into this object. The constructor subscribes every handler
        /// to it, so its events drive this view.
        /// </summary>
        private readonly GmScriptsSlots MapSlots;
        public readonly GmScriptsSignals MapSignals;
        public readonly WebBrowser browser;
        public readonly JammerViewConnector connector;

        #region PageReady EventHandling 

        /// <summary>
        /// Indicates that the loading of script and css has been finished
        /// </summary>
        public event EventHandler WebPageReady;

        #endregion

        /// <summary>
        /// Maps a model id to its connected model. An id holds at most one model, and passing null
        /// for an id removes its entry.
        /// </summary>
        private readonly Dictionary<int, JammerModel> models = new Dictionary<int, JammerModel>();

        #region .ctors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="outputBrowser"></param>
        /// <param name="scriptSlots"></param>
        public MapJammersView(WebBrowser outputBrowser, GmScriptsSlots scriptSlots)
        {
            this.browser = outputBrowser;
            connector = new JammerViewConnector(this);

            MapSlots = scriptSlots;
            MapSignals = new GmScriptsSignals(InvokeScript, "jammers");

            MapSlots.WebPageReady += OnWebPageReady;
            MapSlots.WaypointMoved += OnScriptPointMoved;
            MapSlots.WaypointInserted += OnScriptPointInserted;
            MapSlots.WaypointSelectionChanged += OnScriptPointSelectionChanged;
            MapSlots.RouteBuildStarted += OnScriptRouteBuildStarted;
            MapSlots.RouteBuildProgress += OnScriptRouteBuildProgress;
            MapSlots.RouteBuildFinished += OnScriptRouteBuildFinished;
            MapSlots.RouteReady += OnScriptRouteReady;
            MapSlots.JammerDefaultsRequestHandler += OnJammerDefaultsRequested;
        }

        #endregion

        /// <summary>
        /// Set Model for View, maybe can be multiple  models connected and visible
        /// </summary>
        /// <param name="jammerModel"></param>
        /// <param name="modelId">Model identifier unique, required for connecters realization</param>
        public void SetModel(JammerModel jammerModel, int modelId = 20)
        {
            // drop dependence between model and view
            JammerModel oldModel = GetModelById(modelId);
            if (oldModel != null && !models.ContainsValue(jammerModel)) {
                connector.DisconnectModel(oldModel);
            }

            JammerModel model = jammerModel;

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
            // The map is asked for its zoom and centre at save time, so the stored values are
            // whatever the page reports at that moment.
            AppSettings.Trajectory.MapZoom.Value = MapSignals.GetMapZoom();
            AppSettings.Trajectory.MapCenter.Value = MapSignals.GetMapCenter();
        }

        private JammerModel GetModelById(int modelId)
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
            try {
                return (browser.Document != null) ? browser.Document.InvokeScript(scriptName, args) : null;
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
        }

        private void OnScriptPointInserted(int index, double lat, double lon, double alt, double speed)
        {
        }

        private void OnScriptPointSelectionChanged(int index, bool selected)
        {
        }

        private void OnScriptRouteBuildStarted()
        {
        }

        private void OnScriptRouteBuildProgress(int curr, int max)
        {
        }

        private void OnScriptRouteBuildFinished(string status)
        {
        }


        private void OnScriptRouteReady(string strTrajectory)
        {
        }

        private void OnJammerDefaultsRequested(GmScriptsSlots.JammerDefaults defaults)
        {
            // The page asks for defaults for a new jammer. It is given the last jammer's altitude
            // and radius. With no model or no points, the page's own values are left unchanged.
            JammerModel model = GetModelById(WaypointModels.MainModelId);
            if (model != null && model.Last != null) {
                defaults.Altitude = model.Last.GeoCoord.Altitude;
                defaults.Radius = model.Last.Radius;
            }
        }

        #endregion

        #region IJammerView Implementation

        public void OnJammerInserted(JammerModel model, JammerModel.GroupEventInfo eventInfo)
        {
        }

        public void OnJammerDeleted(JammerModel model, JammerModel.GroupEventInfo eventInfo)
        {
        }

        public void OnJammerMoved(JammerModel model, JammerModel.GroupEventInfo eventInfo)
        {
        }

        public void OnJammerSelectionChanged(JammerModel sender, JammerModel.SingleEventInfo eventInfo)
        {
        }

        public void OnFilled(JammerModel sender, EventArgs info)
        {
            JammerModel model = sender;
            if (model == null) {
                return;
            }

            // This always gives 20, the default id in SetModel, so the early return below never
            // fires here.
            int index = GetTrajectoryIndex(model);
            if (index < 0) {
                return;
            }
            // fill model
            string jsonPoints = SerializePointsForScript(model, 0, model.Count, false);
            if (jsonPoints != null) {
                MapSignals.FillTrajectory(jsonPoints, index);
            }
        }

        public void OnCleared(JammerModel sender, EventArgs eventInfo)
        {
            JammerModel model = sender;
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
        /// since the model is single and we didn not plan to extend it,
        /// the methods would always return main model id
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private int GetTrajectoryIndex(JammerModel model)
        {
            return 20;
        }

        /// <summary>
        /// Prepares trajectory to js representation
        /// </summary>
        /// <param name="model"></param>
        /// <param name="startPoint"></param>
        /// <param name="size"></param>
        /// <param name="indexed"></param>
        /// <returns></returns>
        private string SerializePointsForScript(JammerModel model, int startPoint, int size, bool indexed)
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
        private string SerializePointsForInsertionToScript(JammerModel model, SortedSet<int> points, bool indexed)
        {
            StringBuilder sb = new StringBuilder();
            int max = points.Max;
            foreach (int index in points) {
                Jammer point = model.Points[index];
                // add index because of deletion feature which uses indexes
                if (indexed) {
                    sb.Append(index.ToString());
                    sb.Append(' ');
                }
                sb.Append(DblConverter.ToString(point.GeoCoord.Latitude, 6, false));
                sb.Append(' ');
                sb.Append(DblConverter.ToString(point.GeoCoord.Longitude, 6, false));
                sb.Append(' ');
                sb.Append(DblConverter.ToString(point.Radius, 6, false));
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
        private string SerializePointsForRemovalFromScript(JammerModel model, SortedSet<int> points)
        {
            StringBuilder sb = new StringBuilder();
            IndexStackAdapter stack = new IndexStackAdapter(points);
            while (stack.Count > 0) {
                sb.Append(stack.PopIndexToRemove());
                if (stack.Count != 0) {
                    sb.Append(' ');
                }
            }
            return sb.ToString();
        }
        #endregion       
    } // end of MapJammersView

}
