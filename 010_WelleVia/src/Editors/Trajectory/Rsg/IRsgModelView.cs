using System;

namespace WelleVia.Editors.Trajectory.Rsg
{
  /// <summary>
  /// Callbacks a view implements to follow an RsgModel.
  /// </summary>
  public interface IRsgModelView
  {
    void OnRsgModelUpdateCompleted(object o, RsgModel.EventInfo info);
    void OnRsgModelStartPositionChanged(object o, EventArgs info);
    void OnRsgModelSelectionChanged(object o, RsgModel.EventInfo info);
    void OnRsgModelFill();
    void OnRsgModelClear();
  }
}
