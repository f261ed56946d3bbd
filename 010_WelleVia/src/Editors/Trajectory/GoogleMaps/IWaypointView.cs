using System;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
  public interface IWaypointView
  {
    void OnWaypointInserted(WaypointModel model, WaypointModel.GroupEventInfo eventInfo);
    void OnWaypointDeleted(WaypointModel model, WaypointModel.GroupEventInfo eventInfo);
    void OnWaypointMoved(WaypointModel model, WaypointModel.GroupEventInfo eventInfo);
    void OnWaypointSelectionChanged(WaypointModel model, WaypointModel.SingleEventInfo eventInfo);
    void OnFilled(WaypointModel model, EventArgs info);
    void OnCleared(WaypointModel model, EventArgs info);
    /// <summary>
    /// Asks the view to supply elevations, so the model depends on the view for altitude data.
    /// </summary>
    void OnRequestElevation(WaypointModel model, EventArgs info);
  }
}
