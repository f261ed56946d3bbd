/*
 * Wraps an IWaypointView so that every waypoint-model notification reaches the wrapped backend on
 * the GUI thread's SynchronizationContext. Each interface method captures its arguments in a
 * lambda and hands it to Exec. Exec runs the lambda directly when the caller is already on that
 * context. Otherwise it marshals the lambda with Send, which waits until the backend call has
 * finished.
 */
using System;
using System.Threading;

namespace GsgUi.Editors.Trajectory.GoogleMaps
{
  /// <summary>
  /// A view which guarantees that each of its' methods will be invoked on the gui thread
  /// </summary>
  public class WaypointGuiView : WelleVia.Editors.Trajectory.GoogleMaps.IWaypointView
  {
    /// <summary>
    /// Must be the GUI thread's context, because Exec decides how to run each call by comparing the
    /// current context against this one.
    /// </summary>
    private readonly SynchronizationContext guiContext;
    private readonly WelleVia.Editors.Trajectory.GoogleMaps.IWaypointView backend;

    public WaypointGuiView(SynchronizationContext guiThreadSyncContext, WelleVia.Editors.Trajectory.GoogleMaps.IWaypointView backend)
    {
      this.guiContext = guiThreadSyncContext;
      this.backend = backend;
    }

    public void OnWaypointInserted(WelleVia.Editors.Trajectory.GoogleMaps.WaypointModel model, WelleVia.Editors.Trajectory.GoogleMaps.WaypointModel.GroupEventInfo eventInfo)
    {
      Exec(() => backend.OnWaypointInserted(model, eventInfo));
    }

    public void OnWaypointDeleted(WelleVia.Editors.Trajectory.GoogleMaps.WaypointModel model, WelleVia.Editors.Trajectory.GoogleMaps.WaypointModel.GroupEventInfo eventInfo)
    {
      Exec(() => backend.OnWaypointDeleted(model, eventInfo));
    }

    public void OnWaypointMoved(WelleVia.Editors.Trajectory.GoogleMaps.WaypointModel model, WelleVia.Editors.Trajectory.GoogleMaps.WaypointModel.GroupEventInfo eventInfo)
    {
      Exec(() => backend.OnWaypointMoved(model, eventInfo));
    }

    public void OnWaypointSelectionChanged(WelleVia.Editors.Trajectory.GoogleMaps.WaypointModel model, WelleVia.Editors.Trajectory.GoogleMaps.WaypointModel.SingleEventInfo eventInfo)
    {
      Exec(() => backend.OnWaypointSelectionChanged(model, eventInfo));
    }

    public void OnFilled(WelleVia.Editors.Trajectory.GoogleMaps.WaypointModel model, EventArgs info)
    {
      Exec(() => backend.OnFilled(model, info));
    }

    public void OnCleared(WelleVia.Editors.Trajectory.GoogleMaps.WaypointModel model, EventArgs info)
    {
      Exec(() => backend.OnCleared(model, info));
    }

    public void OnRequestElevation(WelleVia.Editors.Trajectory.GoogleMaps.WaypointModel model, EventArgs args)
    {
      Exec(() => backend.OnRequestElevation(model, args));
    }

    private void Exec(Action action)
    {
      // The comparison is by reference, so a caller on a thread with a different context, or with
      // none, takes the Send path.
      if (SynchronizationContext.Current != guiContext)
      {
        guiContext.Send(o => action(), null);
      }
      else
      {
        // Already on the GUI context, so the backend is called inline instead of going through the
        // context.
        action();
      }
    }
  }
}
