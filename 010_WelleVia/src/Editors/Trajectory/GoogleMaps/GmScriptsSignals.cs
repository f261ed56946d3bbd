/*
 * Sends trajectory and map commands to named script functions through a supplied invoker delegate.
 * Every call goes through DoInvokeScript, which returns null when scripting is switched off or no
 * invoker was given, so commands then do nothing. Point and elevation commands pass the trajectory
 * type fixed at construction. The map getters turn script results into values and fall back to
 * fixed values when the script gives nothing.
 */
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public class GmScriptsSignals
    {
        /// <summary>
        /// Receives the script function name and its arguments and returns whatever the script
        /// returns, which may be null.
        /// </summary>
        public delegate object ScriptInvoker(string name, params object[] args);

        private bool enableScripting = true;

        private readonly ScriptInvoker _invokeScript;

        /// <summary>
        /// Can be toggled at any time; while false, every command is dropped and GetMapCenter and
        /// GetMapZoom return their fallbacks.
        /// </summary>
        public bool EnableScripting
        {
            get { return enableScripting; }
            set { enableScripting = value; }
        }

        /// <summary>
        /// Sent as the first argument of the point and elevation commands; ClearTrajectory and
        /// OnPointSelected do not send it.
        /// </summary>
        private readonly string type;

        public GmScriptsSignals(ScriptInvoker invoker, string trajectoryType)
        {
            _invokeScript = invoker;
            type = trajectoryType;
        }

        private object DoInvokeScript(string name, params object[] args)
        {
            if (enableScripting && _invokeScript != null)
                return _invokeScript(name, args);
            return null;
        }

        public void FillTrajectory(string strTrajectory, int indexOfTrajectory)
        {
            DoInvokeScript("OnPointsAppended", type, strTrajectory, indexOfTrajectory);
        }

        public void ClearTrajectory(int indexOfTrajectory)
        {
            DoInvokeScript("OnModelCleared", indexOfTrajectory);
        }

        public void InsertPoints(string rawData, int indexOfTrajectory)
        {
            DoInvokeScript("OnPointsInserted", type, rawData, indexOfTrajectory);
        }

        public void MovePoints(string rawData, int indexOfTrajectory)
        {
            DoInvokeScript("OnPointsMoved", type, rawData, indexOfTrajectory);
        }

        public void RemovePoints(string rawData, int indexOfTrajectory)
        {
            DoInvokeScript("OnPointsRemoved", type, rawData, indexOfTrajectory);
        }

        public void RequestElevation()
        {
            DoInvokeScript("OnRequestElevation", type);
        }

        public void OnPointSelected(int index, bool select)
        {
            DoInvokeScript("OnPointSelected", index, select);
        }

        #region GMapsAPI

        /// <summary>
        /// A null or empty result is replaced by the literal "30,30"; otherwise the script's value
        /// is returned as text.
        /// </summary>
        public string GetMapCenter()
        {
            var ret = DoInvokeScript("gmapGetCenter");
            if (ret == null || string.IsNullOrEmpty(ret.ToString()))
                return ("30,30");
            return (ret.ToString());
        }

        /// <summary>
        /// Returns 1 when the script gives nothing; otherwise the text is parsed into a variable
        /// that starts at 0, and whatever IntConverter.TryParse leaves there is returned.
        /// </summary>
        public int GetMapZoom()
        {
            var ret = DoInvokeScript("gmapGetZoom");
            if (ret != null)
            {
                int zoom = 0;
                IntConverter.TryParse(ret.ToString(), ref zoom);
                return (zoom);
            }
            return (1);
        }

        public void SetJammersMinVisiblePower(int power, bool is_L1, bool is_L2, bool is_L5)
        {
            DoInvokeScript("OnJammersMinVisiblePowerChanged", power, is_L1, is_L2, is_L5);
        }
        #endregion

        public void ShowCoordinates(bool show)
        {
            DoInvokeScript("mapCoordinatesShow", show);
        }

        public void ShowSearchControls(bool show)
        {
            DoInvokeScript("searchShowPanel", show);
        }

        public void ShowRouteControls(bool show)
        {
            DoInvokeScript("routeShowPanel", show);
        }

        public void SetDragOnly(bool dragonly)
        {
            DoInvokeScript("trackSetDragonly", dragonly);
        }

        public void FitTrajectory()
        {
            DoInvokeScript("gmapFitTrajectory");
        }

        /// <summary>
        /// The result is unboxed to bool directly, so this needs scripting enabled, an invoker set,
        /// and a script that returns a boolean.
        /// </summary>
        public bool IsGoogleMapsAvailable()
        {
            return ((bool)DoInvokeScript("gmapIsGoogleMapsAvailable"));
        }
    }
}
