using System;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.Rsg
{
  /// <summary>
  /// Source for a writer: Begin, read the header values, pop items until done, then End.
  /// </summary>
  public interface IRsgFormatWriterInput
  {
    void Begin();
    void End();

    GisGeoPointConst GetInitialPosition();
    TimeSpan GetDuration();

    /// <summary>
    /// Items are consumed one at a time, so each call advances the input.
    /// </summary>
    RsgModelItem PopItem();
  }
}
