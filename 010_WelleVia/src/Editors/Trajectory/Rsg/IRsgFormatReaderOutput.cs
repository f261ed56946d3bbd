using System;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.Rsg
{
  /// <summary>
  /// Sink for a reader: Begin, then settings and items in file order, then End.
  /// </summary>
  public interface IRsgFormatReaderOutput
  {
    void Begin();
    void End();

    void SetInitialPosition(GisGeoPointConst initialPos);
    void SetDuration(TimeSpan duration);
    void PushItem(RsgModelItem item);
  }
}
