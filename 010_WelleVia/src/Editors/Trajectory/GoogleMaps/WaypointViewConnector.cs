/*
 * Routes the events of a WaypointModel to the matching handlers of an IWaypointView. ConnectModel
 * subscribes the handlers and then calls OnFilled at once, so the view shows the model's current
 * contents. DisconnectModel removes the same handlers and calls OnCleared. Each Connect needs a
 * matching Disconnect with the same model, because connecting twice subscribes every handler
 * twice.
 */
using System;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public class WaypointViewConnector
    {
        /// <summary>
        /// The view is fixed at construction and shared by every model connected through this
        /// instance.
        /// </summary>
        private readonly IWaypointView backend;

        public WaypointViewConnector(IWaypointView viewBackend)
        {
            this.backend = viewBackend;
        }

        public void ConnectModel(WaypointModel model)
        {
            model.Inserted += this.backend.OnWaypointInserted;
            model.Deleted += this.backend.OnWaypointDeleted;

            model.Moved += this.backend.OnWaypointMoved;
            model.SelectionChanged += this.backend.OnWaypointSelectionChanged;
            model.Filled += this.backend.OnFilled;

            model.Cleared += this.backend.OnCleared;
            model.ElevationRequested += this.backend.OnRequestElevation;

            // An initial sync is needed because only later changes raise events.
            this.backend.OnFilled(model, EventArgs.Empty);
        }

        public void DisconnectModel(WaypointModel model)
        {
            model.Inserted -= this.backend.OnWaypointInserted;
            model.Deleted -= this.backend.OnWaypointDeleted;

            model.Moved -= this.backend.OnWaypointMoved;
            model.SelectionChanged -= this.backend.OnWaypointSelectionChanged;
            model.Filled -= this.backend.OnFilled;

            model.Cleared -= this.backend.OnCleared;
            model.ElevationRequested -= this.backend.OnRequestElevation;

            // Clears the view, since it no longer follows this model.
            this.backend.OnCleared(model, EventArgs.Empty);
        }
    }
}
